/*
 * Builds a UserDashboardAccount from a user account and a dashboard id.
 */
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Builders
{
    public interface IDashboardAccountBuilder
    {
        UserDashboardAccount Build(UserAccounts userAccount, int dashboardId);
    }
}
