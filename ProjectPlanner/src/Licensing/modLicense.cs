using IS.Foundation;

namespace ProjectPlanner.Licensing
{
    /// <summary>
    /// Reads the licence kept in the INI section Licensing into Program's licence fields.
    /// </summary>
    public static class modLicense
    {
        /// <summary>
        /// A stored key has to be verified against the maker's licence data, which this build does
        /// not hold: with or without a key the program runs unlicensed (IsLicensed false, no licence
        /// user). True tells that a stored key was read; the flags tell its state.
        /// </summary>
        public static bool ReadLicense()
        {
            Program.IsLicensed = false;
            Program.LicenseUser = "";
            string key = Program.GetMySetting(Program.SettingsSections.Licensing, "LicenseKey", "").SafeString().Trim();
            return key.Length != 0;
        }
    }
}
