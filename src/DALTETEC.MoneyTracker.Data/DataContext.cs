/*
 * Sets up the Entity Framework Core session for the money tracker, with one DbSet per table and
 * Fluent API mappings for how user details, dashboards, dashboard types, accounts, categories and
 * statement entries relate. Callers read and change entities through the sets, call SetModified to
 * mark a changed entity for update, and commit with SaveChanges. OnModelCreating runs when EF
 * builds the model, which EF caches per context type.
 */
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Data
{
    public class DataContext : DbContext
    {
        /// <summary>
        /// Takes the provider and connection settings from the caller and passes them to DbContext,
        /// which configures this context.
        /// </summary>
        public DataContext(DbContextOptions<DataContext> options)
        : base(options)
        { }

        /// <summary>
        /// Creates a context without passing in options, so this constructor sets no database
        /// provider.
        /// </summary>
        public DataContext()
        { }

        /// <summary>
        /// The sets and SetModified are virtual, so a derived class or a mocking library can
        /// replace them.
        /// </summary>
        public virtual DbSet<UserDetails> UserDetails { get; set; }
        
        public virtual DbSet<UserDashboards> UserDashboards { get; set; }

        public virtual DbSet<DashboardTypes> DashboardTypes { get; set; }

        public virtual DbSet<UserDashboardAccount> UserDashboardAccounts { get; set; }

        public virtual DbSet<UserAccounts> UserAccounts { get; set; }

        public virtual DbSet<Categories> Categories { get; set; }

        public virtual DbSet<UserDetailCategories> UserDetailCategories { get; set; }

        public virtual DbSet<StatementEntries> StatementEntries { get; set; }

        /// <summary>
        /// Sets the state to Modified so the next SaveChanges sends an UPDATE covering every mapped
        /// property. An entity that is not yet tracked is attached when its state is set.
        /// </summary>
        public virtual void SetModified<T>(T entity) where T : class
        {
            //get the entity entry
            var entry = Entry(entity);

            //check if we have an entity
            if (entry is null)
                return;
            //update the property
            Entry(entity).State = EntityState.Modified;
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            
            base.OnModelCreating(modelBuilder);

            #region many to many
            // Each dashboard links one UserDetail to one DashboardType, and both foreign keys are
            // required. With ClientSetNull, deleting either principal does not cascade in the
            // database; EF only nulls the key on dependents it is tracking.
            modelBuilder.Entity<UserDashboards>(dashboard =>
            {
                dashboard.HasKey(d => d.UserDashboardId);

                dashboard.HasOne(ud => ud.UserDetail)
                .WithMany(d => d.UserDashboards)
                .HasForeignKey(ud => ud.UserDetailId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .IsRequired();

                dashboard.HasOne(ud => ud.DashboardType)
                .WithMany(dt => dt.UserDashboards)
                .HasForeignKey(ud => ud.DashboardTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .IsRequired();
            });

            // Join entity giving a many-to-many link between UserDashboards and UserAccounts.
            modelBuilder.Entity<UserDashboardAccount>(userDashboardAccount =>
            {
                userDashboardAccount.HasOne(uda => uda.UserDashboard)
                .WithMany(d => d.UserDashboardAccounts)
                .HasForeignKey(uda => uda.UserDashboardId)
                .OnDelete(DeleteBehavior.ClientSetNull);

                userDashboardAccount.HasOne(uda => uda.UserAccount)
                .WithMany(ua => ua.UserDashboardAccounts)
                .HasForeignKey(uda => uda.UserAccountId)
                .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<Categories>(cat =>
            {
                cat.HasOne(c => c.DashboardType)
                .WithMany(ct => ct.Categories)
                .HasForeignKey(c => c.DashboardTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .IsRequired();
            });

            // Join entity giving a many-to-many link between users and categories.
            modelBuilder.Entity<UserDetailCategories>(dashCat =>
            {
                dashCat.HasOne(dc => dc.Category)
                .WithMany(c => c.UserDetailCategories)
                .HasForeignKey(dc => dc.CategoryId)
                .OnDelete(DeleteBehavior.ClientSetNull);

                dashCat.HasOne(dc => dc.UserDetail)
                .WithMany(ud => ud.UserDetailCategory)
                .HasForeignKey(dc => dc.UserDetailId)
                .OnDelete(DeleteBehavior.ClientSetNull);
            });

            // Every query over Categories, including loads through navigations, skips rows with
            // IsCustom set unless IgnoreQueryFilters is called.
            modelBuilder.Entity<Categories>().HasQueryFilter(c => !c.IsCustom);

            #endregion

            // Each statement entry belongs to one user account, with no database cascade on
            // delete.
            modelBuilder.Entity<StatementEntries>(statEnt =>
            {
                statEnt.HasOne(se => se.UserAccount)
                .WithMany(ua => ua.StatementEntries)
                .HasForeignKey(se => se.UserAccountId)
                .OnDelete(DeleteBehavior.ClientSetNull);
            });

            modelBuilder.Entity<UserAccounts>(userAccount =>
            {
                userAccount.HasOne(se => se.UserDetail)
                .WithMany(ua => ua.UserAccounts)
                .HasForeignKey(se => se.UserDetailId)
                .OnDelete(DeleteBehavior.ClientSetNull);
            });
        }
    }
}
