/*
 * Builds and parses address strings of the form login <display name>; Create writes that form, and
 * AddressLogin and AddressDisplayName read its two parts back, returning an empty string for blank
 * input.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace IS.Gantt.CommandApi
{
    public static class Address
    {
        /// <summary>
        /// Example: login u1 with display name " A&lt;B&gt; " gives "u1 &lt;A B&gt;"; a blank
        /// display name returns the login alone.
        /// </summary>
        public static string Create(string login, string displayName)
        {
            if (string.IsNullOrWhiteSpace(displayName)) return login;
            // Angle brackets in the display name become spaces, so it cannot add brackets of its
            // own.
            char[] toClear = displayName.ToCharArray();
            for(int i = 0; i < toClear.Length; i++)
            {
                switch (toClear[i])
                {
                    case '<':
                    case '>':
                        toClear[i] = ' ';
                        break;
                }
            }
            var rawdisplay = new string(toClear).Trim();
            return login + " <" + rawdisplay + ">";
        }
        public static string AddressLogin(this string address)
        {
            if (string.IsNullOrWhiteSpace(address)) return string.Empty;
            int ind = address.IndexOf('<');
            if (ind < 0) return address.Trim();
            // A '<' at index 0 means there is no login part.
            if (ind < 1) return string.Empty;
           
            return address.Substring(0, ind).Trim();
        }
        public static string AddressDisplayName(this string address)
        {
            if (string.IsNullOrWhiteSpace(address)) return string.Empty;
            int ind = address.IndexOf('<');
            // Without '<' the input comes back untrimmed; an unclosed '<' also returns it whole,
            // since IndexOf then gives -1.
            if (ind < 0) return address;
            var ind2 = address.IndexOf('>',ind);
            if (ind2 < ind) return address;
            return address.Substring(ind + 1, ind2 - ind - 1).Trim();

        }
    }

}
