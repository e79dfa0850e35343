using IS.Foundation;

namespace ProjectPlanner.Licensing
{
    /// <summary>
    /// Reads the licence kept in the INI section Licensing into Program's licence fields.
    /// </summary>
    public static class modLicense
    {
        /// <summary>
        /// Without a stored key this returns false and Program's licence fields stay as they are.
        /// A stored key has to be verified against the maker's licence data, which this build does
        /// not hold: the key is read but not accepted, so the program runs unlicensed (IsLicensed
        /// false). True tells that a stored licence was read; the flags tell its state.
        /// </summary>
        public static bool ReadLicense()
        {
            string key = Program.GetMySetting(Program.SettingsSections.Licensing, "LicenseKey", "").SafeString().Trim();
            if (key.Length == 0)
                return false;

            Program.IsLicensed = false;
            Program.LicenseUser = "";
            return true;
        }
    }
}
