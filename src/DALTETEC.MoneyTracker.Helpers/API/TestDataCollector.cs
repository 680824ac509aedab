/*
 * Fetches one page of statement entries through ApiCallHelper and deserializes the JSON into a
 * StatementResponse.
 */
using DALTETEC.MoneyTracker.DAL.DTO;
using Newtonsoft.Json;

namespace DALTETEC.MoneyTracker.Helpers.API
{
    public static class TestDataCollector
    {
        /// <summary>
        /// The date range and page number are fixed in this query string.
        /// </summary>
        public const string StatementDataUri = "https://api.statements.example/transactions/v3/statemententries/1?startDate=2019/01/01&endDate=2019/07/15&page=1";

        /// <summary>
        /// useProxy is passed straight to DoHttpGetOnURI, so the default goes through its proxy.
        /// </summary>
        public static StatementResponse GetRawStatementData(bool useProxy = true)
        {
            ApiCallHelper callHelper = new ApiCallHelper();

            var rowStatementDataJson = callHelper.DoHttpGetOnURI(
                uri: StatementDataUri,
                JWT: "<JWT_TOKEN>",
                useProxy: useProxy);

            // Malformed JSON throws a JsonReaderException, and JSON properties with no matching
            // member are skipped by default.
            StatementResponse statementResponse = JsonConvert.DeserializeObject<StatementResponse>(rowStatementDataJson);

            return statementResponse;
        }
    }
}
