/*
 * Holds two totals, money in and money out, as plain doubles with no logic.
 */
namespace DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses
{
    public class WelcomeMoneyInOutSummaryDto
    {
        public double MoneyIn { get; set; }
        public double MoneyOut { get; set; }
    }
}
