/*
 * Runs Card_Connect.exe under mono as a child process for each test, with a pipe-separated
 * parameter string built from fixed defaults plus indexed overrides. Pos's static constructor
 * starts one GatewayServer at the authority of the configured CardSecureUrl, and writes cs.ini
 * into a fresh temporary folder. Every run names its own table from a shared counter, so runs
 * never reuse a .dbf. After the process ends, RunIn reads the single row back through the dBase
 * header layout: row count at byte 4, header length at 8, then 32-byte descriptors up to 0x0D.
 * JobTests and CheckedMistakes call Auth or Profile first when a test needs an existing retref or
 * profile id.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Text;
using Card_Connect.CardConnectWebService;
using Gateway;
using Xunit;

namespace Card_Connect.Tests
{
    /// <summary>
    /// Starts Card_Connect.exe with a parameter string, as the point-of-sale program does, against
    /// the gateway stand-in at the address this project's App.config gives the program's settings,
    /// with the card number on standard input for the pad, and reads back the row of its .dbf.
    /// </summary>
    static class Pos
    {
        public const string User = "testing";
        public const string Password = "testing123";
        public const string Visa = "4111111111111111";
        /// <summary>
        /// A GUID makes the folder unique per test run. It holds cs.ini and the nopad subfolder,
        /// and every table is written here because field 0 of the parameter string is this folder
        /// plus "/".
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "card_connect_" + Guid.NewGuid().ToString("N"));
        public static readonly string Gateway;
        /// <summary>
        /// Incremented with Interlocked, so tests running in parallel still get distinct table
        /// names t1, t2, and so on.
        /// </summary>
        private static int tables;

        static Pos()
        {
            // Reads the program's own settings section from this test project's configuration.
            // GetLeftPart(Authority) keeps only scheme, host and port, and a trailing slash is
            // added, so the server answers every path under that address.
            ClientSettingsSection settings = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/Card_Connect.Properties.Settings");
            Uri cardSecure = new Uri(settings.Settings.Get("CardSecureUrl").Value.ValueXml.InnerText);
            Gateway = cardSecure.GetLeftPart(UriPartial.Authority) + "/";
            // Started once, before the first Run can happen, with the same User and Password the
            // parameter string and cs.ini carry.
            new GatewayServer(Gateway, User, Password).Start();
            // nopad gets no cs.ini. NoPadConfiguredIsDeclined runs the program there.
            Directory.CreateDirectory(Path.Combine(Folder, "nopad"));
            File.WriteAllText(Path.Combine(Folder, "cs.ini"), "cardsecureurl=" + cardSecure + "\nusername=" + User + "\npassword=" + Password + "\n");
        }

        /// <summary>
        /// Each change is "field=value" on the parameter string of an approved swiped auth. The
        /// program starts in the folder that holds cs.ini, or in one without it. With no pad input
        /// (null) the pad stays waiting for a card.
        /// </summary>
        public static Dictionary<string, string> Run(string padInput, params string[] changes)
        {
            return RunIn(Folder, padInput, changes);
        }

        public static Dictionary<string, string> RunIn(string folder, string padInput, params string[] changes)
        {
            // 27 defaults. Index 0 is the table folder, 1 the table name, 2 the job ("auth" unless
            // changed), and 3 and 4 the credentials. The tests use 6 for a card number, 15 for a
            // profile, 21 for the amount and 26 for a retref.
            string[] field = { Folder + "/", "t" + System.Threading.Interlocked.Increment(ref tables), "auth", User, Password, "496160873888", "", "1225", "JOHN DOE", "1 MAIN ST",
                "KING OF PRUSSIA", "PA", "US", "19406", "6105551212", "", "jd@example.com", "0", "0", "Y", "1001", "12.34", "PO1", "0.00", "USD", "Y", "" };
            // A change splits at its first '='. "21=" sets an empty value, "2=void" replaces the
            // job. A change without '=' makes Substring(0, -1) throw, and an index outside 0 to 26
            // throws IndexOutOfRangeException.
            foreach (string change in changes)
                field[int.Parse(change.Substring(0, change.IndexOf('=')))] = change.Substring(change.IndexOf('=') + 1);
            // Two quoted arguments: the program from the test output folder, and the fields joined
            // with '|'.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Card_Connect.exe") + "\" \"" + string.Join("|", field) + "\"");
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            // Makes Mono ignore case in file paths and accept backslashes.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(start))
            {
                // Null leaves standard input open, so the pad keeps waiting until the timeout. An
                // empty string closes it at once, so the pad reads end of input.
                if (padInput != null)
                {
                    program.StandardInput.Write(padInput);
                    program.StandardInput.Close();
                }
                // After 60 seconds the program is killed. The table must still exist by then, or
                // ReadAllBytes below throws.
                if (!program.WaitForExit(60000)) program.Kill();
            }

            // Uses field 0 and field 1 after the changes, so changing either also moves where the
            // row is read from. Exactly one row must be present.
            byte[] table = File.ReadAllBytes(field[0] + field[1] + ".dbf");
            Assert.Equal(1, BitConverter.ToInt32(table, 4));
            Dictionary<string, string> row = new Dictionary<string, string>();
            // Data starts at the header length plus 1, which skips the row's deletion flag byte.
            // Each field's width comes from byte 16 of its descriptor. With two fields the header
            // is 32 + 64 + 1 = 97 bytes, so the first value starts at 98. Names are lowercased and
            // values have trailing spaces trimmed.
            for (int at = 32, offset = BitConverter.ToUInt16(table, 8) + 1; table[at] != 0x0D; offset += table[at + 16], at += 32)
                row[Encoding.ASCII.GetString(table, at, 11).TrimEnd('\0').ToLowerInvariant()] = Encoding.ASCII.GetString(table, offset, table[at + 16]).TrimEnd();
            return row;
        }

        /// <summary>
        /// An approved auth with the card in field 6, field 17 set and empty pad input. Returns its
        /// retref for void, refund, capture and inquiry tests.
        /// </summary>
        public static string Auth()
        {
            return Run("", "17=1", "6=" + Visa)["retref"];
        }

        /// <summary>
        /// Stores the swiped Visa as a profile and returns the new 20-digit profile id.
        /// </summary>
        public static string Profile()
        {
            return Run(Visa, "2=profile", "15=Y")["profileid"];
        }
    }

    public class JobTests
    {
        [Fact]
        public void AuthFromSwipedCardWritesTheApprovedRow()
        {
            // A token begins with 9 and ends in the card's last four digits.
            Dictionary<string, string> row = Pos.Run(Pos.Visa);
            Assert.Equal("00", row["respcode"]);
            Assert.Equal("Approval", row["resptext"]);
            Assert.Matches("^9[0-9]{11}1111$", row["token"]);
            Assert.Matches("^[0-9]{12}$", row["retref"]);
            Assert.Equal("12.34", row["amount"]);
            Assert.Equal("1001", row["account"]);
            Assert.Equal("1225", row["expiry"]);
            Assert.Matches("^[0-9]{20}$", row["profileid"]);
        }

        [Fact]
        public void AuthFromKeyedCardDropsTheCardSecurePrefix()
        {
            // Field 18 set with the swiped card still gives an approved, tokenised auth.
            Dictionary<string, string> row = Pos.Run(Pos.Visa, "18=1");
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^9[0-9]{11}1111$", row["token"]);
            // With no amount the pad asks for a swipe.
            row = Pos.Run(Pos.Visa, "18=1", "21=");
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^9[0-9]{11}1111$", row["token"]);
        }

        [Fact]
        public void AuthThroughCardSecureTokenisesField6()
        {
            Dictionary<string, string> row = Pos.Run("", "17=1", "6=5454545454545454");
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^9[0-9]{11}5454$", row["token"]);
        }

        [Fact]
        public void CaptureAuthorisesAndCapturesInOneCall()
        {
            // Expects a batch id and an empty profile id.
            Dictionary<string, string> row = Pos.Run(Pos.Visa, "2=capture", "25=N", "26=Y");
            Assert.Equal("00", row["respcode"]);
            Assert.Equal("Queued for Capture", row["setlstat"]);
            Assert.NotEqual("", row["batchid"]);
            Assert.Equal("", row["profileid"]);
            // A card number CardSecure finds too short is not sent: the stored profile is charged.
            string profileid = Pos.Profile();
            // Field 15 takes the form profileid/acctid.
            row = Pos.Run("", "2=capture", "17=1", "6=411", "15=" + profileid + "/1", "25=N", "26=Y");
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^9[0-9]{11}1111$", row["token"]);
        }

        [Fact]
        public void CaptureTransactionCapturesTheAuth()
        {
            string retref = Pos.Auth();
            // The auth's retref goes in field 26 and comes back unchanged, now queued for capture.
            Dictionary<string, string> row = Pos.Run("", "2=capturetransaction", "17=1", "22=PO7", "23=1.25", "26=" + retref);
            Assert.Equal("00", row["respcode"]);
            Assert.Equal(retref, row["retref"]);
            Assert.Equal("Queued for Capture", row["setlstat"]);
            Assert.NotEqual("", row["batchid"]);
        }

        [Fact]
        public void VoidCancelsTheAuth()
        {
            string retref = Pos.Auth();
            // Null pad input and a blank amount. The row still shows the original auth's 12.34.
            Dictionary<string, string> row = Pos.Run(null, "2=void", "21=", "26=" + retref);
            Assert.Equal("00", row["respcode"]);
            Assert.Equal(retref, row["retref"]);
            Assert.Equal("Voided", row["setlstat"]);
            Assert.Equal("12.34", row["amount"]);
        }

        [Fact]
        public void RefundMakesANewTransaction()
        {
            string retref = Pos.Auth();
            // A refund gets its own retref, different from the auth it refers to.
            Dictionary<string, string> row = Pos.Run("", "2=refund", "17=1", "21=1.00", "26=" + retref);
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^[0-9]{12}$", row["retref"]);
            Assert.NotEqual(retref, row["retref"]);
            Assert.Equal("1.00", row["amount"]);
        }

        [Fact]
        public void InquiryWritesItsOwnTable()
        {
            string retref = Pos.Auth();
            Dictionary<string, string> row = Pos.Run("", "2=inquiry", "17=1", "26=" + retref);
            // Comparing Keys against the array relies on the Dictionary enumerating in insertion
            // order. That holds here because RunIn only adds entries.
            Assert.Equal(new[] { "merchid", "account", "amount", "currency", "retref", "respcode", "respproc", "respstat", "resptext", "setlstat" }, row.Keys);
            Assert.Equal("496160873888", row["merchid"]);
            Assert.Matches("^9[0-9]{11}1111$", row["account"]);
            Assert.Equal("12.34", row["amount"]);
            Assert.Equal("USD", row["currency"]);
            Assert.Equal(retref, row["retref"]);
            Assert.Equal("00", row["respcode"]);
            Assert.Equal("Authorized", row["setlstat"]);
        }

        [Fact]
        public void ProfileStoresTheSwipedCard()
        {
            Dictionary<string, string> row = Pos.Run(Pos.Visa, "2=profile", "15=Y");
            Assert.Equal("00", row["respcode"]);
            Assert.Equal("Profile Saved", row["resptext"]);
            Assert.Matches("^[0-9]{20}$", row["profileid"]);
            Assert.Equal("1", row["acctid"]);
            Assert.Matches("^9[0-9]{11}1111$", row["account"]);
            Assert.Equal("1001", row["acctnum"]);
            Assert.Equal("profile", row["accttype"]);
            Assert.Equal("JOHN DOE", row["name"]);
            Assert.Equal("Y", row["defaultact"]);
        }

        [Fact]
        public void Profile2StoresField6InTheGeneralTable()
        {
            Dictionary<string, string> row = Pos.Run("", "2=profile2", "17=1", "6=4012888888881881");
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^[0-9]{20}$", row["profileid"]);
            Assert.Matches("^9[0-9]{11}1881$", row["token"]);
            Assert.Equal("1001", row["acctid"]);
        }

        [Fact]
        public void GetProfileReadsTheStoredAccount()
        {
            string profileid = Pos.Profile();
            Dictionary<string, string> row = Pos.Run("", "2=getprofile", "17=1", "15=" + profileid + "/1");
            Assert.Equal("00", row["respcode"]);
            Assert.Equal(profileid, row["profileid"]);
            Assert.Equal("1", row["acctid"]);
            Assert.Matches("^9[0-9]{11}1111$", row["token"]);
            Assert.Equal("KING OF PRUSSIA", row["city"]);
            Assert.Equal("getpro", row["accttype"]);
        }

        [Fact]
        public void DeleteProfileRemovesIt()
        {
            string profileid = Pos.Profile();
            Dictionary<string, string> row = Pos.Run("", "2=deleteprofile", "17=1", "15=" + profileid + "/1");
            // A deleted profile's table has only these two columns.
            Assert.Equal(new[] { "resptext", "respcode" }, row.Keys);
            Assert.Equal("Profile Deleted", row["resptext"]);
            Assert.Equal("00", row["respcode"]);
            // After deletion, both reading and deleting again answer 96.
            Assert.Equal("96", Pos.Run("", "2=getprofile", "17=1", "15=" + profileid + "/1")["respcode"]);
            row = Pos.Run("", "2=deleteprofile", "17=1", "15=" + profileid + "/1");
            Assert.Equal("Profile not found", row["resptext"]);
            Assert.Equal("96", row["respcode"]);
        }

        [Fact]
        public void EchoGoesOverSoap()
        {
            CCWSClient client = new CCWSClient(new BasicHttpBinding(), new EndpointAddress(Pos.Gateway + "ws"));
            Assert.Equal("Hello " + Pos.User, client.echo(Pos.User + ":" + Pos.Password));
        }
    }

    /// <summary>
    /// The mistakes the jobs must survive as the code says.
    /// </summary>
    public class CheckedMistakes
    {
        [Fact]
        public void WrongPasswordGivesCode99InTheShortRow()
        {
            // A wrong password in field 4 yields 99 and a shorter table with no batchid column.
            Dictionary<string, string> row = Pos.Run(Pos.Visa, "4=wrong");
            Assert.Equal("99", row["respcode"]);
            Assert.Equal("", row["retref"]);
            Assert.Equal("1001", row["acctid"]);
            Assert.False(row.ContainsKey("batchid"));
        }

        [Fact]
        public void NoPadConfiguredIsDeclined()
        {
            // Runs in the folder without cs.ini, with the program's parameters otherwise
            // unchanged.
            Dictionary<string, string> row = Pos.RunIn(Path.Combine(Pos.Folder, "nopad"), Pos.Visa);
            Assert.Equal("11", row["respcode"]);
            Assert.False(row.ContainsKey("batchid"));
        }

        [Fact]
        public void UnknownRetrefIsDeclined()
        {
            // A retref the server never issued answers 29.
            Dictionary<string, string> row = Pos.Run("", "2=void", "17=1", "26=999999999999");
            Assert.Equal("29", row["respcode"]);
            Assert.Equal("Txn not found", row["resptext"]);
        }

        [Fact]
        public void BlankAmountIsZero()
        {
            // Field 21 left empty is written back as 0.00.
            Dictionary<string, string> row = Pos.Run("", "17=1", "6=" + Pos.Visa, "21=");
            Assert.Equal("00", row["respcode"]);
            Assert.Equal("0.00", row["amount"]);
        }

        [Fact]
        public void ProfileWithoutSlashReadsAccount1()
        {
            string profileid = Pos.Profile();
            // Without "/acctid", account 1 is used.
            Dictionary<string, string> row = Pos.Run("", "2=getprofile", "17=1", "15=" + profileid);
            Assert.Equal(profileid, row["profileid"]);
            Assert.Equal("1", row["acctid"]);
        }

        [Fact]
        public void AuthOfAStoredProfileChargesItsCard()
        {
            string profileid = Pos.Profile();
            // Field 25 set to N and a stored profile in field 15, with no card number given. The
            // card stored by Profile is charged.
            Dictionary<string, string> row = Pos.Run("", "25=N", "15=" + profileid + "/1");
            Assert.Equal("00", row["respcode"]);
            Assert.Matches("^9[0-9]{11}1111$", row["token"]);
            Assert.Equal("12.34", row["amount"]);
        }
    }
}
