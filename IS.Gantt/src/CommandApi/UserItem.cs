namespace IS.Gantt.CommandApi
{
    using System;
    using System.ComponentModel;    
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Text;
    using Foundation;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// This class represents a user who is authorized to login to the gantt server.
    /// It holds the values of <see cref="Login"/> and <see cref="Password"/> as well as 
    /// some descriptive information about the user.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DataContract]
    [JsonObject(MemberSerialization.OptOut)]
    public class UserItem : FoundationItemTextProperties, IGanttCommandData
    {
        private string m_Displayname = String.Empty;
        private string m_Firstname = String.Empty;
        private string m_Lastname = String.Empty;
        private string m_Email = String.Empty;
        private string m_Login = String.Empty;
        private string m_Password = String.Empty;
        private DateTime m_LastLogin = DateTime.MinValue;
        private DateTime m_LastActivity = DateTime.MinValue;
        private bool m_Active = true;
        private bool m_IsAdmin = false;
        private bool m_IsBusy = false;
        private Genders m_Gender;
        private int m_NumLogins = 0;
        private int m_BadLogins = 0;
        private int m_SessionCount = 0;

        /// <summary>
        /// The computed promoted state of the user.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public UserConnectionStatus ConnectionStatus
        {
            get
            {
                // Order of precedence: Offline with no sessions, then Away, then Busy, then
                // Online. A busy user whose last activity was 6 minutes ago reports Away, not
                // Busy. PromotedConnectionStatus is not consulted.
                if (this.m_SessionCount == 0)
                {
                    return UserConnectionStatus.Offline;
                }
                else if (!this.m_LastActivity.IsDefined() || (DateTime.UtcNow - this.m_LastActivity).TotalMinutes > 5d)
                {
                    return UserConnectionStatus.Away;
                }
                else if (this.m_IsBusy)
                {
                    return UserConnectionStatus.Busy;
                }
                return UserConnectionStatus.Online;
            }
        }

        /// <summary>
        /// Used to promote the user to a more refined state like DND.
        /// It isn't take into account.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public UserConnectionStatus PromotedConnectionStatus { get; set; }

        #region Propeties

        /// <summary>
        /// Gets or sets a value indicating if the user is a system admin
        /// </summary>
        [DataMember]
        public bool IsAdmin
        {
            get { return this.m_IsAdmin; }
            set
            {
                if (this.m_IsAdmin != value)
                {
                    this.m_IsAdmin = value;
                    // Modified is raised only on an actual change, so assigning the same value
                    // again does not mark the user dirty.
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or set a value indicating the busy status of the user.
        /// </summary>
        [DataMember]
        public bool IsBusy
        {
            get { return this.m_IsBusy; }
            set
            {
                if (this.m_IsBusy != value)
                {
                    this.m_IsBusy = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Genders"/> of the user.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public Genders Gender
        {
            get { return this.m_Gender; }
            set
            {
                if (this.m_Gender != value)
                {
                    this.m_Gender = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets a name to display on the screen representing this user, instead of a combination of
        /// firstname and lastname
        /// </summary>
        [DataMember]
        public String Displayname
        {
            get { return this.m_Displayname; }
            set
            {
                if (this.m_Displayname != value)
                {
                    this.m_Displayname = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the firstname of the user
        /// </summary>
        [DataMember]
        public String Firstname
        {
            get { return this.m_Firstname; }
            set
            {
                if (this.m_Firstname != value)
                {
                    this.m_Firstname = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the lastname of the user.
        /// </summary>
        [DataMember]
        public String Lastname
        {
            get { return this.m_Lastname; }
            set
            {
                if (this.m_Lastname != value)
                {
                    this.m_Lastname = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the email address of the user.
        /// </summary>
        [DataMember]
        public String Email
        {
            get { return this.m_Email; }
            set
            {
                // The value is lower-cased before the comparison, so changing only the case of the
                // address is not a modification.
                if (value != null)
                {
                    value = value.ToLowerInvariant();
                }
                
                if (this.m_Email != value)
                {
                    this.m_Email = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the login to identify the user at the gantt server. Always in lowercase.
        /// </summary>
        [DataMember]
        public String Login
        {
            get { return this.m_Login; }
            set 
            {
                // Login is kept lower-case; UserItemCollection looks logins up by their
                // lower-cased form.
                if (value != null)
                {
                    value = value.ToLowerInvariant();
                }

                if (this.m_Login != value)
                {
                    this.m_Login = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the password to identify the user on the server.
        /// </summary>
        [DataMember]
        public String Password
        {
            get { return this.m_Password; }
            set
            {
                if (this.m_Password != value)
                {
                    this.m_Password = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of logins for the user.
        /// </summary>
        [DataMember]
        public int NumLogins
        {
            get { return this.m_NumLogins; }
            set
            {
                if (this.m_NumLogins != value)
                {
                    this.m_NumLogins = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of bad login attempts.
        /// </summary>
        [DataMember]
        public int BadLogins
        {
            get { return this.m_BadLogins; }
            set
            {
                if (this.m_BadLogins != value)
                {
                    this.m_BadLogins = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets when the user last logged in.
        /// </summary>
        [DataMember]
        public DateTime LastLogin
        {
            get { return this.m_LastLogin; }
            set
            {
                if (this.m_LastLogin != value)
                {
                    this.m_LastLogin = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets when the user was active. Is updated with every server communication.
        /// </summary>
        [DataMember]
        public DateTime LastActivity
        {
            get { return this.m_LastActivity; }
            set
            {
                if (this.m_LastActivity != value)
                {
                    this.m_LastActivity = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the last project the user has been working on.
        /// </summary>
        public string ProjectKey { get; set; }

        /// <summary>
        /// Gets or sets the number of active sessions the user currently has.
        /// </summary>
        [DataMember]
        public int SessionCount
        {
            get { return this.m_SessionCount; }
            set
            {
                if (this.m_SessionCount != value)
                {
                    this.m_SessionCount = value;
                    this.Modified = true;
                }
            }
        }

        /// <summary>
        /// Gets if the user is online (has sessions left)
        /// </summary>
        public bool IsOnline => (this.m_SessionCount > 0);

        /// <summary>
        /// Gets or sets if the user is allowed to login to this server.
        /// </summary>
        [DataMember]
        public bool Active
        {
            get { return this.m_Active; }
            set
            {
                if (this.m_Active != value)
                {
                    this.m_Active = value;
                    this.Modified = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Creates an instance or a <see cref="UserItem"/>.
        /// </summary>
        public UserItem()
            : base()
        {
        }

        /// <summary>
        /// Creates an instance or a <see cref="UserItem" />.
        /// </summary>
        /// <param name="context">The context.</param>
        public UserItem(IModelContext context)
            : base(context)
        {
        }

        #region Serialisation support
        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed
        /// to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data. </param>
        /// <param name="context">The destination (see <see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These names must match the case labels in the deserialization constructor.
            // ProjectKey is not written, so it does not survive a round trip.
            base.GetObjectData(info, context);

            info.AddValue("IsBusy", this.m_IsBusy);
            info.AddValue("Gender", this.m_Gender);
            info.AddValue("Displayname", this.m_Displayname);
            info.AddValue("Firstname", this.m_Firstname);
            info.AddValue("Lastname", this.m_Lastname);
            info.AddValue("Email", this.m_Email);
            info.AddValue("Login", this.m_Login);
            info.AddValue("Password", this.m_Password);
            info.AddValue("NumLogins", this.m_NumLogins);
            info.AddValue("BadLogins", this.m_BadLogins);
            info.AddValue("LastLogin", this.m_LastLogin);
            info.AddValue("Active", this.m_Active);
            info.AddValue("IsAdmin", this.m_IsAdmin);
            info.AddValue("LastActivity", this.m_LastActivity);
            info.AddValue("SessionCount", this.m_SessionCount);
            info.AddValue("PromotedConnectionStatus", this.PromotedConnectionStatus);
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="UserItem"/>.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> containing the data to populate the new instance.
        /// </param>
        /// <param name="context">The destination for this deserialization.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public UserItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_Displayname = String.Empty;
            this.m_Firstname = String.Empty;
            this.m_Lastname = String.Empty;
            this.m_Email = String.Empty;
            this.m_Login = String.Empty;
            this.m_Password = String.Empty;
            this.m_LastLogin = DateTime.MinValue;
            this.m_LastActivity = DateTime.MinValue;
            this.m_Active = true;

            // The constructor walks the entries instead of asking for each name. A name absent
            // from the stream keeps the default above, and unknown names are ignored.
            foreach(SerializationEntry item in info)
            {
                switch(item.Name)
                {
                    case "IsBusy":
                        // Each cast must match the type written by GetObjectData; a different
                        // stored type throws InvalidCastException.
                        this.m_IsBusy = (bool)item.Value;
                        break;
                    case "Gender":
                        this.m_Gender = (Genders)item.Value;
                        break;
                    case "Displayname":
                        this.m_Displayname = (string)item.Value;
                        break;
                    case "Firstname":
                        this.m_Firstname = (string)item.Value;
                        break;
                    case "Lastname":
                        this.m_Lastname = (string)item.Value;
                        break;
                    case "Email":
                        // Email and Login go through their setters so the values are lower-cased;
                        // this also sets Modified, which the direct field assignments do not.
                        this.Email = (string)item.Value;
                        break;
                    case "Login":
                        this.Login = (string)item.Value;
                        break;
                    case "Password":
                        this.m_Password = (string)item.Value;
                        break;
                    case "NumLogins":
                        this.m_NumLogins = (int)item.Value;
                        break;
                    case "BadLogins":
                        this.m_BadLogins = (int)item.Value;
                        break;
                    case "LastLogin":
                        this.m_LastLogin = (DateTime)item.Value;
                        break;
                    case "Active":
                        this.m_Active = (bool)item.Value;
                        break;
                    case "IsAdmin":
                        this.m_IsAdmin = (bool)item.Value;
                        break;
                    case "LastActivity":
                        this.m_LastActivity = (DateTime)item.Value;
                        break;
                    case "SessionCount":
                        this.m_SessionCount = (int)item.Value;
                        break;
                    case "PromotedConnectionStatus":
                        this.PromotedConnectionStatus = (UserConnectionStatus)item.Value;
                        break;

                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the display name for this user. The <see cref="Displayname"/> property takes precedence over <see cref="Firstname"/>.
        /// If <see cref="Displayname"/> isn't set then the <see cref="Lastname"/> is concatenated with the <see cref="Firstname"/>.
        /// If <see cref="Firstname"/> and <see cref="Lastname"/> are empty, the <see cref="Login"/> name is returned.
        /// </summary>
        /// <returns>
        /// The display name of the user.
        /// </returns>
        public string GetDisplayName()
        {
            // A null or empty Displayname falls through. With Firstname "Ann" and an empty
            // Lastname, the result is "Ann", because Trim drops the joining space.
            if (!String.IsNullOrEmpty(this.m_Displayname))
            {
                return this.m_Displayname;
            }
            else if (!(String.IsNullOrEmpty(this.m_Firstname) && String.IsNullOrEmpty(this.m_Lastname)))
            {
                // This is reached when at least one of Firstname or Lastname is non-empty; a null
                // part joins as an empty string.
                return (this.m_Firstname + " " + this.m_Lastname).Trim();
            }

            // This can be empty when the login was never set.
            return this.m_Login;
        }

        /// <summary>
        /// Called when the user has successfully logged in
        /// </summary>
        public void SetStatusLoggedIn()
        {
            // One session is counted per login and one is removed per logout. The counters are set
            // on the fields, so only the LastLogin and LastActivity setters raise Modified here.
            ++this.m_SessionCount;

            // update stats
            ++this.m_NumLogins;
            // A successful login clears the bad-login count.
            this.m_BadLogins = 0;

            this.LastLogin = DateTime.UtcNow;
            this.LastActivity = DateTime.UtcNow;

            this.PromotedConnectionStatus = UserConnectionStatus.Online;
        }

        /// <summary>
        /// Called when the user has logged out.
        /// </summary>
        public void SetStatusLoggedOut()
        {
            this.ProjectKey = null;

            // The count is clamped at zero, so an extra logout never makes it negative.
            if (this.m_SessionCount > 0)
            {
                this.m_SessionCount--;
            }
        }

        /// <summary>
        /// Resets all temporary states.
        /// </summary>
        public void ResetOnlineState()
        {
            // Afterwards ConnectionStatus reports Offline. Fields are set directly, so Modified is
            // not raised.
            this.ProjectKey = null;
            this.m_SessionCount = 0;
            this.m_LastActivity = DateTime.MinValue;
        }

        #region ICopyable
        /// <summary>
        /// This copies the item to another cache context.
        /// </summary>
        /// <param name="retval">User to copy data to.</param>
        /// <param name="targetContext">Context to clone towards.</param>
        /// <returns>
        /// Cloned object or null.
        /// </returns>
        public override object CopyTo(FoundationItem retval, IModelContext targetContext)
        {
            // The base copy must yield a UserItem. Otherwise the `as` cast gives null and the
            // assignments below throw.
            UserItem retUser = base.CopyTo(retval, targetContext) as UserItem;

            // Values go through the setters, so the target's Modified flag is raised for each
            // differing value, and Email and Login are lower-cased again.
            retUser.Active = this.Active;
            retUser.BadLogins = this.BadLogins;
            retUser.Email = this.Email;
            retUser.Firstname = this.Firstname;
            retUser.IsAdmin = this.IsAdmin;
            retUser.LastLogin = this.LastLogin;
            retUser.Lastname = this.Lastname;
            retUser.Login = this.Login;
            retUser.NumLogins = this.NumLogins;
            retUser.Password = this.Password;
            retUser.LastActivity = this.LastActivity;
            retUser.SessionCount = this.SessionCount;
            retUser.Gender = this.Gender;
            retUser.Displayname = this.Displayname;
            retUser.IsBusy = this.IsBusy;
            retUser.PromotedConnectionStatus = this.PromotedConnectionStatus;

            return retUser;
        }
        #endregion

        /// <summary>
        /// Returns a <see langword="Json"/> object.
        /// </summary>
        /// <returns>The <see langword="Json"/> representation of the instance.</returns>
        public override string ToString()
        {
            // The JSON is written by hand; each entry ends with a comma except the last one.
            StringBuilder str = new StringBuilder();

            str.Append("{");
            str.AppendFormat("\"Key\":{0},", JsonHelpers.EscapeJson(Key, true)); // from FoundationItem
            str.AppendFormat("\"Text\":{0},", JsonHelpers.EscapeJson(Text, true));
            str.AppendFormat("\"Description\":{0},", JsonHelpers.EscapeJson(Description, true));
            str.AppendFormat("\"Login\":{0},", JsonHelpers.EscapeJson(this.Login, true));
            str.AppendFormat("\"Password\":{0},", JsonHelpers.EscapeJson(this.Password, true));
            str.AppendFormat("\"Gender\":{0},", JsonHelpers.EscapeJson(this.Gender));
            str.AppendFormat("\"Firstname\":{0},", JsonHelpers.EscapeJson(this.Firstname, true));
            str.AppendFormat("\"Lastname\":{0},", JsonHelpers.EscapeJson(this.Lastname, true));
            str.AppendFormat("\"Displayname\":{0},", JsonHelpers.EscapeJson(this.Displayname, true));
            str.AppendFormat("\"Email\":{0},", JsonHelpers.EscapeJson(this.Email, true));
            str.AppendFormat("\"Active\":{0},", JsonHelpers.EscapeJson(this.Active));
            str.AppendFormat("\"PromotedConnectionStatus\":{0},", JsonHelpers.EscapeJson(this.PromotedConnectionStatus));
            str.AppendFormat("\"IsAdmin\":{0},", JsonHelpers.EscapeJson(this.IsAdmin));
            str.AppendFormat("\"IsBusy\":{0},", JsonHelpers.EscapeJson(this.IsBusy));
            str.AppendFormat("\"NumLogins\":{0},", JsonHelpers.EscapeJson(this.NumLogins));
            str.AppendFormat("\"BadLogins\":{0},", JsonHelpers.EscapeJson(this.BadLogins));
            str.AppendFormat("\"LastLogin\":{0},", JsonHelpers.EscapeJson(this.LastLogin));
            str.AppendFormat("\"LastActivity\":{0},", JsonHelpers.EscapeJson(this.LastActivity));
            str.AppendFormat("\"SessionCount\":{0}", JsonHelpers.EscapeJson(this.SessionCount));

            str.Append("}");

            return str.ToString();
        }
    }
}
