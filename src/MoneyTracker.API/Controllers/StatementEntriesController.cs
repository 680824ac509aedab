/*
 * Reads and updates statement entries straight through the EF Core DataContext, with no repository
 * or DTO layer. The list endpoint builds a query of entries for one account, hands it to
 * PagedList.CreateAsync with the page number and size, and writes the page details to the response
 * through AddPaginations. The update endpoint loads the stored entry and copies the incoming
 * values onto it, keeping the stored id and creation date.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DALTETEC.MoneyTracker.Data;
using DALTETEC.MoneyTracker.Helpers.Pagination;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Controllers
{
    [Route("v1/StatementEntry")]
    [ApiController]
    public class StatementEntryController : ControllerBase
    {
        private readonly DataContext _context;

        [ExcludeFromCodeCoverage]
        public StatementEntryController(DataContext context)
        {
            _context = context;
        }

        [HttpGet("GetAllStatementEntriesForDashboard")]
        public async Task<ActionResult<IEnumerable<StatementEntries>>> Get(
[FromQuery] UserDashboardAccountParams userDashAccParams)
        {
            // The query is not run here; PagedList.CreateAsync gets the IQueryable, so paging is
            // applied to this filtered query.
            var statementEntries = _context.StatementEntries.Where(u => u.UserAccountId ==
            userDashAccParams.UserDashboardAccountId);
           
            var result = await PagedList<StatementEntries>
                     .CreateAsync(statementEntries, userDashAccParams.PageNumber,
                          userDashAccParams.PageSize);

            // Sends the current page, page size, total count and total pages to the response
            // alongside the body.
            Response.AddPaginations(result.CurrentPage, 
                   result.PageSize, 
                         result.TotalCount, 
                          result.TotalPages);

            return Ok(result);
        }

        [HttpGet("{inStatementEntryId}")]
        public async Task<ActionResult<StatementEntries>> GetStatementEntry(long inStatementEntryId)
        {
            // Null when no entry has that id; it is returned as is.
            var statementEntry = await _context.StatementEntries.Where(u => u.StatementEntryId == inStatementEntryId).FirstOrDefaultAsync();
            return statementEntry;
        }

   
        [HttpPut("UpdateStatementEntry/{inStatementEntryId}")]
        public async Task<IActionResult> UpdateStatementEntry(long inStatementEntryId, StatementEntries statementEntry)
        {
            // Loads the tracked entity so that SetValues below changes the stored row instead of
            // attaching a new one.
            var entryToUpdate = _context.StatementEntries.Where(u => u.StatementEntryId == inStatementEntryId).FirstOrDefault();

            if (entryToUpdate == null)
                return BadRequest();

            // Overwrites the incoming key and creation date with the stored ones, so SetValues
            // cannot change the entry's id or DateCreated.
            statementEntry.StatementEntryId = entryToUpdate.StatementEntryId;
            statementEntry.DateCreated = entryToUpdate.DateCreated;
            // Copies the incoming object's property values onto the tracked entity; EF then saves
            // only the properties that changed.
            _context.Entry(entryToUpdate).CurrentValues.SetValues(statementEntry);
         
            await _context.SaveChangesAsync();

            return NoContent();
            
        }
        	

    }
}
