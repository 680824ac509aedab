/*
 * Carries the data for creating a dashboard: a name, type and user ids, and account ids.
 */
namespace DALTETEC.MoneyTracker.DAL.DTO
{
    public class DashboardForCreateDto
    {
        public string UserDashboardName { get; set; }
        public int DashboardTypeId { get; set; }
        public int UserDetailId { get; set; }
        public long[] AccountIds { get; set; }
    }
}
