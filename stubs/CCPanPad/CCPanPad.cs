// Stand-in for the CCPanPad PIN pad library and its Ingenico device, which can't be had here.
// cs.ini names the CardSecure address (cardsecureurl) and its login (username, password); with no
// address there is no device. Prompts go to standard output, the card number is read from standard
// input, and the token is asked of CardSecure: action=CZ for a swiped card, CR for a keyed one.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace CCPanPad
{
    public static class CCPanPad
    {
        /// <summary>
        /// Reads the key=value lines of the file; a missing file gives an empty table.
        /// </summary>
        public static Hashtable loadIniFile(string path)
        {
            Hashtable table = new Hashtable();
            if (!File.Exists(path)) return table;
            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf('=');
                if (equals > 0) table[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return table;
        }

        public static IngenicoBase connectIngenico(Hashtable table)
        {
            if (table["cardsecureurl"] == null) throw new InvalidOperationException("No Ingenico device");
            return new IngenicoBase(table);
        }
    }

    public class IngenicoBase
    {
        private Hashtable table;
        private string action = "CZ";

        internal IngenicoBase(Hashtable table)
        {
            this.table = table;
        }

        public bool initialize()
        {
            return true;
        }

        public void setDefaultPrompt(string prompt)
        {
            Console.WriteLine(prompt);
        }

        public void sendPrompt(string prompt)
        {
            Console.WriteLine(prompt);
        }

        /// <summary>
        /// Swiped card: shows the amount in cents as dollars and reads the card number.
        /// </summary>
        public string getTrack(string prompt, int amount)
        {
            action = "CZ";
            Console.WriteLine(prompt + " " + (amount / 100m).ToString("0.00"));
            return Console.ReadLine();
        }

        /// <summary>
        /// Keyed card: reads the card number typed on the pad.
        /// </summary>
        public string getTrack(string prompt, bool showAmount)
        {
            action = "CR";
            Console.WriteLine(prompt);
            return Console.ReadLine();
        }

        public string getToken(string track)
        {
            WebClient wc = new WebClient();
            string login = table["username"] + ":" + table["password"];
            wc.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(login));
            return wc.DownloadString(table["cardsecureurl"] + "?action=" + action + "&data=" + Uri.EscapeDataString(track.Trim()));
        }
    }
}
