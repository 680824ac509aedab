/*
 * Base for chained filters: a subclass filters the data and then forwards it to Successor, which
 * stays null until SetSuccessor is called.
 */
namespace DALTETEC.MoneyTracker.Helpers.Filters
{
    public abstract class FilterHandler<TSource, TParams> : IFilterHandler<TSource, TParams>
    {
        public abstract void Filter(ref TSource data, TParams parameters);

        protected IFilterHandler<TSource, TParams> Successor { get; private set; }

        public void SetSuccessor(IFilterHandler<TSource, TParams> successor)
        {
            Successor = successor;
        }

    }
}
