/*
 * Defines the welcome response: user detail, dashboards, accounts and the money in/out summary
 * that MoneyTrackerController fills through AutoMapper and its own totals.
 */
using System.Collections.Generic;

namespace DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses
{
    public class WelcomeMoneyTrackerResponse
    {
        public WelcomeUserDetailDto UserDetail { get; set; }

        public List<WelcomeUserDashboardDto> UserDashboards { get; set; }

        public List<WelcomeUserAccountDto> UserAccounts { get; set; }

        public WelcomeMoneyInOutSummaryDto MoneyInOutSummary { get; set; }
    }

    public class WelcomeUserAccountDto
    {
        public long UserAccountId { get; set; }

        public string UserAccountNumber { get; set; }

        public string AccountName { get; set; }

        public string AccountType { get; set; }
    }

    /// <summary>
    /// Holds only the account id of each account linked to a dashboard.
    /// </summary>
    public class WelcomeUserDashboardAccountDto
    {
        public long UserAccountId { get; set; }
    }

    public class WelcomeUserDashboardDto
    {
        public int UserDashboardId { get; set; }

        public string UserDashboardName { get; set; }

        public string DashboardTypeName { get; set; }

        public List<WelcomeUserDashboardAccountDto> UserDashboardAccounts { get; set; }
    }

    public class WelcomeUserDetailDto
    {
        public long UserDetailId { get; set; }

        public string UserName { get; set; }

        public string CisNumber { get; set; }

        /// <summary>
        /// A string, unlike the boolean flags around it.
        /// </summary>
        public string IsSetupFinished { get; set; }

        public bool IsNeverRemindAboutSetup { get; set; }

        public bool IsNewToOnlineBanking { get; set; }
        public bool IsHavingTransAccounts { get; set; }

        public bool IsHavingTransactions { get; set; }
    }



}
