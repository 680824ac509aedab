/*
 * Join entity linking one user account to one dashboard, which gives a many-to-many relation
 * between UserAccounts and UserDashboards.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("UserDashboardAccount")]
    public class UserDashboardAccount : DataSetBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int UserDashboardAccountId { get; set; }
             
        /// <summary>
        /// UserAccountId is long to match the UserAccounts key, while UserDashboardId below is int
        /// to match UserDashboards.
        /// </summary>
        [ForeignKey("UserAccountId")]
        public UserAccounts UserAccount { get; set; }
        public long UserAccountId { get; set; }  
        
        [ForeignKey("UserDashboardId")]
        public int UserDashboardId { get; set; }
        public UserDashboards UserDashboard { get; set; }
    }
}
