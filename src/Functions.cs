/*
 * Reads a card on the PIN pad through CCPanPad. It loads cs.ini, connects and initializes the
 * device, and shows prompts. It reads a track by insert/swipe or by keyed entry, depending on the
 * flags, and turns the track into a token on the device. Device trouble returns fixed strings
 * instead of a token. ResponseField is the key/value pair that gateway responses are held in.
 */
using System;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using Newtonsoft.Json;

using CCPanPad;
using System.Data.OleDb;
using System.IO;
using RestSharp;
using Newtonsoft.Json.Linq;

namespace Card_Connect
{
    public static class Functions
    {
        //A function to Capture Card Token
        public static string CardSwipe(int manual, int amount)
        {

            /*
                Purpose:            To Capture Card Track and get token from Card-Pan
                Return:             The Card Token String
            */

            // Card Reader
            Hashtable parsed = null;
            bool result = false;
            string cardPan;
            string cardToken;
            // The path is relative to the current working directory, not the executable's folder.
            string inipath = Directory.GetCurrentDirectory() + @"\cs.ini";

            // Load Initialization File
            parsed = CCPanPad.CCPanPad.loadIniFile(inipath);

            // Create Device Object
            IngenicoBase iback = null;

            // Connect Device
            try
            {
                iback = CCPanPad.CCPanPad.connectIngenico(parsed);
                iback.initialize();
            }
            catch
            {
               // This non-empty string is returned to the caller as if it were a token.
               return "No Terminal Connected";
            }

            // Read Card
            iback.setDefaultPrompt("Device Ready");
            result = iback.initialize();
            iback.sendPrompt("Please Wait...");
            cardPan = "";
            // Example: manual 0 with 1234 cents uses the swipe prompt with the amount. Any zero
            // amount uses "Insert/Swipe Card #". Manual 1 with 1234 cents asks for keyed entry.
            if (manual == 0 && amount != 0) cardPan = iback.getTrack("Insert/Swipe Card", amount);
            else
            {
                if (amount == 0)
                {
                    cardPan = iback.getTrack("Insert/Swipe Card #", amount);
                }
                else cardPan = iback.getTrack("Type Card #", false);
            }

            // A null track returns "failure" without resetting the device prompt.
            if (cardPan == null) return "failure"; 
            else
            {
                cardToken = iback.getToken(cardPan);
                iback.sendPrompt("Remove Card...");
                result = iback.initialize();
                iback.setDefaultPrompt("Device Ready");
                return cardToken;
            }
            
        }

        public class ResponseField
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
