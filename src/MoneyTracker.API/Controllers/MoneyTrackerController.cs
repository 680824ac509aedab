/*
 * Builds the welcome payload for a user found by cisNumber: the mapped user detail, accounts and
 * dashboards, plus totals of money in and out. Account and dashboard data come from the user
 * repository by the user's UserDetailId, and AutoMapper turns each into its Welcome DTO. The
 * totals are worked out here from the statement entries of all the returned accounts. An unknown
 * cisNumber gives a 400 response.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses;
using DALTETEC.MoneyTracker.DAL.Repositories;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Controllers
{
    [Route("v1")]
    [ApiController]
    public class MoneyTrackerController : ControllerBase
    {
        private readonly IUserRepository _repo;
        private readonly IMapper _mapper;

        [ExcludeFromCodeCoverage]
        public MoneyTrackerController(IUserRepository repo, IMapper mapper)
        {
            _repo = repo;
            _mapper = mapper;
        }

        [HttpGet("welcome/user/{cisNumber}")]
        public async Task<IActionResult> GetWelcome(string cisNumber)
        {
            UserDetails dbUserDetail = await _repo.GetUser(cisNumber);

            if (dbUserDetail != null) {

                WelcomeUserDetailDto resultUserDetailDto = _mapper.Map<WelcomeUserDetailDto>(dbUserDetail);

                // These accounts feed both the account list and the money totals below.
                IEnumerable<UserAccounts> userAccts = await _repo.APIGetUserAccounts(dbUserDetail.UserDetailId);

                var resultUserAccountsDto = new List<WelcomeUserAccountDto>();

                resultUserAccountsDto
                    .AddRange(_mapper.Map<List<WelcomeUserAccountDto>>(userAccts));

                IEnumerable<UserDashboards> dbResultDashBoards
                    = await _repo.GetAllUserDashboards(dbUserDetail.UserDetailId);


                var resultDashboardDto = new List<WelcomeUserDashboardDto> ();

                resultDashboardDto
                    .AddRange(_mapper.Map<List<WelcomeUserDashboardDto>>(dbResultDashBoards));

                // Flattens every account's StatementEntries into one list; SelectMany throws if
                // any account's StatementEntries is null, so the repository must return them
                // loaded.
                var userEntries = userAccts.SelectMany(ua => ua.StatementEntries).ToList();

                // Non-debit amounts count as money in and debit amounts as money out; for entries
                // of 100 credit, 40 debit and 10 debit, MoneyIn is 100 and MoneyOut is 50, and an
                // empty list gives 0 for both.
                WelcomeMoneyInOutSummaryDto resultMoneyInOutDto = new WelcomeMoneyInOutSummaryDto {
                    MoneyIn = userEntries.Where(se => !se.IsDebit).Sum(se => se.Amount),
                    MoneyOut = userEntries.Where(se => se.IsDebit).Sum(se => se.Amount)
                };

                var resultMoneyTrackerResponse = new WelcomeMoneyTrackerResponse
                {
                    UserDetail = resultUserDetailDto,
                    UserAccounts = resultUserAccountsDto,
                    UserDashboards = resultDashboardDto,
                    MoneyInOutSummary = resultMoneyInOutDto,
                };

                return Ok(resultMoneyTrackerResponse);
            }

            return BadRequest("User with given cisNumber does not exist");
            
        }
    }
}
