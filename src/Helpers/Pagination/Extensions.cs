/*
 * Writes paging figures to an HTTP response as a camelCase JSON header named Pagination, and lists
 * that header in Access-Control-Expose-Headers so cross-origin browser scripts can read it.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DALTETEC.MoneyTracker.Helpers.Pagination
{
    public static class Extensions
    {
        public static void AddPaginations(this HttpResponse response, int currentPage,
            int itemsPerPage, int totalItems, int totalPages)
        {
            var paginationHeader = new PaginationHeader(currentPage, itemsPerPage, totalItems, totalPages);
            var camelCaseFormatter = new JsonSerializerSettings();
            // The resolver turns CurrentPage into currentPage, giving JSON such as
            // {"currentPage":2,"itemsPerPage":10,...}.
            camelCaseFormatter.ContractResolver = new CamelCasePropertyNamesContractResolver();

            // Add fails on a duplicate key, so this should run once per response.
            response.Headers.Add("Pagination", JsonConvert.SerializeObject(paginationHeader, camelCaseFormatter));
            response.Headers.Add("Access-Control-Expose-Headers", "Pagination");        
        }
    }
}
