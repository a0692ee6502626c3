/*
 * Runs one payment-gateway operation with no visible window, then exits. The form's timer fires
 * once, and its handler does the work. It splits the first command-line argument on '|' into para
 * and reads the operation name from it. It then gets a card token where needed: from the pad
 * through Functions.CardSwipe, from para[6], or through a CardSecure exchange. It calls the
 * matching CardConnect method, which returns ResponseField key/value pairs. Those values are
 * copied into local strings by key, a new table named from para[0] and para[1] is created over OLE
 * DB, one row is inserted, and Application.Exit is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Card_Connect
{
    using ResponseField = Functions.ResponseField;
    public partial class Form1 : Form
    {
        /// <summary>
        /// Environment.GetCommandLineArgs puts the executable path at index 0, so vargs[1] is the
        /// first real argument: the whole '|'-separated parameter string. The caller has to quote
        /// it if it contains spaces, or it arrives split across several elements.
        /// </summary>
        public string[] vargs = Environment.GetCommandLineArgs();
        /// <summary>
        /// The results table path is para[0] and para[1] joined; for example "C:\out\" and "resp01"
        /// give "C:\out\resp01". It is pasted unquoted into every CREATE TABLE and INSERT.
        /// </summary>
        public string tempfilename;
        /// <summary>
        /// Compared case-sensitively with fixed names: auth, capture, capturetransaction, void,
        /// refund, inquiry, profile, profile2, getprofile and deleteprofile. Any other value
        /// reaches no gateway call.
        /// </summary>
        public string operation;
        public string process;
        /// <summary>
        /// Fields are read by position. Fields 0 and 1 form the table path, 2 is the operation, and
        /// 3 and 4 go to the CardSecure call. Field 6 is an account or token, 7 an expiry, and 15
        /// is checked together with 6 before swiping. Fields 17 and 18 are the CardSecure and
        /// manual-entry flags, 20 is an account id and 21 is the optional amount. The whole array
        /// is also handed to every CardConnect call.
        /// </summary>
        public string[] para;
        /// <summary>
        /// Rebuilt before each CardSecure request and read only by the getToken call that follows
        /// it.
        /// </summary>
        private string secUrl = "";
        /// <summary>
        /// Holds the gateway response as key/value pairs. It stays null when the operation matches
        /// no branch, and the FirstOrDefault lookups further down then throw because their source
        /// is null.
        /// </summary>
        List<ResponseField> authresult;

        public Form1()
        {
            // Set before InitializeComponent so the form opens minimized and off the taskbar. The
            // designer enables the timer and sets TopMost, so the tick handler starts as soon as
            // the message loop runs.
            WindowState = FormWindowState.Minimized;
            ShowInTaskbar = false;
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole job in fixed order: parse the arguments, get a token, call the gateway,
        /// map the response, write the table, exit. Each step relies on the fields the earlier
        /// steps set.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the work runs only once. MessageBox and other message pumping
            // inside this handler would otherwise let later ticks start a second transaction.
            timer1.Enabled = false;
            // Allows TLS 1.0, 1.1 and 1.2 for connections managed by ServicePointManager. It only
            // affects connections opened after it is set.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Get the Parameters
            try
            {
                // A missing argument, or fewer than three '|' fields, throws here and lands in the
                // catch below.
                para = vargs[1].Split('|');
                tempfilename = para[0].ToString() + para[1].ToString() + ".dbf";
                // The Substring removes the ".dbf" just appended, so the net result is
                // para[0]+para[1] trimmed at both ends. Spaces at the end of para[0] or the start
                // of para[1] stay inside the path.
                tempfilename = tempfilename.Substring(0,tempfilename.Length-4).Trim();
                operation = para[2].ToString();
            }
            catch
            {
                // Application.Exit only asks the message loop to stop, so the return is what keeps
                // the rest of the handler from running with an unset para.
                MessageBox.Show("No Parameters Provided");
                Application.Exit();
                return;
            }

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            string acctToken = "";
            decimal intAmount;
            intAmount = 0;
            // Stays 0 when there are 21 or fewer fields. CardSwipe then uses its zero-amount
            // insert/swipe prompt.
            int convertCentsAmount = 0;
            // The amount is optional and blank means zero. It is converted to cents with a dot as
            // the decimal point whatever the culture, so "12.34" becomes 1234. Convert.ToInt32 on
            // a decimal rounds half to even, so 12.345 becomes 1234.
            if (para.Count() > 21)
            {
                // Only an empty field is treated as zero. Text such as "abc" throws a
                // FormatException that nothing here catches.
                if (para[21] == "" )  para[21] = "0";
                intAmount = Convert.ToDecimal(para[21], System.Globalization.CultureInfo.InvariantCulture) * 100;
                convertCentsAmount = Convert.ToInt32(intAmount);
            }
            // Read outside the try, so a string with fewer than 19 fields throws
            // IndexOutOfRangeException here, and a non-numeric flag throws FormatException.
            int manualEntry = Convert.ToInt32(para[18]);
            // A value of 1 sends the account through CardSecure before the gateway call. A value
            // of 0 makes auth, capture and profile read the card from the pad instead.
            int useCardSecure = Convert.ToInt32(para[17]);

            // Get the Card Profile
            if (operation == "profile")
            {
                // With CardSecure on, para[6] is the data sent to CardSecure. Otherwise the empty
                // token makes the swipe loop below read a card.
                if(useCardSecure == 1) acctToken = para[6];
                else acctToken = "";
            }

            // Get the Token from CardPAN, for the operations that send it
            if(useCardSecure == 0 && (operation == "auth" || operation == "capture" || operation == "profile"))
            {
                // CardSwipe returns "No Terminal Connected" or "failure" when it cannot read a
                // card. Those strings are non-empty, so they end the loop and are passed on as the
                // token. Only an empty result repeats the prompt. A manualEntry other than 0 or 1,
                // with para[6] or para[15] filled, reaches the break and leaves the token empty.
                while(acctToken == "")
                {
                    // Keyed entry comes back prefixed "action=CR&data=" and swiped entry
                    // "action=CZ&data=". The prefix is stripped so only the token remains. The
                    // branches are tested in the order written, so manualEntry == 1 always wins;
                    // with a zero amount the pad asks for a swipe there too.
                    if (manualEntry == 1)
                    {
                        acctToken = Functions.CardSwipe(manualEntry, convertCentsAmount);
                        acctToken = acctToken.Replace("action=CR&data=", "").Replace("action=CZ&data=", "");
                    }  
                    else if (para[6] == "" && para[15] == "")  
                    {
                        acctToken = Functions.CardSwipe(manualEntry, convertCentsAmount);
                        acctToken = acctToken.Replace("action=CZ&data=", "");
                    }
                    else if (manualEntry == 0)
                    {
                        acctToken = Functions.CardSwipe(manualEntry, convertCentsAmount);
                        acctToken = acctToken.Replace("action=CZ&data=", "");
                    }
                    else if (para[6] == "" && para[15] == "")
                    {
                        acctToken = Functions.CardSwipe(manualEntry, convertCentsAmount);
                        acctToken = acctToken.Replace("action=CZ&data=", "");
                    }
                    else
                    {
                        break;
                    }
                        
                }
            }
            else if (operation != "profile2") acctToken = para[6].ToString().Trim();


            // Do the Authorization Transaction
            if (operation == "auth")
            {
                // The raw value is sent as the data query parameter without URL encoding, and
                // para[3] and para[4] go along to getToken. The first 15 characters of the reply
                // are dropped to leave the token, so a reply shorter than 15 characters throws
                // ArgumentOutOfRangeException.
                if (useCardSecure == 1)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    secUrl = Properties.Settings.Default.CardSecureUrl + "?action=CE&data=" + acctToken;
                    var cardsecRes = CardSecure.CardSecure.getToken(secUrl,para[3],para[4]);
                    var secureToken = cardsecRes.Substring(15, cardsecRes.Length - 15);
                    // Every gateway call receives the whole para array, and the CardConnect
                    // methods read their own fields from it by position.
                    authresult = CardConnect.authTransaction(para, secureToken);
                }
                else  authresult = CardConnect.authTransaction(para, acctToken);
            }

            // Do the CaptureTransactio
            if (operation == "capturetransaction")
            {
                // Unlike capture below, this takes no token and works from para alone through
                // captureTransaction.
                authresult = CardConnect.captureTransaction(para);
            }

            // Do the Capture Transaction
            if (operation == "capture")
            {
                // Does the same CardSecure exchange as auth, then passes the resulting token to
                // captureTransaction2.
                if (useCardSecure == 1)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    secUrl = Properties.Settings.Default.CardSecureUrl + "?action=CE&data=" + acctToken;
                    var cardsecRes = CardSecure.CardSecure.getToken(secUrl, para[3], para[4]);
                    var secureToken = cardsecRes.Substring(15, cardsecRes.Length - 15);
                    authresult = CardConnect.captureTransaction2(para, secureToken);
                }
                else  authresult = CardConnect.captureTransaction2(para, acctToken);
            }

            // Do the Void Transaction
            if (operation == "void")
            {
                // Void, refund, inquiry, getprofile and deleteprofile pass no token. For them
                // acctToken is set from para[6] but is not used.
                authresult = CardConnect.voidTransaction(para);
            }

            // Do the Refund Transaction
            if (operation == "refund")
            {
                authresult = CardConnect.refundTransaction(para);
            }

            // Do the Inquiry Transaction
            if (operation == "inquiry")
            {
                authresult = CardConnect.inquireTransaction(para);
            }

            // Do the Profile Transaction
            if (operation == "profile")
            {
                // When profile reaches this point, acctToken holds either para[6] (with
                // CardSecure) or the result of the swipe loop.
                if (useCardSecure == 1)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    secUrl = Properties.Settings.Default.CardSecureUrl + "?action=CE&data=" + acctToken;
                    var cardsecRes = CardSecure.CardSecure.getToken(secUrl, para[3], para[4]);
                    var secureToken = cardsecRes.Substring(15, cardsecRes.Length - 15);
                    authresult = CardConnect.profileCreate(para, secureToken);
                }
                else authresult = CardConnect.profileCreate(para,acctToken);
            }

            // Get the Profile Transaction
            if (operation == "getprofile")
            {
                authresult = CardConnect.profileGet(para);
            }

            // Delete the Profile Transaction
            if (operation == "deleteprofile")
            {
                authresult = CardConnect.deleteProfile(para);
            }

            // Skips both the swipe loop and the trimmed para[6] assignment, and sends para[6]
            // untrimmed as the token.
            if (operation == "profile2")
            {
                authresult = CardConnect.profileCreate(para,para[6].ToString());
            }

            // Write the results into table
            string strcon = "Provider=VFPOLEDB.1;Data Source=" + para[0].ToString().Trim();
            // The Data Source is para[0] trimmed, the same prefix tempfilename starts with. A
            // failed Open throws, and nothing in this method catches it.
            OleDbConnection objconnection = new OleDbConnection(strcon);
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = objconnection;
            cmd.Connection.Open();
            // Every field starts empty, so a key missing from the response is written as an empty
            // string rather than null.
            string respstat = "";
            string retref = "";
            string token = "";
            string amount = "";
            string account = "";
            string respcode = "";
            string resptext = "";
            string respproc = "";
            string avsresp = "";
            string cvvresp = "";
            string authcode = "";
            string commcard = "";
            string batchid = "";
            string capture = "";
            string setlstat = "";
            string acctid = "";
            string defaultact = "";
            string profileid = "";
            string name = "";
            string region = "";
            string phone = "";
            string postal = "";
            string ssnl4 = "";
            string expiry = "";
            string city = "";
            string country = "";
            string address = "";
            string license = "";
            string merchid = "";
            string currency = "";
            string email = "";
            string operationtype = "";

            // Each lookup takes the first entry whose Key matches exactly, with case counting.
            // Later entries with the same key are ignored, and a missing key leaves the empty
            // string.
            ResponseField objvar = authresult.FirstOrDefault(o => o.Key == "respstat");
            if (objvar != null) respstat = objvar.Value;
            else respstat = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "retref");
            if (objvar != null) retref = objvar.Value;
            else retref = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "token");
            if (objvar != null) token = objvar.Value;
            else token = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "amount");
            if (objvar != null) amount = objvar.Value;
            else amount = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "token");
            if (objvar != null) account = objvar.Value;
            else account = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "merchid");
            if (objvar != null) merchid = objvar.Value;
            else merchid = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "respcode");
            if (objvar != null) respcode = objvar.Value;
            else respcode = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "resptext");
            if (objvar != null) resptext = objvar.Value;
            else resptext = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "respproc");
            if (objvar != null) respproc = objvar.Value;
            else respproc = "";
            
            objvar = authresult.FirstOrDefault(o => o.Key == "avsresp");
            if (objvar != null) avsresp = objvar.Value;
            else avsresp = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "cvvresp");
            if (objvar != null) cvvresp = objvar.Value;
            else cvvresp = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "authcode");
            if (objvar != null) authcode = objvar.Value;
            else authcode = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "commcard");
            if (objvar != null) commcard = objvar.Value;
            else commcard = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "batchid");
            if (objvar != null) batchid = objvar.Value;
            else batchid = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "capture");
            if (objvar != null) capture = objvar.Value;
            else capture = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "setlstat");
            if (objvar != null) setlstat = objvar.Value;
            else setlstat = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "acctid");
            if (objvar != null) acctid = objvar.Value;
            else acctid = "";
            // Reads the defaultacct key into defaultact, which feeds the defaultact columns below.
            objvar = authresult.FirstOrDefault(o => o.Key == "defaultacct");
            if (objvar != null) defaultact = objvar.Value;
            else defaultact = "";
            

            objvar = authresult.FirstOrDefault(o => o.Key == "profileid");
            if (objvar != null) profileid = objvar.Value;
            else profileid = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "name");
            if (objvar != null) name = objvar.Value;
            else name = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "region");
            if (objvar != null) region = objvar.Value;
            else region = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "phone");
            if (objvar != null) phone = objvar.Value;
            else phone = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "postal");
            if (objvar != null) postal = objvar.Value;
            else postal = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "ssnl4");
            if (objvar != null) ssnl4 = objvar.Value;
            else ssnl4 = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "expiry");
            if (objvar != null) expiry = objvar.Value;
            else expiry = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "city");
            if (objvar != null) city = objvar.Value;
            else city = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "country");
            if (objvar != null) country = objvar.Value;
            else country = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "token");
            if (objvar != null) token = objvar.Value;
            else token = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "address");
            if (objvar != null) address = objvar.Value;
            else address = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "license");
            if (objvar != null) license = objvar.Value;
            else license = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "acctid");
            if (objvar != null) acctid = objvar.Value;
            else acctid = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "currency");
            if (objvar != null) email = objvar.Value;
            else currency = "";
            objvar = authresult.FirstOrDefault(o => o.Key == "email");
            if (objvar != null) email = objvar.Value;
            else currency = "";
            // Copied so the operation name, such as "profile", can be written into the accttype
            // column of the profile tables.
            operationtype = operation;

            // There is no try here, unlike the profile blocks. If the table already exists, CREATE
            // TABLE throws and nothing in this method catches it.
            if (operation == "inquiry")
            {
                cmd.CommandText = "CREATE TABLE " + tempfilename + " (merchid C (20), account C (30), amount C (12),currency C (3), retref C (15), respcode C (4), respproc C (4), respstat C (1), resptext C (60), setlstat C (40)) ";
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                // OleDb binds ? placeholders by position, so these names are ignored. The
                // AddWithValue order must match the column list of the INSERT set just after. That
                // INSERT only runs at the end of the method.
                cmd.Parameters.AddWithValue("@merchid", merchid);
                cmd.Parameters.AddWithValue("@account", account);
                cmd.Parameters.AddWithValue("@amount", amount);
                cmd.Parameters.AddWithValue("@currency", email);
                cmd.Parameters.AddWithValue("@retref", retref);
                cmd.Parameters.AddWithValue("@respcode", respcode);
                cmd.Parameters.AddWithValue("@respproc", respproc);
                cmd.Parameters.AddWithValue("@respstat", respstat);
                cmd.Parameters.AddWithValue("@resptext", resptext);
                cmd.Parameters.AddWithValue("@setlstat", setlstat);
                cmd.CommandText =
                    "INSERT INTO " + tempfilename +
                    " ([merchid],[account],[amount],[currency],[retref],[respcode],[respproc],[respstat],[resptext],[setlstat]) VALUES(?,?,?,?,?,?,?,?,?,?) ";
            }

            if (operation == "profile")
            {
                // If table creation fails, the exception is shown and the helper exits, as in
                // getprofile and deleteprofile below.
                try
                {
                    // The table is created at once. Only the INSERT text and its parameters are
                    // left for the final ExecuteNonQuery.
                    cmd.CommandText = "CREATE TABLE " + tempfilename + " (profileid C (20), name C (40), defaultact C (1), respcode C (3), resptext C (40), respstat C (1), acctid C (6), address C (30), city C (20), postal C (10), phone C (20), ssnl4 C (4), acctnum C (20), accttype C (20), account C (20), expiry C (5), respproc C (4)) ";
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.AddWithValue("@profileid", profileid);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@defaultact", defaultact);
                    cmd.Parameters.AddWithValue("@respcode", respcode);
                    cmd.Parameters.AddWithValue("@resptext", resptext);
                    cmd.Parameters.AddWithValue("@respstat", respstat);
                    cmd.Parameters.AddWithValue("@acctid", acctid);
                    cmd.Parameters.AddWithValue("@address", address);
                    cmd.Parameters.AddWithValue("@city", city);
                    cmd.Parameters.AddWithValue("@postal", postal);
                    cmd.Parameters.AddWithValue("@phone", phone);
                    cmd.Parameters.AddWithValue("@ssnl4", ssnl4);
                    // acctnum is filled from the license key, and accttype from operationtype, so
                    // it holds the operation name.
                    cmd.Parameters.AddWithValue("@acctnum", license);
                    cmd.Parameters.AddWithValue("@accttype", operationtype);
                    cmd.Parameters.AddWithValue("@account", account);
                    cmd.Parameters.AddWithValue("@expiry", expiry);
                    cmd.Parameters.AddWithValue("@respproc", respproc);
                    cmd.CommandText =
                        "INSERT INTO " + tempfilename +
                        " ([profileid],[name],[defaultact],[respcode],[resptext],[respstat],[acctid],[address],[city],[postal],[phone],[ssnl4],[acctnum],[accttype],[account],[expiry],[respproc]) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show((ex.InnerException ?? ex).ToString());
                    Application.Exit();
                    return;
                }
            }

            if (operation == "getprofile")
            {
                try
                {
                    cmd.CommandText = "CREATE TABLE " + tempfilename + " (resptext C (32), respcode C (3), token C (19), profileid C (25), name C (40), region C (20), phone C (15), postal C (9), ssnl4 C (4), expiry C (4), city C (30), country C (2), address C (30), acctnum C (15), acctid C (20), account C (20), accttype C (6)) ";
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                    // Only the order counts, so these must follow the INSERT column list set
                    // afterwards.
                    cmd.Parameters.AddWithValue("@resptext", resptext);
                    cmd.Parameters.AddWithValue("@respcode", respcode);
                    cmd.Parameters.AddWithValue("@token", token);
                    cmd.Parameters.AddWithValue("@profileid", profileid);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@region", region);
                    cmd.Parameters.AddWithValue("@phone", phone);
                    cmd.Parameters.AddWithValue("@postal", postal);
                    cmd.Parameters.AddWithValue("@ssnl4", ssnl4);
                    cmd.Parameters.AddWithValue("@expiry", expiry);
                    cmd.Parameters.AddWithValue("@city", city);
                    cmd.Parameters.AddWithValue("@country", country);
                    cmd.Parameters.AddWithValue("@address", address);
                    cmd.Parameters.AddWithValue("@acctnum", license);
                    cmd.Parameters.AddWithValue("@acctid", acctid);
                    cmd.Parameters.AddWithValue("@acctype", operationtype);
                    cmd.Parameters.AddWithValue("@account", account);
                    cmd.CommandText =
                        "INSERT INTO " + tempfilename +
                        " ([resptext],[respcode],[token],[profileid],[name],[region],[phone],[postal],[ssnl4],[expiry],[city],[country],[address],[acctnum],[acctid],[accttype],[account]) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show((ex.InnerException ?? ex).ToString());
                    Application.Exit();
                    return;
                }
            }

            if (operation == "deleteprofile")
            {
                try
                {
                    // For a delete, only the result text and code are kept.
                    cmd.CommandText = "CREATE TABLE " + tempfilename + " (resptext C (32), respcode C (6)) ";
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.AddWithValue("@resptext", resptext);
                    cmd.Parameters.AddWithValue("@respcode", respcode);
                    cmd.CommandText =
                        "INSERT INTO " + tempfilename +
                        " ([resptext],[respcode]) VALUES(?,?) ";
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show((ex.InnerException ?? ex).ToString());
                    Application.Exit();
                    return;
                }
            }

            // For the general tables respcode goes through Convert.ToInt32, so an empty or
            // non-numeric code throws here. A non-zero code writes this shorter row, and zero
            // writes the full row in the next block. Profile, getprofile, deleteprofile and inquiry
            // results are excluded from both, since they have their own tables.
            if (operation != "profile" && operation != "getprofile" && operation != "deleteprofile" && operation != "inquiry" && Convert.ToInt32(respcode) != 0)
            {
                // This is the row for a non-zero code. The acctid column takes para[20] from the
                // request, not the response.
                cmd.CommandText = "CREATE TABLE " + tempfilename + " (retref C (20), respproc C (4), resptext C (32), respcode C (3), amount C (12), merchid C (20), account C (20), respstat C (1), setlstat C (40), profileid C (25), acctid C (20)) ";
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                cmd.Parameters.AddWithValue("@retref", retref);
                cmd.Parameters.AddWithValue("@respproc", respproc);
                cmd.Parameters.AddWithValue("@resptext", resptext);
                cmd.Parameters.AddWithValue("@respcode", respcode);
                cmd.Parameters.AddWithValue("@amount", amount);
                cmd.Parameters.AddWithValue("@merchid", merchid);
                cmd.Parameters.AddWithValue("@account", account);
                cmd.Parameters.AddWithValue("@respstat", respstat);
                cmd.Parameters.AddWithValue("@setlstat", setlstat);
                cmd.Parameters.AddWithValue("@profileid", profileid);
                cmd.Parameters.AddWithValue("@acctid", para[20].ToString());
                cmd.CommandText =
                    "INSERT INTO " + tempfilename +
                    " ([retref],[respproc],[resptext],[respcode],[amount],[merchid],[account],[respstat],[setlstat],[profileid],[acctid]) VALUES(?,?,?,?,?,?,?,?,?,?,?) ";
            }

            // respcode "00" converts to 0 and selects this full row; "05" would have taken the
            // shorter table above. Both blocks use the same conversion, so exactly one of them
            // runs for these operations.
            if( operation != "profile" && operation != "getprofile" && operation != "deleteprofile" && operation != "inquiry" && Convert.ToInt32(respcode) == 0)
            {
                cmd.CommandText = "CREATE TABLE " + tempfilename + " (batchid C (12),retref C (20), commcard C (2), avsresp C (1), respproc C (4), amount C (12), resptext C (32), authcode C (6), respcode C (3), token C (19), merchid C (20), expiry C (8), cvvresp C (1), account C (19), capture C (1), respstat C (1), defaultact C (1),profileid C (25), setlstat C (40), acctid C (20)) ";
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                cmd.Parameters.AddWithValue("@batchid", batchid);
                // Every "R" in the reference is removed, not just a leading one: "R12345" becomes
                // "12345" and "1R2" becomes "12".
                cmd.Parameters.AddWithValue("@retref", retref.Replace("R", "").Trim());
                cmd.Parameters.AddWithValue("@commcard", commcard);
                cmd.Parameters.AddWithValue("@avsresp", avsresp);
                cmd.Parameters.AddWithValue("@respproc", respproc);
                cmd.Parameters.AddWithValue("@amount", amount);
                cmd.Parameters.AddWithValue("@resptext", resptext);
                cmd.Parameters.AddWithValue("@authcode", authcode);
                cmd.Parameters.AddWithValue("@respcode", respcode);
                cmd.Parameters.AddWithValue("@token", token);
                cmd.Parameters.AddWithValue("@merchid", merchid);
                cmd.Parameters.AddWithValue("@cvvresp", cvvresp);
                // account and acctid both come from para[20], and expiry from para[7], so these
                // three columns echo the request rather than the response.
                cmd.Parameters.AddWithValue("@account", para[20].ToString());
                cmd.Parameters.AddWithValue("@respstat", respstat);
                cmd.Parameters.AddWithValue("@defaultact", defaultact);
                cmd.Parameters.AddWithValue("@profileid", profileid);
                cmd.Parameters.AddWithValue("@acctid", para[20].ToString());
                cmd.Parameters.AddWithValue("@capture", capture);
                cmd.Parameters.AddWithValue("@setlstat", setlstat);
                cmd.Parameters.AddWithValue("@expiry", para[7].ToString());
                cmd.CommandText =
                    "INSERT INTO " + tempfilename +
                    " ([batchid], [retref],[commcard],[avsresp],[respproc],[amount],[resptext],[authcode],[respcode],[token],[merchid],[cvvresp],[account],[respstat],[defaultact],[profileid],[acctid],[capture],[setlstat],[expiry]) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";
            }
         

            // Runs the single INSERT prepared by whichever block matched; that block has already
            // created the table. The parameters are cleared before the command is disposed.
            cmd.CommandType = CommandType.Text;
            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            cmd.Dispose();
            objconnection.Close();
            objconnection.Dispose();

            // Ends the message loop started in Program.Main, so the hidden form closes once the
            // row is written.
            Application.Exit();
        }
    }
}
