/*
 * Maps a Filters value to a new category filter handler on every call, so chains built from it
 * never share handler instances or successors.
 */
using System.Collections.Generic;
using DALTETEC.MoneyTracker.Helpers.Filters;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Factories
{
    public class FilterHandlerFactory : IFilterFactory<IList<Categories>, CategoryParams>
    {
        public IFilterHandler<IList<Categories>, CategoryParams> Get(Filters filter)
        {
            switch (filter)
            {
                case Filters.CategoryType: return new CategoryTypeFilter();
                case Filters.CategoryInOut: return new InOutCategoryFilter();
                // Unmatched values yield null rather than throwing, which the builder tolerates
                // through null-conditional calls.
                default: return null;
            }
        }
    }
}
