/*
 * Downloads the body of a URL as text, sending HTTP Basic authentication built from the given user
 * name and password.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using RestSharp;
using RestSharp.Authenticators;

namespace CardSecure
{
    public static class CardSecure
    {
        public static String getToken(String url, String user, String pass)
        {
            WebClient wc = new WebClient();
            string encoded = user + ":" + pass;
            // The credentials are joined with a colon and Base64-encoded from ASCII bytes, so user
            // "a" and pass "b" become "a:b", sent as "YTpi".
            encoded = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(encoded));
            wc.Headers["Authorization"] = "Basic " + encoded;
            return wc.DownloadString(url);
        }
        private static Boolean isEmpty(String s)
        {
            // A null or zero-length string counts as empty.
            if (s == null) return true;
            else if (!(s.Length > 0)) return true;
            else if ("".Equals(s)) return true;
            else return false;
        }
    }
}
