/*
 * Maps bank-statement entries to the StatementEntries table, each tied to one user account through
 * UserAccountId. NormalisedDescription is computed on every read from Description and is never
 * stored.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("StatementEntries")]
    public class StatementEntries : DataSetBase
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long StatementEntryId { get; set; }
        [Required]
        public string Description { get; set; }
        public double Amount { get; set; }

        public bool IsDebit { get; set; }
        public DateTime StatementDate { get; set; }

        [ForeignKey("UserAccountId")]
        public UserAccounts UserAccount { get; set; }
        public long UserAccountId { get; set; }

        [NotMapped]
        public string NormalisedDescription
        {
            get
            {
                // Removes every digit, hyphen, slash and whitespace character, so "CARD 1234
                // 12/05" becomes "CARD". A null Description makes Regex.Replace throw.
                return Regex.Replace(Description, @"[\d\-/\s]", "");
            }
        }
    }
}
