/*
 * Turns a positional string array of payment fields into CardConnect JSON requests and flattens
 * each reply into a list of key/value pairs. Each public static method copies selected indexes of
 * para into a JObject, builds a CardConnectRestClient from the configured ENDPOINT with para[3]
 * and para[4] as credentials, and makes one client call. A null reply becomes a single respcode
 * "99" pair; otherwise each top-level reply key becomes one ResponseField. The instance method
 * authorizeTransaction instead goes through the private send, which issues the RestSharp request
 * itself. Several methods set the process-wide ServicePointManager.SecurityProtocol before
 * calling, and the methods that don't set it run under whatever value is current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using RestSharp.Authenticators;
using ResponseField = Card_Connect.Functions.ResponseField;

namespace Card_Connect
{
    public class CardConnect
    {
        /// <summary>
        /// Read once from application settings when the class is first used, and shared by every
        /// call. Both the client wrapper and send use it as the base URL.
        /// </summary>
        private static string ENDPOINT = Properties.Settings.Default.CardConnectUrl;
        private string url;
        private string userpass;

        // Endpoints
        private static string ENDPOINT_AUTH = "auth";
        private static string ENDPOINT_CAPTURE = "capture";
        private static string ENDPOINT_VOID = "void";
        private static string ENDPOINT_REFUND = "refund";
        private static string ENDPOINT_INQUIRE = "inquire";
        private static string ENDPOINT_SETTLESTAT = "settlestat";
        private static string ENDPOINT_DEPOSIT = "deposit";
        private static string ENDPOINT_PROFILE = "profile";

        // HTTP Keywords
        private enum OPERATIONS
        {
            GET,
            PUT,
            POST,
            DELETE
        };

        /// <summary>
        /// Builds an authorization request. para must have at least 27 entries, because index 26 is
        /// read. para[20] is sent twice: once as "license" and once as the userfields AccountNum.
        /// </summary>
        public static List<ResponseField> authTransaction(string[] para, string token)
        {
            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("expiry", para[7]);
            request.Add("name", para[8]);
            request.Add("address", para[9]);
            request.Add("city", para[10]);
            request.Add("region", para[11]);
            request.Add("country", para[12]);
            request.Add("postal", para[13]);
            request.Add("phone", para[14]);
            request.Add("email", para[16]);
            request.Add("license", para[20]);
            request.Add("amount", para[21]);
            request.Add("ponumber", para[22]);
            request.Add("taxamnt", para[23]);
            request.Add("currency", para[24]);
            request.Add("capture", para[26]);

            // userfields is an array holding one object that tags the request with the account
            // number, local time and the command name "Authorize".
            JArray USFIELDS = new JArray();
            JObject USFIELD = new JObject();

           
            USFIELD.Add("AccountNum", para[20]);
            USFIELD.Add("DateTime", DateTime.Now);
            USFIELD.Add("cccommand", "Authorize");

            USFIELDS.Add(USFIELD);

            request.Add("userfields", USFIELDS);


            // With para[25] "Y", profile is forced to "Y" and the token becomes the account.
            // Otherwise profile comes from para[15] and no account field is sent at all.
            if (para[25] == "Y")
            {
                request.Add("profile", "Y");
                request.Add("account", token);
            }
            else
                request.Add("profile", para[15]); // enable profile

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            // This is a static, process-wide setting. Setting it here changes every later HTTPS
            // call in the process, not just this one.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            JObject response = client.authorizeTransaction(request);
            // "99" is the code used when no reply object came back. The caller gets just this one
            // pair and no resptext.
            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }

            // A string value's ToString gives the bare text without quotes. A nested object or
            // array is turned into its JSON text.
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }

        /// <summary>
        /// Captures an earlier authorization. In this request para[26] is the retref, whereas
        /// authTransaction sends the same index as the "capture" flag.
        /// </summary>
        public static List<ResponseField> captureTransaction(string[] para)
        {
            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("amount", para[21]);
            request.Add("ponumber", para[22]);
            request.Add("taxamnt", para[23]);
            request.Add("currency", para[24]);
            request.Add("retref", para[26]);

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            JObject response = client.captureTransaction(request);
            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }

        /// <summary>
        /// Sends a full authorization-style request tagged "Capture", through the same
        /// client.authorizeTransaction call that authTransaction uses. The token is added as the
        /// account unless it contains "too+short".
        /// </summary>
        public static List<ResponseField> captureTransaction2(string[] para, string token)

        {

            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("expiry", para[7]);
            request.Add("name", para[8]);
            request.Add("address", para[9]);
            request.Add("city", para[10]);
            request.Add("region", para[11]);
            request.Add("country", para[12]);
            request.Add("postal", para[13]);
            request.Add("phone", para[14]);
            request.Add("email", para[16]);
            request.Add("license", para[20]);
            request.Add("amount", para[21]);
            request.Add("ponumber", para[22]);
            request.Add("taxamnt", para[23]);
            request.Add("currency", para[24]);

            request.Add("capture", para[26]);
            // After this line, "account" is already present whenever the token lacks "too+short".
            // Both later Add calls also require that, so they reach JObject.Add with a name that
            // already exists.
            if (!token.Contains("too+short"))
                request.Add("account", token);

            if (para[25] == "Y")
            {
                request.Add("profile", "Y");
                
            }
            else
            {
                request.Add("profile", para[15]); // enable profile

                // JObject.Add throws ArgumentException on a duplicate property name. The empty
                // catch swallows it, so the account set above stays unchanged.
                if (para[6] != "" && !token.Contains("too+short"))
                {
                    try
                    {
                        request.Add("account", token);
                    }
                    catch
                    {

                    }
                }
                else if (para[15] == "" && !token.Contains("too+short"))
                {
                    try
                    {
                        request.Add("account", token);
                    }
                    catch
                    {

                    }
                }
            }


            JArray USFIELDS = new JArray();
            JObject USFIELD = new JObject();


            USFIELD.Add("AccountNum", para[20]);
            USFIELD.Add("DateTime", DateTime.Now);
            USFIELD.Add("cccommand", "Capture");

            USFIELDS.Add(USFIELD);

            request.Add("userfields", USFIELDS);


            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // The "capture" field taken from para[26] is what separates this from a plain
            // authorization. The endpoint call is the same one.
            JObject response = client.authorizeTransaction(request);

            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }

        /// <summary>
        /// Looks up an earlier transaction by merchant id (para[5]) and retref (para[26]). It
        /// doesn't set SecurityProtocol, so it runs under the current process-wide value.
        /// </summary>
        public static List<ResponseField> inquireTransaction(string[] para)
        {
            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("retref", para[26]);

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);
            // The merchant id and retref are passed both as separate arguments and inside the
            // request object.
            JObject response = client.inquireTransaction(para[5], para[26], request);
            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }

        /// <summary>
        /// Voids a transaction by retref. It sends only merchid, amount, currency and retref, so an
        /// empty para[21] still sends an "amount" key with an empty value.
        /// </summary>
        public static List<ResponseField> voidTransaction(string[] para)
        {
            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("amount", para[21]);
            request.Add("currency", para[24]);
            request.Add("retref", para[26]);

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            JObject response = client.voidTransaction(request);
            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }

        /// <summary>
        /// Built the same way as voidTransaction, but the request goes to the client's refund call.
        /// </summary>
        public static List<ResponseField> refundTransaction(string[] para)
        {
            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("amount", para[21]);
            request.Add("currency", para[24]);
            request.Add("retref", para[26]);

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            JObject response = client.refundTransaction(request);
            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }
        /// <summary>
        /// Unlike the static methods, this needs an instance and sends the request directly with a
        /// PUT to the "auth" path. The cast expects the reply to parse as a JSON object.
        /// </summary>
        public JObject authorizeTransaction(JObject request, string[] para)
        {
            return (JObject)send(ENDPOINT_AUTH, OPERATIONS.PUT, request, para);
        }

        /// <summary>
        /// Builds the RestSharp call: the base URL is ENDPOINT, the path is endpoint, and Basic
        /// credentials come from para[3] and para[4]. The JSON body is sent as the raw request
        /// body. The reply text is parsed into a JToken-based object, and any parse failure returns
        /// null.
        /// </summary>
        private Object send(string endpoint, OPERATIONS operation, JObject request, string[] para)
        {
            RestClient client = new RestClient(ENDPOINT);
            // A new RestClient is created on every call, so nothing carries over between requests.
            client.Authenticator = new HttpBasicAuthenticator(para[3], para[4]);

            IRestRequest restRequest = null;
            switch (operation)
            {
                case OPERATIONS.PUT:
                    restRequest = new RestRequest(endpoint, Method.PUT);
                    break;
                case OPERATIONS.GET:
                    restRequest = new RestRequest(endpoint, Method.GET);
                    break;
                case OPERATIONS.POST:
                    restRequest = new RestRequest(endpoint, Method.POST);
                    break;
                case OPERATIONS.DELETE:
                    restRequest = new RestRequest(endpoint, Method.DELETE);
                    break;
            }
            restRequest.RequestFormat = DataFormat.Json;
            restRequest.AddHeader("Content-Type", "application/json");

            // A null request becomes an empty body instead of the text "null".
            String requestBody = (request != null) ? request.ToString() : "";
            restRequest.AddParameter("application/json", requestBody, ParameterType.RequestBody);

            IRestResponse response = client.Execute(restRequest);

            // response.Content is read as-is, whatever the status code. An HTML or other non-JSON
            // error page reaches the catch below and returns null.
            var reader = new JsonTextReader(new StringReader(response.Content));
            JsonSerializer serializer = new JsonSerializer();
            // Returns null when the reply text isn't valid JSON.
            try
            {
                return serializer.Deserialize(reader);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Creates or updates a stored profile with the token as the account and para[19] as
        /// defaultacct. It sends profileupdate "Y" unless para[2] is exactly "profle2"; in that
        /// case para[26] supplies the value.
        /// </summary>
        public static List<ResponseField> profileCreate(string[] para, string token)

        {

            List<ResponseField> matches = new List<ResponseField>();
            JObject request = new JObject();
            request.Add("merchid", para[5]);
            request.Add("defaultacct", para[19]);
            request.Add("account",token);
            request.Add("expiry", para[7]);
            request.Add("name", para[8]);
            request.Add("address", para[9]);
            request.Add("city", para[10]);
            request.Add("region", para[11]);
            request.Add("country", para[12]);
            request.Add("postal", para[13]);
            request.Add("phone", para[14]);
            request.Add("profile", para[15]);
            request.Add("email", para[16]);
            request.Add("license", para[20]);
            // The comparison is exact and case-sensitive, so any other para[2] value, including an
            // empty string, sends "Y".
            if(para[2] != "profle2")
                request.Add("profileupdate", "Y");
            else
                request.Add("profileupdate", para[26]);

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);
           
            JObject response = client.profileCreate(request);

            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            foreach (KeyValuePair<String, JToken> element in response)
            {
                matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
            }
            return matches;
        }






        /// <summary>
        /// Fetches profile rows and merges every row's keys into one flat list. With two accounts,
        /// for example, the list holds two "acctid" entries, one after the other.
        /// </summary>
        public static List<ResponseField> profileGet(string[] para)
        {
            List<ResponseField> matches = new List<ResponseField>();

            string profile = para[15];
            string acctId = "1";
            string merchantId = para[5];

            // Counts the '/' characters in para[15]. If there isn't exactly one, the whole string
            // is sent as the profile, with acctId "1".
            int count = 0;
            foreach (char c in profile)
            {
                if (c == '/') count++;
            }
            // If there is one / then there is a profile and acctId
            if (count == 1)
            {
                // The slash is expected at index 20. For example, "12345678901234567890/3" gives
                // the profile "12345678901234567890" and acctId "3". A string shorter than 21
                // characters throws ArgumentOutOfRangeException here.
                acctId = profile.Substring(21, profile.Length - 21);
                profile = profile.Substring(0, 20);
            }

            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            // The reply is an array, unlike the other calls, so each element is taken to be an
            // object.
            JArray response = client.profileGet(profile, acctId, merchantId);

            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                return matches;
            }
            // Each element is cast to JObject, so a reply array with a non-object element throws
            // InvalidCastException.
            foreach (JObject row in response)
            {
                foreach (KeyValuePair<String, JToken> element in row)
                {
                    matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
                }
            }
            return matches;
        }

        /// <summary>
        /// Deletes a profile, or one account of it when para[15] holds "profile/acctid". It uses
        /// the same split as profileGet, but the default acctId is empty.
        /// </summary>
        public static List<ResponseField> deleteProfile(string[] para)
        {
            List<ResponseField> matches = new List<ResponseField>();

            string profile = para[15];
            // An empty acctId is passed through when para[15] has no single slash.
            string acctId = "";
            string merchantId = para[5];

            int count = 0;
            foreach (char c in profile)
            {
                if (c == '/') count++;
            }
            // If there is one / then there is a profile and acctId
            if (count == 1)
            {
                acctId = profile.Substring(21, profile.Length - 21);
                profile = profile.Substring(0, 20);
            }


            CardConnectRestClientExample.CardConnectRestClient client =
                 new CardConnectRestClientExample.CardConnectRestClient(ENDPOINT, para[3], para[4]);

            // A null reply gets an extra resptext, unlike the other methods, which return respcode
            // "99" alone.
            JObject response = client.profileDelete(profile, acctId, merchantId); 

            if (response == null)
            {
                matches.Add(new ResponseField { Key = "respcode", Value = "99" });
                matches.Add(new ResponseField { Key = "resptext", Value = "Could Not Delete" });
                return matches;
            }
            // An approved reply (respstat "A") produces a success pair per key, so the list contains
            // one respcode "00" and resptext pair per key. Any other reply is passed on as it came.
            // A reply object with no keys returns an empty list, not an error code.
            foreach (KeyValuePair<String, JToken> element in response)
            {
                // respstat is read from the whole reply on every pass, not from the current
                // element. A reply without respstat casts to null, which isn't "A", so its pairs
                // are copied through unchanged.
                if ((string)response["respstat"] != "A")
                    matches.Add(new ResponseField { Key = element.Key, Value = element.Value.ToString() });
                else
                {
                    matches.Add(new ResponseField { Key = "respcode", Value = "00" });
                    matches.Add(new ResponseField { Key = "resptext", Value = "Profile Deleted" });
                }
            }

            
            return matches;
        }


    }
}
