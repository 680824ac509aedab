/*
 * Entity for the Categories table; each row points to one dashboard type through DashboardTypeId
 * and reaches users through UserDetailCategories join rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("Categories")]
    public class Categories : DataSetBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CategoryId { get; set; }
    
        [Required]
        public string CategoryName { get; set; }
        public string CategoryDescription { get; set; }
        public bool IsDebit { get; set; }
        public bool IsCustom { get; set; }

        /// <summary>
        /// The attribute names DashboardTypeId as the key column behind this navigation, so the two
        /// properties must stay in step.
        /// </summary>
        [ForeignKey("DashboardTypeId")]
        public DashboardTypes DashboardType { get; set; }
        public int DashboardTypeId { get; set; }

        public ICollection<UserDetailCategories> UserDetailCategories { get; set; }
    }
}
