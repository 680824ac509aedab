/*
 * Optional category criteria; a null property turns its filter off.
 */
namespace DALTETEC.MoneyTracker.Helpers.Params
{
    public class CategoryParams
    {
        public bool? IsDebit { get; set; }
        public int? TypeId { get; set; }
    }
}
