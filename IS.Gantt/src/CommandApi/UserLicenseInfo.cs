namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// A plain data object for the command API. Nothing here checks the limits; zero or negative
    /// values pass as given.
    /// </summary>
    public class UserLicenseInfo : IGanttCommandData
    {
        /// <summary>
        /// The user key of the admin loggin in
        /// </summary>
        public string UserKey { get; set; }

        /// <summary>
        /// The license hash needed to verify against
        /// </summary>
        public string LicenseHash { get; set; }

        /// <summary>
        /// The maximum number of logged in administrative users.
        /// </summary>
        public int MaxAdmins { get; set; }

        /// <summary>
        /// The maximum number of logged in managers users.
        /// </summary>
        public int MaxManagers { get; set; }

        /// <summary>
        /// The maximum number of logged in resource users.
        /// </summary>
        public int MaxResources { get; set; }

        /// <summary>
        /// The maximum number of logged in guest users.
        /// </summary>
        public int MaxGuests { get; set; }
    }
}
