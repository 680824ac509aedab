/*
 * Entity for the DashboardTypes table and the parent of two one-to-many links, since user
 * dashboards and categories both hold a DashboardTypeId pointing here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("DashboardTypes")]
    public class DashboardTypes : DataSetBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int DashboardTypeId { get; set; }

        [Required]
        public string DashboardTypeName { get; set; }

        public ICollection<UserDashboards> UserDashboards { get; set; }
        public ICollection<Categories> Categories { get; set; }
    }
}
