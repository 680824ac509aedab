/*
 * Lists the two filter kinds and declares a factory that returns the matching filter handler for
 * each one.
 */
using DALTETEC.MoneyTracker.Helpers.Filters;

namespace DALTETEC.MoneyTracker.Helpers.Factories
{
    public enum Filters
    {
        CategoryType,
        CategoryInOut
    }

    public interface IFilterFactory<TSource, TParams>
    {
        IFilterHandler<TSource, TParams> Get(Filters filter);
    }
}
