/*
 * Holds category data with no behaviour: one class for responses with an id, text fields and a
 * debit flag, one for creation.
 */
using System;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.DTO
{
    public class CategoryForResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDebit { get; set; }
        public string Type { get; set; }
    }

    public class CreateCategoryDto
    {
        /// <summary>
        /// An int, so an omitted parent arrives as 0 rather than null.
        /// </summary>
        public int ParentId { get; set; }
        public String Name { get; set; }
    }
}
