/*
 * Entity for a user's named dashboard, tied to one dashboard type and one user detail; accounts
 * attach to it through UserDashboardAccount join rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("UserDashboards")]
    public class UserDashboards : DataSetBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int UserDashboardId { get; set; }
        [Required]
        public string UserDashboardName { get; set; }
        /// <summary>
        /// DashboardTypeId is int and UserDetailId is long, matching the key types of
        /// DashboardTypes and UserDetails.
        /// </summary>
        [ForeignKey("DashboardTypeId")]
        public DashboardTypes DashboardType { get; set; }
        public int DashboardTypeId { get; set; }

        [ForeignKey("UserDetailId")]
        public UserDetails UserDetail { get; set; }
        public long UserDetailId { get; set; }

        public ICollection<UserDashboardAccount> UserDashboardAccounts { get; set; }
        public ICollection<UserDetailCategories> DashboardCategories { get; set; }
    }
}
