// Stand-in for the CardConnect gateway, which can't be had here: REST under /cardconnect/rest/,
// CardSecure at /cardsecure/cs, and the SOAP web service on any POST. It listens on the loopback
// address given at its start, accepts the one login given there (Basic auth; any other gets 401 and
// an empty body), keeps transactions and profiles in memory while it runs, and computes every answer
// from the request and what it holds (a taxamnt that is not an amount is declined; CardSecure
// answers "Data+too+short" for data under 12 characters).
//   mono Gateway.exe http://127.0.0.1:8089/ <user> <password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Gateway
{
    /// <summary>
    /// One background thread takes requests in turn and answers each under a lock on the
    /// transaction table, so the retref and profile counters and both tables are never changed by
    /// two requests at once. Answer picks SOAP, CardSecure or REST by method and path. The REST
    /// branch hands the parsed body to Rest, which first looks up any retref the body names,
    /// keeping it only when its merchid matches, and then chooses the operation from the method and
    /// the first path segment.
    /// </summary>
    public class GatewayServer
    {
        private static readonly XNamespace Service = "http://soapv1.ws.cconnect.pps/";
        private static readonly XNamespace Envelope = "http://schemas.xmlsoap.org/soap/envelope/";

        private HttpListener listener = new HttpListener();
        private string user;
        private string login;
        private long lastRetref = 100000000000;
        private long lastProfile = 0;
        private Dictionary<string, JObject> transactions = new Dictionary<string, JObject>();
        private Dictionary<string, List<JObject>> profiles = new Dictionary<string, List<JObject>>();

        public GatewayServer(string prefix, string user, string password)
        {
            listener.Prefixes.Add(prefix);
            this.user = user;
            login = user + ":" + password;
        }

        public static void Main(string[] args)
        {
            new GatewayServer(args[0], args[1], args[2]).Start();
            Console.WriteLine("Gateway stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    try
                    {
                        lock (transactions) Answer(context);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e.Message);
                        context.Response.StatusCode = 400;
                        context.Response.Close();
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body = new StreamReader(request.InputStream).ReadToEnd();
            string path = request.Url.AbsolutePath;
            string reply = "";
            string type = "application/json";
            int status = 200;
            string auth = request.Headers["Authorization"] ?? "";
            if (request.HttpMethod == "POST")
            {
                reply = Soap(body);
                type = "text/xml; charset=utf-8";
                status = reply.Contains("Fault>") ? 500 : 200;
            }
            else if (auth != "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(login)))
                status = 401;
            else if (path == "/cardsecure/cs")
            {
                string action = request.QueryString["action"];
                string data = request.QueryString["data"] ?? "";
                reply = "action=" + action + "&data=" + (data.Length < 12 ? "Data+too+short" : Tokenize(data));
                type = "text/plain";
            }
            else if (path.StartsWith("/cardconnect/rest/"))
            {
                string[] parts = path.Substring("/cardconnect/rest/".Length).Split('/');
                JToken answer = Rest(request.HttpMethod, parts, body == "" ? new JObject() : JObject.Parse(body));
                if (answer == null) status = 404;
                else reply = answer.ToString();
            }
            else status = 404;

            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JToken Rest(string method, string[] parts, JObject request)
        {
            string merchid = (string)request["merchid"] ?? "";
            JObject txn = null;
            if (request["retref"] != null) transactions.TryGetValue((string)request["retref"], out txn);
            if (txn != null && (string)txn["merchid"] != merchid) txn = null;
            string amount = Amount((string)request["amount"], txn);
            decimal tax;
            if (((string)request["taxamnt"] ?? "") != "" && !decimal.TryParse((string)request["taxamnt"], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tax))
                return Reply("C", "34", "Invalid taxamnt", merchid, amount);

            if (method == "PUT" && parts[0] == "auth")
            {
                string token = Tokenize((string)request["account"] ?? StoredAccount((string)request["profile"] ?? ""));
                if (token == "")
                    return Reply("C", "11", "Invalid card", merchid, amount);
                JObject reply = Reply("A", "00", "Approval", merchid, amount);
                reply["retref"] = (++lastRetref).ToString();
                reply["token"] = token;
                reply["account"] = token;
                reply["authcode"] = "PPS" + reply["retref"].ToString().Substring(9);
                reply["currency"] = (string)request["currency"] ?? "USD";
                reply["setlstat"] = "Authorized";
                if ((string)request["capture"] == "Y") Capture(reply);
                if ((string)request["profile"] == "Y")
                {
                    JObject row = SaveProfile(request, token);
                    reply["profileid"] = row["profileid"];
                    reply["acctid"] = row["acctid"];
                }
                transactions[reply["retref"].ToString()] = (JObject)reply.DeepClone();
                return reply;
            }
            if (method == "PUT" && (parts[0] == "capture" || parts[0] == "void" || parts[0] == "refund"))
            {
                if (txn == null || (string)txn["setlstat"] == "Voided")
                    return Reply("C", "29", "Txn not found", merchid, amount);
                JObject reply = Reply("A", "00", "Approval", merchid, amount);
                reply["retref"] = txn["retref"];
                reply["token"] = txn["token"];
                reply["authcode"] = txn["authcode"];
                if (parts[0] == "capture")
                {
                    Capture(txn);
                    txn["amount"] = amount;
                    reply["batchid"] = txn["batchid"];
                }
                else if (parts[0] == "void")
                    txn["setlstat"] = "Voided";
                else
                {
                    reply["retref"] = (++lastRetref).ToString();
                    reply["setlstat"] = "Refunded";
                    transactions[reply["retref"].ToString()] = (JObject)reply.DeepClone();
                }
                reply["setlstat"] = reply["setlstat"] ?? txn["setlstat"];
                return reply;
            }
            if (method == "GET" && parts[0] == "inquire" && parts.Length == 3)
            {
                if (!transactions.TryGetValue(parts[1], out txn) || (string)txn["merchid"] != parts[2])
                    return Reply("C", "29", "Txn not found", parts[2], "");
                return txn;
            }
            if (method == "PUT" && parts[0] == "profile")
            {
                string account = Tokenize((string)request["account"] ?? "");
                if (account == "")
                    return Reply("C", "11", "Invalid card", merchid, "");
                JObject reply = SaveProfile(request, account);
                reply.Merge(Reply("A", "00", "Profile Saved", merchid, ""));
                reply.Remove("amount");
                return reply;
            }
            if (parts[0] == "profile" && parts.Length == 4 && (method == "GET" || method == "DELETE"))
            {
                List<JObject> accounts;
                profiles.TryGetValue(parts[1], out accounts);
                List<JObject> rows = accounts == null ? new List<JObject>()
                    : accounts.Where(row => parts[2] == "" || (string)row["acctid"] == parts[2]).ToList();
                if (rows.Count == 0)
                {
                    JObject missing = Reply("C", "96", "Profile not found", parts[3], "");
                    return method == "GET" ? (JToken)new JArray(missing) : missing;
                }
                if (method == "GET")
                    return new JArray(rows.Select(row => row.DeepClone()));
                accounts.RemoveAll(rows.Contains);
                if (accounts.Count == 0) profiles.Remove(parts[1]);
                JObject deleted = Reply("A", "00", "Profile Deleted", parts[3], "");
                deleted["profileid"] = parts[1];
                deleted["acctid"] = parts[2];
                return deleted;
            }
            return null;
        }

        /// <summary>
        /// Adds the account to the profile the request names when profileupdate is Y and the
        /// profile is known, else starts a new profile with acctid 1.
        /// </summary>
        private JObject SaveProfile(JObject request, string token)
        {
            string profileid = ((string)request["profile"] ?? "").Split('/')[0];
            if ((string)request["profileupdate"] != "Y" || !profiles.ContainsKey(profileid))
            {
                profileid = "1" + (++lastProfile).ToString("D19");
                profiles[profileid] = new List<JObject>();
            }
            List<JObject> accounts = profiles[profileid];
            JObject row = new JObject();
            row["profileid"] = profileid;
            row["acctid"] = (accounts.Select(a => int.Parse((string)a["acctid"])).DefaultIfEmpty(0).Max() + 1).ToString();
            row["token"] = token;
            row["account"] = token;
            foreach (string key in new[] { "expiry", "name", "address", "city", "region", "country", "postal", "phone", "email", "license", "defaultacct", "merchid" })
                row[key] = (string)request[key] ?? "";
            row["respstat"] = "A";
            row["respcode"] = "00";
            row["resptext"] = "Profile found";
            accounts.Add(row);
            return (JObject)row.DeepClone();
        }

        /// <summary>
        /// The token of the stored account that "profileid/acctid" names, or "" when none is held.
        /// </summary>
        private string StoredAccount(string profile)
        {
            string[] parts = profile.Split('/');
            List<JObject> accounts;
            if (parts.Length != 2 || !profiles.TryGetValue(parts[0], out accounts)) return "";
            JObject row = accounts.FirstOrDefault(a => (string)a["acctid"] == parts[1]);
            return row == null ? "" : (string)row["token"];
        }

        private void Capture(JObject txn)
        {
            txn["batchid"] = DateTime.Today.ToString("yyMMdd") + "01";
            txn["setlstat"] = "Queued for Capture";
        }

        private static JObject Reply(string respstat, string respcode, string resptext, string merchid, string amount)
        {
            JObject reply = new JObject();
            reply["respstat"] = respstat;
            reply["respcode"] = respcode;
            reply["resptext"] = resptext;
            reply["respproc"] = "PPS";
            reply["merchid"] = merchid;
            reply["amount"] = amount;
            return reply;
        }

        /// <summary>
        /// The request's amount in dollars with two decimals; blank or zero takes the stored one.
        /// </summary>
        private static string Amount(string text, JObject txn)
        {
            decimal amount;
            decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out amount);
            if (amount == 0 && txn != null) return (string)txn["amount"];
            return amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A card number of 12 to 19 digits becomes a token of the same length that starts with 9
        /// and keeps the last four digits; a token is kept; anything else gives "".
        /// </summary>
        private static string Tokenize(string number)
        {
            if (number.Length < 12 || number.Length > 19 || !number.All(char.IsDigit)) return "";
            if (number[0] == '9') return number;
            StringBuilder token = new StringBuilder("9");
            for (int i = 1; i < number.Length - 4; i++)
                token.Append((char)('0' + (number[i] - '0' + 3 * i + 7) % 10));
            return token + number.Substring(number.Length - 4);
        }

        /// <summary>
        /// Answers echo from its UserPass when that is the login; any other call is a fault.
        /// </summary>
        private string Soap(string body)
        {
            XElement call = null;
            try
            {
                call = XDocument.Parse(body).Descendants(Envelope + "Body").Elements().FirstOrDefault();
            }
            catch (System.Xml.XmlException)
            {
            }
            XElement answer;
            if (call == null || call.Name != Service + "echo")
                answer = Fault("Operation not served: " + (call == null ? "none" : call.Name.LocalName));
            else if ((string)call.Element("UserPass") != login)
                answer = Fault("Invalid UserPass");
            else
                answer = new XElement(Service + "echoResponse", new XElement("return", "Hello " + user));
            return new XElement(Envelope + "Envelope", new XAttribute(XNamespace.Xmlns + "S", Envelope), new XElement(Envelope + "Body", answer)).ToString(SaveOptions.DisableFormatting);
        }

        private static XElement Fault(string text)
        {
            return new XElement(Envelope + "Fault", new XElement("faultcode", "S:Server"), new XElement("faultstring", text));
        }
    }
}
