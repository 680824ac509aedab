/*
 * Entity for the UserAccounts table: one account row owned by a user detail through UserDetailId,
 * with collections for the dashboards that show it and for its statement entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("UserAccounts")]
    public class UserAccounts : DataSetBase
    {
        /// <summary>
        /// The database assigns this identity key on insert, so a new, unsaved account still holds
        /// zero.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long UserAccountId { get; set; }
        [Required]
        public string UserAccountNumber { get; set; }
        public string ContainerName { get; set; }
        public string AccountHolderName { get; set; }
        [Required]
        public string AccountName { get; set; }
        public string AccountType { get; set; }
        public string AccountStatusCode { get; set; }
        public string ProductType { get; set; }

        /// <summary>
        /// Names UserDetailId as the foreign key, and because that column is a non-nullable long,
        /// every account row must have an owning user detail.
        /// </summary>
        [ForeignKey("UserDetailId")]
        public UserDetails UserDetail { get; set; }
        public long UserDetailId { get; set; }
        
        public ICollection<UserDashboardAccount> UserDashboardAccounts { get; set; }
        public ICollection<StatementEntries> StatementEntries { get; set; }
    }
}
