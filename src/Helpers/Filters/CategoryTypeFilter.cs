/*
 * Keeps only categories of one dashboard type, then forwards the result down the chain; the ref
 * parameter lets each handler replace the caller's list.
 */
using System.Collections.Generic;
using System.Linq;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Filters
{
    public class CategoryTypeFilter : FilterHandler<IList<Categories>, CategoryParams>
    {
        public override void Filter(ref IList<Categories> data, CategoryParams parameters)
        {
            data = DoFilter(data, parameters);
            Successor?.Filter(ref data, parameters);
        }

        private IList<Categories> DoFilter(IList<Categories> data, CategoryParams parameters)
        {
            // Without a TypeId the same list instance passes through untouched.
            if (!parameters.TypeId.HasValue)
            {
                return data;
            }

            // Produces a new list, e.g. TypeId 2 keeps only categories whose DashboardTypeId is 2.
            return data.Where(c => c.DashboardTypeId == parameters.TypeId.Value).ToList();
        }  

    }
}
