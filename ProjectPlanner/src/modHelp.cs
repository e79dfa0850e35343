using System;

using System.Windows.Forms;


namespace ProjectPlanner
{
    // ===============================================================================
    /// <summary>
    /// This module provides interface functions to enable help functions via F1 key
    /// </summary>
    internal sealed class modHelp
    {

        // ===============================================================================
        /// <summary>
        /// Enum describing help commands (This is destined to become obsolete )
        /// </summary>
        public enum HelpCommands
        {
            HelpTopics = 1,
            HelpIndex = 3
        }

        // ===============================================================================
        /// <summary>
        /// This enum defines the IDs of help content
        /// </summary>
        public enum HelpKeys
        {
            /// <summary>
            /// CTX_HelpIndex is 0, so it is also the value of an unset HelpKeys field.
            /// </summary>
            CTX_HelpIndex = 0,
        }

        // ===============================================================================
        /// <summary>
        /// This static function transfers an enumerated id to an adress.
        /// </summary>
        /// <param name="cHelpKey">Help context id as ENUM</param>
        /// <returns>Help context web adress as string</returns>
        public static string GetHelpURL(HelpKeys cHelpKey)
        {
            // The general help address is the default, so a key the switch does not list still
            // returns a usable address instead of null.
            string cURL = Properties.Resources.C_HelpURL;
            switch (cHelpKey)
            {
                case HelpKeys.CTX_HelpIndex:
                    {
                        cURL = Properties.Resources.C_HelpURL;
                        break;
                    }
            }

            // ** return anwer
            return cURL;

        }

        // ===============================================================================
        /// <summary>
        /// This function shows help content according to provided help context ID
        /// </summary>
        /// <param name="cHelpKey">Help context is</param>
        public static void ShowHelp(HelpKeys cHelpKey)
        {

            // This method only maps the key to an address; opening the page is left to
            // Program.OpenURL.
            var cURL = GetHelpURL(cHelpKey);

            // ** and there we go ... but let's better check also for robustness 
            Program.OpenURL(cURL);

        }

    } // endclass
} // endnamespace
