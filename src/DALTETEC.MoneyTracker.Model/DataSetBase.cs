/*
 * Timestamp base class that the entities inherit.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DALTETEC.MoneyTracker.Model
{
    public abstract class DataSetBase
    {
        [Required]
        public DateTime DateModified { get; set; }
        /// <summary>
        /// Takes local time at construction, while DateModified has no initializer and stays
        /// default(DateTime) until set.
        /// </summary>
        [Required]
        public DateTime DateCreated { get; set; } = DateTime.Now;
    }
}
