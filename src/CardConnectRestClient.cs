using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;

namespace CardConnectRestClientExample
{
    /// <summary>
    /// Client for the CardConnect REST gateway. Each call sends the request as JSON with Basic
    /// authentication and returns the parsed reply, or null when the body does not parse or has
    /// another shape than the call expects.
    /// </summary>
    public class CardConnectRestClient
    {
        private string url;
        private string user;
        private string password;

        public CardConnectRestClient(string url, string user, string password)
        {
            this.url = url;
            this.user = user;
            this.password = password;
        }

        public JObject authorizeTransaction(JObject request)
        {
            return send("auth", Method.PUT, request) as JObject;
        }

        public JObject captureTransaction(JObject request)
        {
            return send("capture", Method.PUT, request) as JObject;
        }

        public JObject voidTransaction(JObject request)
        {
            return send("void", Method.PUT, request) as JObject;
        }

        public JObject refundTransaction(JObject request)
        {
            return send("refund", Method.PUT, request) as JObject;
        }

        public JObject profileCreate(JObject request)
        {
            return send("profile", Method.PUT, request) as JObject;
        }

        /// <summary>
        /// A GET carries no body, so the merchant id and retref go in the path.
        /// </summary>
        public JObject inquireTransaction(string merchid, string retref, JObject request)
        {
            return send("inquire/" + retref + "/" + merchid, Method.GET, null) as JObject;
        }

        public JArray profileGet(string profile, string acctId, string merchid)
        {
            return send("profile/" + profile + "/" + acctId + "/" + merchid, Method.GET, null) as JArray;
        }

        public JObject profileDelete(string profile, string acctId, string merchid)
        {
            return send("profile/" + profile + "/" + acctId + "/" + merchid, Method.DELETE, null) as JObject;
        }

        private Object send(string endpoint, Method method, JObject request)
        {
            RestClient client = new RestClient(url);
            client.Authenticator = new HttpBasicAuthenticator(user, password);

            IRestRequest restRequest = new RestRequest(endpoint, method);
            if (request != null)
                restRequest.AddParameter("application/json", request.ToString(), ParameterType.RequestBody);

            IRestResponse response = client.Execute(restRequest);
            try
            {
                return new JsonSerializer().Deserialize(new JsonTextReader(new StringReader(response.Content)));
            }
            catch
            {
                return null;
            }
        }
    }
}
