namespace IS.Gantt.CommandApi
{
    using System.Text;
    using Foundation;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// A command Api element used by the <see cref="Commands.Arguments.IGanttArguments.Users"/> and the
    /// the <see cref="GanttCommandApi.GetUsers"/>.
    /// </summary>
    public class UserInfo : IGanttCommandData
    {
        /// <summary>
        /// Gets or sets the login used by the user to access gantt resources
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Gets the display name of the user.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the status of the user if he is online
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public UserConnectionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the project in the gantt the user is working on.
        /// </summary>
        public string ProjectKey { get; set; }

        /// <summary>
        /// Gets a value indicating if the user is a System Administrator.
        /// </summary>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserInfo"/> class.
        /// This constructor is here to support Ienumerable collections. You just need <see cref="Login"/> set.
        /// </summary>
        public UserInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserInfo"/> class.
        /// Initializes the instance with the content of the user pased.
        /// </summary>
        /// <param name="user">The user used to initialize the instance. Might be <see langword="null"/>.</param>
        public UserInfo(UserItem user)
        {
            // A null user leaves every property at its default value.
            if (user != null)
            {
                this.Login = user.Login;
                this.Status = user.ConnectionStatus;
                // This falls back to first and last name, then to the login, when no display name
                // is set.
                this.DisplayName = user.GetDisplayName();
                this.IsAdmin = user.IsAdmin;
                this.ProjectKey = user.ProjectKey;
            }
        }

        /// <summary>
        /// The text representation for the instance in <see langword="Json"/>
        /// </summary>
        /// <returns>In <see langword="Json"/> format.</returns>
        public override string ToString()
        {
            // The JSON is written by hand, so a property added to the class must also be added
            // here. Only the last entry has no trailing comma.
            StringBuilder str = new StringBuilder();

            str.Append("{");
            // A fixed type tag is always written first.
            str.Append("\"$type\":\"UserInfo\",");
            str.AppendFormat("\"Login\":{0},", JsonHelpers.EscapeJson(this.Login, true));
            str.AppendFormat("\"DisplayName\":{0},", JsonHelpers.EscapeJson(this.DisplayName, true));
            str.AppendFormat("\"Status\":{0},", JsonHelpers.EscapeJson(this.Status));
            str.AppendFormat("\"ProjectKey\":{0},", JsonHelpers.EscapeJson(this.ProjectKey, true));
            str.AppendFormat("\"IsAdmin\":{0}", JsonHelpers.EscapeJson(this.IsAdmin));
            str.Append("}");

            return str.ToString();
        }
    }
}
