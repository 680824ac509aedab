/*
 * Reads dashboard types and spending categories from the data context, either globally, by
 * dashboard type or through a user's category links. Several queries call IgnoreQueryFilters, so
 * they can return rows that any global query filters configured on the model would otherwise hide.
 * A case-insensitive name check lets callers test for an existing category before creating
 * another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public class CategoryRepository: RepositoryCommon, ICategoryRepository
    {
        public CategoryRepository(DataContext context) : base(context)
        {
        }

        public async Task<IEnumerable<DashboardTypes>> GetAllCategoryTypes()
        {
            var allDashboardTypes = await _context.DashboardTypes.ToListAsync();

            return allDashboardTypes;
        }

        public async Task<IEnumerable<Categories>> GetAllCategories()
        {
            var allCategories = await _context.Categories.Include(ct=> ct.DashboardType).ToListAsync();

            return allCategories;
        }

        public async Task<IEnumerable<Categories>> GetAllCategories(int userId)
        {
            // Starts from the user-to-category link rows and eagerly loads each linked category
            // and its dashboard type; the userId argument is compared with UserDetailId.
            var userDetailCategories = await _context.UserDetailCategories.Include(c=>c.Category).ThenInclude(c=>c.DashboardType).Where(udc => udc.UserDetailId == userId).
                IgnoreQueryFilters().ToListAsync();
            // The projection runs in memory after the query. It yields one category per link row,
            // so a category linked twice to the same user appears twice.
            return userDetailCategories.Select(c => c.Category);
        }

        public async Task<IEnumerable<Categories>> GetAllCategoriesPerType(int dashboardTypeId)
        {
            var allCategories = await _context.Categories.Include(i=>i.DashboardType).Where(ct => ct.DashboardTypeId == dashboardTypeId).ToListAsync();

            return allCategories;
        }

        public async Task<Categories> GetCategory(long categoryId)
        {
            // Because query filters are ignored, a category that filters would exclude is still
            // found; returns null when no id matches.
            var category = await _context.Categories.Include(i=>i.DashboardType)
                .Where(ct => ct.CategoryId == categoryId)
                .IgnoreQueryFilters()
                .FirstOrDefaultAsync();
            return category;
        }

        public async Task<bool> IsCategoryExists(long userDetailId, string categoryName)
        {
            // Loads all of the user's category links with their categories before comparing names,
            // since the comparison below runs in memory.
            var userDetailCategories = await _context.UserDetailCategories.Where(udc => udc.UserDetailId == userDetailId).Include(c=>c.Category).IgnoreQueryFilters().ToListAsync();
            // Both sides are lowercased, so the check is case-insensitive: "Food" matches an
            // existing "food".
            return userDetailCategories.Any(c=>c.Category.CategoryName.ToLower() == categoryName.ToLower());
        }
    }
}
