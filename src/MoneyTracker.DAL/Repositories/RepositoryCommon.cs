/*
 * Base for repositories, wrapping one injected data context. The add, update and delete helpers
 * only track changes in that context, and nothing reaches the database until SaveAll is called.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Data;

namespace DALTETEC.MoneyTracker.DAL.Repositories
{
    public class RepositoryCommon
    {
        protected readonly DataContext _context;

        public RepositoryCommon(DataContext context)
        {
            _context = context;
        }

        public void Add<T>(T entity) where T : class
        {
            _context.Add(entity);
        }

        public void AddRange<T>(List<T> entity) where T : class
        {
            _context.AddRange(entity);
        }

        public void Update<T>(T entity) where T : class
        {
            _context.Update(entity);
        }

        public void Delete<T>(T entity) where T : class
        {
            _context.Remove(entity);
        }

        public void SetModified<T>(T entity) where T : class
        {
            _context.SetModified(entity);
        }

        public async Task<bool> SaveAll()
        {
            // True only when at least one row was written; a save with no pending changes returns
            // false.
            return await _context.SaveChangesAsync() > 0;
        }
    }
}
