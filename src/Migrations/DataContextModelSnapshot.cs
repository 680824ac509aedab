/*
 * Describes the whole database model of the data context for EF Core, which compares this snapshot
 * with the current model when a new migration is added. BuildModel first declares each entity's
 * columns, key, indexes and table, then revisits entities to add their relationships. Entities are
 * referenced by full type name strings, so these must match the model classes. The tables form a
 * tree rooted at UserDetails, which owns accounts, dashboards and category links, while
 * DashboardTypes classifies categories and dashboards.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DALTETEC.MoneyTracker.Data;

namespace DALTETEC.MoneyTracker.Migrations
{
    [DbContext(typeof(DataContext))]
    partial class DataContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Two passes: the first block per entity sets shape and storage, the later blocks wire
        /// foreign keys to navigations by name.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            // Records which EF Core release wrote the snapshot.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.Categories", b =>
                {
                    // ValueGeneratedOnAdd leaves the key for the database to assign on insert.
                    b.Property<int>("CategoryId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("CategoryDescription");

                    // IsRequired makes the column non-nullable; strings without it, like
                    // CategoryDescription above, stay nullable.
                    b.Property<string>("CategoryName")
                        .IsRequired();

                    // Non-nullable int foreign key to DashboardTypes, so every category must have
                    // a type.
                    b.Property<int>("DashboardTypeId");

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.Property<bool>("IsCustom");

                    b.Property<bool>("IsDebit");

                    b.HasKey("CategoryId");

                    // Indexes like this one sit on each foreign key column used by the
                    // relationships below.
                    b.HasIndex("DashboardTypeId");

                    b.ToTable("Categories");
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.DashboardTypes", b =>
                {
                    b.Property<int>("DashboardTypeId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("DashboardTypeName")
                        .IsRequired();

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.HasKey("DashboardTypeId");

                    b.ToTable("DashboardTypes");
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.StatementEntries", b =>
                {
                    // Statement entries and accounts use long keys, while categories and
                    // dashboards use int.
                    b.Property<long>("StatementEntryId")
                        .ValueGeneratedOnAdd();

                    // Stored as a floating-point column; the direction of the entry is held in
                    // IsDebit.
                    b.Property<double>("Amount");

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.Property<string>("Description")
                        .IsRequired();

                    b.Property<bool>("IsDebit");

                    b.Property<DateTime>("StatementDate");

                    // long, to match the UserAccounts key it references.
                    b.Property<long>("UserAccountId");

                    b.HasKey("StatementEntryId");

                    b.HasIndex("UserAccountId");

                    b.ToTable("StatementEntries");
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserAccounts", b =>
                {
                    b.Property<long>("UserAccountId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AccountHolderName");

                    b.Property<string>("AccountName")
                        .IsRequired();

                    b.Property<string>("AccountStatusCode");

                    b.Property<string>("AccountType");

                    b.Property<string>("ContainerName");

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.Property<string>("ProductType");

                    // Only AccountName and UserAccountNumber are required among the account's
                    // strings.
                    b.Property<string>("UserAccountNumber")
                        .IsRequired();

                    // Ties each account to its owning UserDetails row.
                    b.Property<long>("UserDetailId");

                    b.HasKey("UserAccountId");

                    b.HasIndex("UserDetailId");

                    b.ToTable("UserAccounts");
                });

            // Link table joining accounts to dashboards; no unique index over the pair is
            // declared, so the database accepts the same pair more than once.
            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDashboardAccount", b =>
                {
                    b.Property<int>("UserDashboardAccountId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.Property<long>("UserAccountId");

                    b.Property<int>("UserDashboardId");

                    b.HasKey("UserDashboardAccountId");

                    b.HasIndex("UserAccountId");

                    b.HasIndex("UserDashboardId");

                    b.ToTable("UserDashboardAccount");
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDashboards", b =>
                {
                    // Dashboards belong to one user and one dashboard type.
                    b.Property<int>("UserDashboardId")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("DashboardTypeId");

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.Property<string>("UserDashboardName")
                        .IsRequired();

                    b.Property<long>("UserDetailId");

                    b.HasKey("UserDashboardId");

                    b.HasIndex("DashboardTypeId");

                    b.HasIndex("UserDetailId");

                    b.ToTable("UserDashboards");
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDetailCategories", b =>
                {
                    b.Property<int>("UserDetailCategoryId")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("CategoryId");

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    // Nullable foreign key backing the unnamed relationship to
                    // UserDashboards.DashboardCategories below, so a category link need not belong
                    // to a dashboard.
                    b.Property<int?>("UserDashboardsUserDashboardId");

                    b.Property<long>("UserDetailId");

                    b.HasKey("UserDetailCategoryId");

                    b.HasIndex("CategoryId");

                    b.HasIndex("UserDashboardsUserDashboardId");

                    b.HasIndex("UserDetailId");

                    b.ToTable("UserDetailCategories");
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDetails", b =>
                {
                    b.Property<long>("UserDetailId")
                        .ValueGeneratedOnAdd();

                    // CisNumber is the only required string on a user.
                    b.Property<string>("CisNumber")
                        .IsRequired();

                    b.Property<DateTime>("DateCreated");

                    b.Property<DateTime>("DateModified");

                    b.Property<bool>("IsHavingTransAccounts");

                    b.Property<bool>("IsHavingTransactions");

                    b.Property<bool>("IsNeverRemindAboutSetup");

                    b.Property<bool>("IsNewToOnlineBanking");

                    // Stored as a string column, unlike the bool flags above it.
                    b.Property<string>("IsSetupFinished");

                    b.Property<string>("UserName");

                    b.HasKey("UserDetailId");

                    b.ToTable("UserDetails");
                });

            // Relationships: ClientSetNull means a delete does not cascade in the database; EF
            // only nulls the keys of loaded dependents, and these keys are non-nullable, so
            // dependents must be removed or reassigned before their principal is deleted.
            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.Categories", b =>
                {
                    // One dashboard type has many categories through DashboardTypeId.
                    b.HasOne("DALTETEC.MoneyTracker.Model.DashboardTypes", "DashboardType")
                        .WithMany("Categories")
                        .HasForeignKey("DashboardTypeId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.StatementEntries", b =>
                {
                    // Each statement entry belongs to exactly one user account.
                    b.HasOne("DALTETEC.MoneyTracker.Model.UserAccounts", "UserAccount")
                        .WithMany("StatementEntries")
                        .HasForeignKey("UserAccountId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserAccounts", b =>
                {
                    // Each account belongs to one user, who can hold many accounts.
                    b.HasOne("DALTETEC.MoneyTracker.Model.UserDetails", "UserDetail")
                        .WithMany("UserAccounts")
                        .HasForeignKey("UserDetailId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDashboardAccount", b =>
                {
                    // Both sides point at the link row, so accounts and dashboards meet
                    // many-to-many through this table.
                    b.HasOne("DALTETEC.MoneyTracker.Model.UserAccounts", "UserAccount")
                        .WithMany("UserDashboardAccounts")
                        .HasForeignKey("UserAccountId")
                        .OnDelete(DeleteBehavior.ClientSetNull);

                    b.HasOne("DALTETEC.MoneyTracker.Model.UserDashboards", "UserDashboard")
                        .WithMany("UserDashboardAccounts")
                        .HasForeignKey("UserDashboardId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDashboards", b =>
                {
                    // Dashboards and categories both hang off DashboardTypes, each through its own
                    // collection.
                    b.HasOne("DALTETEC.MoneyTracker.Model.DashboardTypes", "DashboardType")
                        .WithMany("UserDashboards")
                        .HasForeignKey("DashboardTypeId")
                        .OnDelete(DeleteBehavior.ClientSetNull);

                    b.HasOne("DALTETEC.MoneyTracker.Model.UserDetails", "UserDetail")
                        .WithMany("UserDashboards")
                        .HasForeignKey("UserDetailId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });

            modelBuilder.Entity("DALTETEC.MoneyTracker.Model.UserDetailCategories", b =>
                {
                    // Each category link refers to one category, and a category can appear in many
                    // links.
                    b.HasOne("DALTETEC.MoneyTracker.Model.Categories", "Category")
                        .WithMany("UserDetailCategories")
                        .HasForeignKey("CategoryId")
                        .OnDelete(DeleteBehavior.ClientSetNull);

                    // No navigation on this side and no OnDelete call, so EF's default delete
                    // behaviour for an optional relationship applies.
                    b.HasOne("DALTETEC.MoneyTracker.Model.UserDashboards")
                        .WithMany("DashboardCategories")
                        .HasForeignKey("UserDashboardsUserDashboardId");

                    // The collection on UserDetails is named UserDetailCategory, and navigations
                    // must use that name.
                    b.HasOne("DALTETEC.MoneyTracker.Model.UserDetails", "UserDetail")
                        .WithMany("UserDetailCategory")
                        .HasForeignKey("UserDetailId")
                        .OnDelete(DeleteBehavior.ClientSetNull);
                });
#pragma warning restore 612, 618
        }
    }
}
