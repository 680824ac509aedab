/*
 * Filter gets the data by ref, so a handler can swap the caller's object; SetSuccessor attaches
 * another handler.
 */
namespace DALTETEC.MoneyTracker.Helpers.Filters
{
    public interface IFilterHandler<TSource, TParams>
    {
        void Filter(ref TSource data, TParams parameters);
        void SetSuccessor(IFilterHandler<TSource, TParams> successor);
    }
}
