/*
 * Creates the initial SQLite schema: users, their accounts and statement entries, dashboard types,
 * user dashboards, categories, and the link tables that tie accounts and categories to users and
 * dashboards. Up creates each referenced table before the tables whose foreign keys point at it,
 * then adds one index per foreign-key column. Down drops the tables in the reverse dependency
 * order, so no table is removed while another still references it. Every table carries non-null
 * DateModified and DateCreated columns stored as TEXT, and every key is an autoincrementing
 * INTEGER. EF Core records an applied migration by its id, so a schema change belongs in a new
 * migration and not in edits to this one.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using DALTETEC.MoneyTracker.Data;

namespace DALTETEC.MoneyTracker.Migrations
{
    [DbContext(typeof(DataContext))]
    [Migration("20261210173335_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Keeps dependency order. DashboardTypes and UserDetails have no foreign keys and come
        /// first. Categories, UserAccounts and UserDashboards come next, and StatementEntries,
        /// UserDashboardAccount and UserDetailCategories come last. A new table should be created
        /// after every table it references.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Lookup table that Categories and UserDashboards reference by DashboardTypeId. The
            // Sqlite:Autoincrement annotation makes the key INTEGER PRIMARY KEY AUTOINCREMENT, so
            // SQLite does not reuse the ids of deleted rows.
            migrationBuilder.CreateTable(
                name: "DashboardTypes",
                columns: table => new
                {
                    DashboardTypeId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    DashboardTypeName = table.Column<string>(type: "TEXT", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DashboardTypes", x => x.DashboardTypeId);
                });

            // Root of the user data; its long key is referenced by UserAccounts, UserDashboards
            // and UserDetailCategories. CisNumber is required while UserName may be null. No index
            // or unique constraint is placed on CisNumber in this migration, so lookups by it are
            // not served by an index. The bool flags are stored as SQLite INTEGER values 0 or 1.
            migrationBuilder.CreateTable(
                name: "UserDetails",
                columns: table => new
                {
                    UserDetailId = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserName = table.Column<string>(type: "TEXT", nullable: true),
                    CisNumber = table.Column<string>(type: "TEXT", nullable: false),
                    IsSetupFinished = table.Column<string>(type: "TEXT", nullable: true),
                    IsNeverRemindAboutSetup = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsNewToOnlineBanking = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsHavingTransAccounts = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsHavingTransactions = table.Column<bool>(type: "INTEGER", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserDetails", x => x.UserDetailId);
                });

            // Each category belongs to exactly one dashboard type, since DashboardTypeId is
            // non-nullable. IsDebit and IsCustom are required flags, and only CategoryDescription
            // may be null.
            migrationBuilder.CreateTable(
                name: "Categories",
                columns: table => new
                {
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CategoryName = table.Column<string>(type: "TEXT", nullable: false),
                    CategoryDescription = table.Column<string>(type: "TEXT", nullable: true),
                    IsDebit = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsCustom = table.Column<bool>(type: "INTEGER", nullable: false),
                    DashboardTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Categories", x => x.CategoryId);
                    // No onDelete action is given, so EF Core uses NoAction. While SQLite enforces
                    // foreign keys, a dashboard type that a category still uses cannot be deleted.
                    // The same default applies to every foreign key in this migration.
                    table.ForeignKey(
                        name: "FK_Categories_DashboardTypes_DashboardTypeId",
                        column: x => x.DashboardTypeId,
                        principalTable: "DashboardTypes",
                        principalColumn: "DashboardTypeId");
                });

            // Each account is owned by one user detail row through the required long UserDetailId.
            // UserAccountNumber and AccountName are required, and the remaining descriptive text
            // columns are optional.
            migrationBuilder.CreateTable(
                name: "UserAccounts",
                columns: table => new
                {
                    UserAccountId = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserAccountNumber = table.Column<string>(type: "TEXT", nullable: false),
                    ContainerName = table.Column<string>(type: "TEXT", nullable: true),
                    AccountHolderName = table.Column<string>(type: "TEXT", nullable: true),
                    AccountName = table.Column<string>(type: "TEXT", nullable: false),
                    AccountType = table.Column<string>(type: "TEXT", nullable: true),
                    AccountStatusCode = table.Column<string>(type: "TEXT", nullable: true),
                    ProductType = table.Column<string>(type: "TEXT", nullable: true),
                    UserDetailId = table.Column<long>(type: "INTEGER", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserAccounts", x => x.UserAccountId);
                    table.ForeignKey(
                        name: "FK_UserAccounts_UserDetails_UserDetailId",
                        column: x => x.UserDetailId,
                        principalTable: "UserDetails",
                        principalColumn: "UserDetailId");
                });

            // A named dashboard tied to one user and one dashboard type. Both foreign keys are
            // required, so a dashboard row cannot exist without its owner and its type. Its own
            // key is int, but UserDetailId is long to match the UserDetails key.
            migrationBuilder.CreateTable(
                name: "UserDashboards",
                columns: table => new
                {
                    UserDashboardId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserDashboardName = table.Column<string>(type: "TEXT", nullable: false),
                    DashboardTypeId = table.Column<int>(type: "INTEGER", nullable: false),
                    UserDetailId = table.Column<long>(type: "INTEGER", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserDashboards", x => x.UserDashboardId);
                    table.ForeignKey(
                        name: "FK_UserDashboards_DashboardTypes_DashboardTypeId",
                        column: x => x.DashboardTypeId,
                        principalTable: "DashboardTypes",
                        principalColumn: "DashboardTypeId");
                    table.ForeignKey(
                        name: "FK_UserDashboards_UserDetails_UserDetailId",
                        column: x => x.UserDetailId,
                        principalTable: "UserDetails",
                        principalColumn: "UserDetailId");
                });

            // Entries hang off an account through the required UserAccountId. Amount is an SQLite
            // REAL, a binary double, so a value such as 0.10 is held only approximately.
            // StatementDate, like the audit dates, is stored as TEXT.
            migrationBuilder.CreateTable(
                name: "StatementEntries",
                columns: table => new
                {
                    StatementEntryId = table.Column<long>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Description = table.Column<string>(type: "TEXT", nullable: false),
                    Amount = table.Column<double>(type: "REAL", nullable: false),
                    IsDebit = table.Column<bool>(type: "INTEGER", nullable: false),
                    StatementDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    UserAccountId = table.Column<long>(type: "INTEGER", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StatementEntries", x => x.StatementEntryId);
                    table.ForeignKey(
                        name: "FK_StatementEntries_UserAccounts_UserAccountId",
                        column: x => x.UserAccountId,
                        principalTable: "UserAccounts",
                        principalColumn: "UserAccountId");
                });

            // Link table that places accounts on dashboards; each row pairs one account with one
            // dashboard. Only the surrogate key is unique, and the two columns get separate
            // non-unique indexes. The schema itself therefore allows the same account on the same
            // dashboard more than once.
            migrationBuilder.CreateTable(
                name: "UserDashboardAccount",
                columns: table => new
                {
                    UserDashboardAccountId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserAccountId = table.Column<long>(type: "INTEGER", nullable: false),
                    UserDashboardId = table.Column<int>(type: "INTEGER", nullable: false),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserDashboardAccount", x => x.UserDashboardAccountId);
                    table.ForeignKey(
                        name: "FK_UserDashboardAccount_UserAccounts_UserAccountId",
                        column: x => x.UserAccountId,
                        principalTable: "UserAccounts",
                        principalColumn: "UserAccountId");
                    table.ForeignKey(
                        name: "FK_UserDashboardAccount_UserDashboards_UserDashboardId",
                        column: x => x.UserDashboardId,
                        principalTable: "UserDashboards",
                        principalColumn: "UserDashboardId");
                });

            // Link table that gives a user a category. CategoryId and UserDetailId are required.
            // The link to UserDashboards is nullable, so a row can exist with no dashboard.
            migrationBuilder.CreateTable(
                name: "UserDetailCategories",
                columns: table => new
                {
                    UserDetailCategoryId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: false),
                    UserDetailId = table.Column<long>(type: "INTEGER", nullable: false),
                    UserDashboardsUserDashboardId = table.Column<int>(type: "INTEGER", nullable: true),
                    DateModified = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DateCreated = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserDetailCategories", x => x.UserDetailCategoryId);
                    table.ForeignKey(
                        name: "FK_UserDetailCategories_Categories_CategoryId",
                        column: x => x.CategoryId,
                        principalTable: "Categories",
                        principalColumn: "CategoryId");
                    // Optional relationship: a row whose UserDashboardsUserDashboardId is null is
                    // not checked against UserDashboards.
                    table.ForeignKey(
                        name: "FK_UserDetailCategories_UserDashboards_UserDashboardsUserDashboardId",
                        column: x => x.UserDashboardsUserDashboardId,
                        principalTable: "UserDashboards",
                        principalColumn: "UserDashboardId");
                    table.ForeignKey(
                        name: "FK_UserDetailCategories_UserDetails_UserDetailId",
                        column: x => x.UserDetailId,
                        principalTable: "UserDetails",
                        principalColumn: "UserDetailId");
                });

            // One index per foreign-key column follows. SQLite does not index foreign-key columns
            // by itself, so these indexes serve joins from a parent to its children. They also
            // serve the child lookups SQLite runs when a parent row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Categories_DashboardTypeId",
                table: "Categories",
                column: "DashboardTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_StatementEntries_UserAccountId",
                table: "StatementEntries",
                column: "UserAccountId");

            migrationBuilder.CreateIndex(
                name: "IX_UserAccounts_UserDetailId",
                table: "UserAccounts",
                column: "UserDetailId");

            migrationBuilder.CreateIndex(
                name: "IX_UserDashboardAccount_UserAccountId",
                table: "UserDashboardAccount",
                column: "UserAccountId");

            migrationBuilder.CreateIndex(
                name: "IX_UserDashboardAccount_UserDashboardId",
                table: "UserDashboardAccount",
                column: "UserDashboardId");

            migrationBuilder.CreateIndex(
                name: "IX_UserDashboards_DashboardTypeId",
                table: "UserDashboards",
                column: "DashboardTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_UserDashboards_UserDetailId",
                table: "UserDashboards",
                column: "UserDetailId");

            migrationBuilder.CreateIndex(
                name: "IX_UserDetailCategories_CategoryId",
                table: "UserDetailCategories",
                column: "CategoryId");

            // Indexes the nullable dashboard link as well; SQLite keeps rows with null values in
            // the index like any others.
            migrationBuilder.CreateIndex(
                name: "IX_UserDetailCategories_UserDashboardsUserDashboardId",
                table: "UserDetailCategories",
                column: "UserDashboardsUserDashboardId");

            migrationBuilder.CreateIndex(
                name: "IX_UserDetailCategories_UserDetailId",
                table: "UserDetailCategories",
                column: "UserDetailId");
        }

        /// <summary>
        /// Reverses Up by dropping children before parents. No explicit index drops are needed,
        /// because dropping a table in SQLite also removes its indexes.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // StatementEntries, UserDashboardAccount and UserDetailCategories reference other
            // tables but nothing references them, so they are dropped first.
            migrationBuilder.DropTable(
                name: "StatementEntries");

            migrationBuilder.DropTable(
                name: "UserDashboardAccount");

            migrationBuilder.DropTable(
                name: "UserDetailCategories");

            // UserAccounts is dropped only after StatementEntries and UserDashboardAccount are
            // gone. Categories and UserDashboards likewise wait for the link tables above.
            migrationBuilder.DropTable(
                name: "UserAccounts");

            migrationBuilder.DropTable(
                name: "Categories");

            migrationBuilder.DropTable(
                name: "UserDashboards");

            // DashboardTypes and UserDetails are referenced by several tables, so they are dropped
            // last.
            migrationBuilder.DropTable(
                name: "DashboardTypes");

            migrationBuilder.DropTable(
                name: "UserDetails");
        }
    }
}
