/*
 * Declares a builder whose Build returns a filter handler over a list of Categories, driven by
 * CategoryParams.
 */
using System.Collections.Generic;
using DALTETEC.MoneyTracker.Helpers.Filters;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Builders
{
    public interface ICategoryFilterBuilder
    {
        IFilterHandler<IList<Categories>, CategoryParams> Build();
    }
}
