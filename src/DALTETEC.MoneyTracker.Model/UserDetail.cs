/*
 * Entity for the UserDetails table, the root that user accounts, dashboards and category links all
 * point back to through UserDetailId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("UserDetails")]
    public class UserDetails : DataSetBase
    {
        /// <summary>
        /// Long identity key, matching the long UserDetailId columns in the child entities.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long UserDetailId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Apart from the inherited timestamps, this is the only member marked Required here, so
        /// UserName and the other strings may be null.
        /// </summary>
        [Required]
        public string CisNumber { get; set; }
        public string IsSetupFinished { get; set; }
        public bool IsNeverRemindAboutSetup { get; set; }
        public bool IsNewToOnlineBanking { get; set; }        
        public bool IsHavingTransAccounts { get; set; }
        public bool IsHavingTransactions { get; set; }
        

        public ICollection<UserAccounts> UserAccounts { get; set; }
        public ICollection<UserDashboards> UserDashboards { get; set; }
        public ICollection<UserDetailCategories> UserDetailCategory { get; set; }
    }
}
