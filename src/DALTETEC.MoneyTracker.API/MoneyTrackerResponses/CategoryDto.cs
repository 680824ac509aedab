/*
 * Flat data-carrying shape for a category, holding its own fields alongside the id and name of its
 * category type.
 */
using System;

namespace DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses
{
    public class CategoryDto
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CategoryDescription { get; set; }
        public bool IsDebit { get; set; }
        public int CategoryTypeId { get; set; }
        public string CategoryTypeName { get; set; }
        /// <summary>
        /// Null when no user is linked.
        /// </summary>
        public Nullable<long> UserDetailId { get; set; }
    }
}
