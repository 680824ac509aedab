/*
 * Serves the v1/UserDashboard endpoints: a user's dashboards by cisNumber, one dashboard by id,
 * and creation of a dashboard with its linked accounts. Creation maps the request to a
 * UserDashboards entity and saves it. It then builds one dashboard-account link per requested
 * account through the injected builder, saves those, and marks the user so setup reminders stop.
 * The response points at the GetDashboard route. A failed save raises DashboardNotSavedException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using DALTETEC.MoneyTracker.DAL.DTO;
using DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses;
using DALTETEC.MoneyTracker.DAL.Repositories;
using DALTETEC.MoneyTracker.Exceptions;
using DALTETEC.MoneyTracker.Helpers.Builders;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Controllers
{
    [Route("v1/UserDashboard")]
    [ApiController]
    public class UserDashboardController : ControllerBase
    {
        private readonly IDashboardRepository _dashboardRepo;
        private readonly IUserRepository _userRepo;
        private readonly IAccountRepository _accountRepo;
        private readonly IMapper _mapper;
        private readonly IDashboardAccountBuilder _dashboardAccountBuilder;

        [ExcludeFromCodeCoverage]
        public UserDashboardController 
        (
            IDashboardRepository dashboardRepo,
            IUserRepository userRepo,
            IAccountRepository accountRepo,
            IMapper mapper,
            IDashboardAccountBuilder dashboardAccountBuilder
        )
        {
            _dashboardRepo = dashboardRepo;
            _userRepo = userRepo;
            _accountRepo = accountRepo;
            _mapper = mapper;
            _dashboardAccountBuilder = dashboardAccountBuilder;
        }

        [HttpGet("GetUserdashboard/{inCisNumber}")]
        public async Task<IActionResult> GetUserDashboardAndAccounts(string inCisNumber)
        {


            UserDetails user = await _userRepo.GetUser(inCisNumber);

            if (user == null) {
                return BadRequest("Invalid user number");
            }

            // Returned as plain objects with no mapping; their shape is whatever the repository
            // gives.
            IEnumerable<Object> dashboards = await _dashboardRepo.GetDashboards(user.UserDetailId);
            
            
            return  Ok(dashboards);
        }

        /// <summary>
        /// Named so CreateNewDashboard can build the Location of its 201 response from this route.
        /// </summary>
        [HttpGet("{id}", Name = "GetDashboard")]
        public async Task<IActionResult> GetDashboard(int id)
        {
            UserDashboards dashboard = await _dashboardRepo.GetDashboard(id);

            if (dashboard == null) {
                return BadRequest("Dashboard not found");
            }

            var dashboardToReturn = _mapper.Map<WelcomeUserDashboardDto>(dashboard);

            return Ok(dashboardToReturn);
        }

        [HttpPost("CreateNewDashboard")]
        public async Task<IActionResult> CreateNewDashboard(DashboardForCreateDto userDashboard)
        {
            // Checked before anything is mapped or saved, so a request with no account ids stores
            // nothing.
            if (HasNoLinkedAccounts(userDashboard)) {
                return BadRequest("No linked accounts");
            }

            UserDashboards dashboardForRepo = _mapper.Map<UserDashboards>(userDashboard);
 
            _dashboardRepo.Add(dashboardForRepo);

            bool isSaved = await _dashboardRepo.SaveAll();

            if (isSaved) {
                // Runs only after the dashboard is saved, because each link is built from
                // dashboardForRepo.UserDashboardId.
                await CreateUserDashboardAccounts(userDashboard, dashboardForRepo);

                UserDetails user = await _userRepo.GetUser(userDashboard.UserDetailId);

                // The user is only updated and saved when the flag is still false.
                if (!user.IsNeverRemindAboutSetup) {
                    user.IsNeverRemindAboutSetup = true;
                    _userRepo.Update(user);
                    await _userRepo.SaveAll();
                }

                // Returns 201 with a Location that routes to GetDashboard with the new dashboard's
                // id.
                return CreatedAtRoute("GetDashboard",
                    new { id = dashboardForRepo.UserDashboardId },
                    dashboardForRepo);
            }

            // Reached only when the first save reports failure.
            throw new DashboardNotSavedException("Error saving dashboard");

        }

        private static bool HasNoLinkedAccounts(DashboardForCreateDto userDashboard)
        {
            // True for a null array or an empty one; an array with any element counts as linked.
            return userDashboard.AccountIds == null || userDashboard.AccountIds.Length == 0;
        }

        private async Task CreateUserDashboardAccounts(DashboardForCreateDto userDashboard, UserDashboards dashboardForRepo)
        {
            // Each account id is fetched and turned into a link; links are only staged here.
            foreach (long accountId in userDashboard.AccountIds) {
                UserAccounts account = await _accountRepo.GetUserAccount(accountId);

                var dashAcc = _dashboardAccountBuilder.Build(account, dashboardForRepo.UserDashboardId);
                _accountRepo.Add(dashAcc);
            }

            // One save stores all the links; the dashboard itself was already saved before this
            // method runs.
            bool isSaved = await _accountRepo.SaveAll();

            if (!isSaved) {
                throw new DashboardNotSavedException("Error saving dashboard account");
            }
        }
    }
}
