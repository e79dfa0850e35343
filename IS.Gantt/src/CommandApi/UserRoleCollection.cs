namespace IS.Gantt.CommandApi
{
    using Foundation;

    /// <summary>
    /// Collection of user roles.
    /// </summary>
    public class UserRoleCollection : FoundationItemCollection<UserRole>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserRoleCollection"/> class.
        /// </summary>
        public UserRoleCollection()
            : base((IModelContext)null, true)
        {
            // The collection is built with no model context, and change tracking is on from the
            // start.
            m_TrackChanges = true;
        }
    }
}
