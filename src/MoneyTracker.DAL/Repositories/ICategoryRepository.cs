/*
 * Declares category data access: staging and saving entities, listing dashboard types, and listing
 * categories either for everyone or for one user id. It also fetches one category by id and checks
 * whether a user already has a category name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public interface ICategoryRepository
    {
        void Add<T>(T entity) where T : class;
        Task<bool> SaveAll();
        Task<IEnumerable<DashboardTypes>> GetAllCategoryTypes();
        Task<IEnumerable<Categories>> GetAllCategories();
        Task<IEnumerable<Categories>> GetAllCategories(int userId);
        Task<Categories> GetCategory(long categoryId);
        Task<bool> IsCategoryExists(long userDetailId, string categoryName);
    }
}
