/*
 * Performs a blocking HTTP GET that returns the response body as a string, optionally through a
 * fixed proxy and with a bearer token. IxbezoIDToken is a plain data shape holding a token type
 * and value plus result metadata.
 */
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;
using System.Net.Security;

namespace DALTETEC.MoneyTracker.Helpers.API
{
    public class ApiCallHelper
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        public enum HttpVerbs
        {
            GET,
            POST,
            DELETE,
            PUT,
            PATCH
        }
        
        /// <summary>
        /// Each call resets process-wide ServicePointManager settings, which affect every later
        /// connection in the process, not just this one. An empty JWT sends no Authorization
        /// header, and a null JWT throws on the Length check.
        /// </summary>
        public string DoHttpGetOnURI(string uri, string JWT = "",bool useProxy = true)
        {           
            ServicePointManager.DefaultConnectionLimit = 10;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            using (WebClient client = new WebClient())
            {
                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");

                // With the default useProxy of true, the request goes through a fixed proxy on
                // port 80; pass false to connect directly.
                if (useProxy) { client.Proxy = new WebProxy("172.17.2.243", 80); }

                if (JWT.Length > 0)
                {
                    client.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + JWT);
                }

                // DownloadString blocks until the whole body is read and throws WebException on a
                // failed request or non-success status.
                return client.DownloadString(uri);
            }
        }
    }

    public struct IxbezoIDToken
    {
        public DataStruct Data { get; set; }
        public MetaDataStruct MetaData { get; set; }

        public struct DataStruct
        {
            public string TokenType { get; set; }
            public string TokenValue { get; set; }
        }
        public struct MetaDataStruct
        {
            public int ResultCode { get; set; }
            public string InvalidFieldList { get; set; }
            public string Message { get; set; }

        }
    }
}
