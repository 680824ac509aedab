/*
 * Builds the category filter chain from the injected factory: a type filter that hands its result
 * to an in/out filter, with the type filter returned as the chain's head.
 */
using System.Collections.Generic;
using DALTETEC.MoneyTracker.Helpers.Factories;
using DALTETEC.MoneyTracker.Helpers.Filters;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.Builders
{
    public class CategoryFilterBuilder : ICategoryFilterBuilder
    {

        private readonly IFilterFactory<IList<Categories>, CategoryParams> _factory;

        public CategoryFilterBuilder(IFilterFactory<IList<Categories>, CategoryParams> factory)
        {
            _factory = factory;
        }

        public IFilterHandler<IList<Categories>, CategoryParams> Build()
        {
            IFilterHandler<IList<Categories>, CategoryParams> inoutHandler = _factory.Get(Factories.Filters.CategoryInOut);
            IFilterHandler<IList<Categories>, CategoryParams> typeHandler = _factory.Get(Factories.Filters.CategoryType);
            // Type filtering runs first; a null in/out handler simply ends the chain there, while
            // a null type handler makes Build return null.
            typeHandler?.SetSuccessor(inoutHandler);
            return typeHandler;
        }

    }
}
