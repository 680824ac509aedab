/*
 * Creates a new link record between a user account and a dashboard, stamped with the local current
 * time; all other fields keep their defaults.
 */
using System;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Builders
{
    public class UserDashboardAccountBuilder : IDashboardAccountBuilder
    {
        public UserDashboardAccount Build(UserAccounts userAccount, int dashboardId)
        {
            return new UserDashboardAccount()
            {
                DateCreated = DateTime.Now,
                UserAccount = userAccount,
                UserDashboardId = dashboardId
            };
        }

    }
}
