/*
 * Describes a grouped account listing with no behaviour: each AccountResponse holds one
 * container's name and id, its Accountv4 entries, double totals and int counts, and Accountv4
 * holds the per-account fields.
 */
using System.Collections.Generic;

namespace DALTETEC.MoneyTracker.DAL.DTO
{
    public class AccountResponse
    {
        public string ContainerName { get; set; }
        /// <summary>
        /// No initializer creates this list, so it stays null until assigned.
        /// </summary>
        public List<Accountv4> Accounts { get; set; }
        public double Assets { get; set; }
        public double Liabilities { get; set; }
        public double TotalAssets { get; set; }
        public double TotalLiabilities { get; set; }
        public int TotalAccounts { get; set; }
        public int TotalVisibleAccounts { get; set; }
        /// <summary>
        /// Typed as object, so it accepts any value, including a number, a string or null.
        /// </summary>
        public object TotalIndicativeBalance { get; set; }
        public int ContainerId { get; set; }
    }

    public class Accountv4
    {
        public string AccountHolderName { get; set; }
        public string AccountName { get; set; }
        public double Balance { get; set; }
        public double AvailableBalance { get; set; }
        public string AccountNumber { get; set; }
        public string AccountType { get; set; }
        public string AccountIcon { get; set; }
        public bool NewAccount { get; set; }
        /// <summary>
        /// Dates are kept as strings, here and in DueDate, so this type does no parsing or format
        /// check.
        /// </summary>
        public string LastUpdate { get; set; }
        public string InstitutionName { get; set; }
        public string Currency { get; set; }
        public string SiteId { get; set; }
        public string ItemAccountId { get; set; }
        public double InterestRate { get; set; }
        public bool IsAlternateAccount { get; set; }
        public string AccountStatusCode { get; set; }
        public bool IsShow { get; set; }
        public bool IsProfileAccount { get; set; }
        public string ProductType { get; set; }
        public List<object> Pockets { get; set; }
        /// <summary>
        /// Nullable, unlike the other flags, so an unset value stays null instead of defaulting to
        /// false.
        /// </summary>
        public bool? IsPlasticAccount { get; set; }
        public string DueDate { get; set; }
        public string RewardsProgram { get; set; }
        public double? RandBalance { get; set; }
    }
}
