/*
 * Keeps only debit or only credit categories, then forwards the result down the chain; the ref
 * parameter lets each handler replace the caller's list.
 */
using System.Collections.Generic;
using System.Linq;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Filters
{
    public class InOutCategoryFilter : FilterHandler<IList<Categories>, CategoryParams>
    {

        public override void Filter(ref IList<Categories> data, CategoryParams parameters)
        {
            data = DoFilter(data, parameters);
            Successor?.Filter(ref data, parameters);
        }

        private IList<Categories> DoFilter(IList<Categories> data, CategoryParams parameters)
        {
            // Without an IsDebit value the same list instance passes through untouched.
            if (!parameters.IsDebit.HasValue)
            {
                return data;
            }

            // Produces a new list, e.g. IsDebit true keeps only categories whose IsDebit is true.
            return data.Where(c => c.IsDebit == parameters.IsDebit.Value).ToList();
        }

    }
}
