/*
 * Holds one WebSocket connection to a server, plus the connection settings that can be loaded from
 * and saved to either a settings callback or a registry section. Connect builds the address with
 * ServiceUri and sets compression, wait time, credentials, TLS protocols and event handlers on a
 * new socket before opening it. IsConnected combines a flag with the socket's ReadyState. The flag
 * is set by Connect and the open handler and cleared by the close handler and Disconnect.
 * Disconnect, which disposal also runs, clears the cached user values, detaches every handler
 * except close, and drops the socket. Derived classes receive traffic by overriding the virtual
 * socket handlers.
 */
using System;

using IS.Foundation;

using Newtonsoft.Json;
using IS.Gantt.CommandApi;
using WebSocketSharp;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Serilog;
using IS.Gantt.Controller;

namespace IS.Gantt.PppClient
{
    /// <summary>
    /// Base functionality of the PPP client
    /// </summary>
    public class PppClientBase : DisposableObject
    {

        /// <summary>
        /// Replaced with a new instance by each Connect and set to null by Disconnect, so it is
        /// null whenever no connection has been made or after a clean disconnect.
        /// </summary>
        public WebSocket Socket { get; protected set; }
        /// <summary>
        /// Reset and LoadSettings overwrite this initial value with 15 or a stored value.
        /// </summary>
        public int ConnectionTimeout = 10; // seconds
        /// <summary>
        /// Used by Connect as the socket's wait time; it stays 0 if only the single-argument
        /// constructor ran and neither Reset nor LoadSettings was called.
        /// </summary>
        public int CommandTimeout; // seconds

        // function called to encrypt the password before saving
        // if not set, then we do not save the password at all
        public IPasswordEncryptionService PasswordEncryptionService { get; set; }


        // the server name or IP address
        public string Server { get; set; }

        // the server port
        public int Port { get; set; }

        // user name
        public string User { get; set; }

        // password - do not save unless it can be encrypted!
        public string Password { get; set; }

        // compression
        public bool UseDataCompression { get; set; }

        /// <summary>
        /// Saved by enum name and parsed back in LoadSettings, which falls back to Realtime on any
        /// unparsable text.
        /// </summary>
        public UpdateModes UpdateMode { get; set; }
        /// <summary>
        /// Set to true right after Connect and by the open handler, and set to false by the close
        /// handler and Disconnect; callers use IsConnected, which also checks the live socket
        /// state.
        /// </summary>
        bool bIsConnected = false;

        public IGanttModelContext Model { get; private set; }
        protected internal CommandApi.ClientInfo ClientInfo { get; private set; }

        /// <summary>
        /// Only stores the client info, so Model stays null and Port, CommandTimeout and the other
        /// settings keep field defaults until Reset or LoadSettings runs.
        /// </summary>
        public PppClientBase(CommandApi.ClientInfo clientInfo)
        {
            this.ClientInfo = clientInfo;
            
        }

        /// <summary>
        /// Chains to the first constructor, then applies Reset so a client built with a model
        /// starts from the standard defaults.
        /// </summary>
        public PppClientBase(CommandApi.ClientInfo clientInfo, ModelClass context) : this(clientInfo)
        {
            this.Model = context;
            Reset();
        }

        /// <summary>
        /// LoadSettings calls this first so any value it cannot read falls back to these defaults;
        /// SavePasswords and PasswordEncryptionService are left untouched.
        /// </summary>
        public void Reset()
        {
            this.Server = "";
            this.Port = 8383;
            this.User = "";
            this.Password = "";
            this.UpdateMode = UpdateModes.Realtime;
            this.ConnectionTimeout = 15;
            this.CommandTimeout = 40;
            this.UseDataCompression = true;
        }

        public string ServiceUri(string host, string service, int port)
        {
            // build service uri, service is SendJson or Receive
            string scheme = "";
            string uri = host.SafeString();

            var pos = uri.IndexOf("://");
            if (pos >= 0)
            {
                scheme = uri.StrLeft(pos);
                uri = uri.StrMid(pos + 4);
            }

            // Removing one leading slash here and one trailing slash from the host keeps exactly
            // one "/" between port and service when they are joined.
            if (!String.IsNullOrEmpty(service) && service[0] == '/')
                service = service.Substring(1);

            if (!String.IsNullOrEmpty(uri) && uri[uri.Length - 1] == '/')
                uri = uri.Substring(0, uri.Length - 1);

            if (port <= 0)
                port = 8383;

            if (String.IsNullOrEmpty(scheme) || scheme.Length < 2)
                scheme = "wss";

            return scheme + "://" + uri + ":" + port + "/" + service;
        }

        /// <summary>
        /// Create the socket connection to the given service
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>

        protected bool Connect(string service)
        {
            // Any existing connection is closed first, so calling Connect again swaps sessions
            // rather than leaving a second socket open with handlers still attached.
            try
            {
                if (IsConnected)
                    Disconnect();

                Socket = new WebSocket(ServiceUri(this.Server, service, this.Port));
                if (UseDataCompression)
                    Socket.Compression = CompressionMethod.Deflate;
                else
                    Socket.Compression = CompressionMethod.None;
                Socket.EnableRedirection = true;
                // WaitTime is built from CommandTimeout in whole seconds, so Reset's 40 gives a
                // 40-second wait.
                Socket.WaitTime = new TimeSpan(0, 0, CommandTimeout);
                // With preAuth set to true, websocket-sharp sends the credentials with the first
                // handshake request instead of waiting for the server to challenge.
                Socket.SetCredentials(User, Password, true);
                // These protocols apply only when the scheme is wss; plain ws ignores them.
                Socket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls;

                // The handlers are attached before Connect so that the open event raised during
                // the handshake already reaches Socket_OnOpen.
                Socket.OnOpen += Socket_OnOpen;
                Socket.OnClose += Socket_OnClose;
                Socket.OnError += Socket_OnError;
                Socket.OnMessage += Socket_OnMessage;


                Socket.Connect();
                // The flag is set first because IsConnected requires it; the check that follows
                // then relies on ReadyState alone, so a handshake that did not reach Open returns
                // false.
                bIsConnected = true;

                if (!IsConnected)
                {
                    bIsConnected = false;
                    return false;
                }

                // Clearing the cache makes CurrentUser and CurrentUserID be worked out again for
                // the new session.
                m_CurrentUser = null;
                m_CurrentUserID = -1;
                
                return true;
            } catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS layer reported no policy errors at all.
        /// </summary>
        public bool RemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Overrides should call the base method, or the connected flag will not track the open and
        /// close events.
        /// </summary>
        protected virtual void Socket_OnOpen(object sender, EventArgs e)
        {
            bIsConnected = true;
        }

        protected virtual void Socket_OnClose(object sender, CloseEventArgs e)
        {
            bIsConnected = false;
        }


        /// <summary>
        /// Does nothing here; derived classes override it to observe socket errors.
        /// </summary>
        protected virtual void Socket_OnError(object sender, ErrorEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing here; derived classes override it to handle incoming messages.
        /// </summary>
        protected virtual void Socket_OnMessage(object sender, MessageEventArgs e)
        {
        }


        /// <summary>
        /// Both conditions are needed: the flag alone could outlive a dropped socket, and
        /// ReadyState alone would count a socket that Disconnect is still closing.
        /// </summary>
        public bool IsConnected {
            get {
                if (this.bIsConnected && (Socket != null))
                    return Socket.ReadyState == WebSocketState.Open;
                return false;
            }
        }

        /// <summary>
        /// True only while a socket exists and its websocket-sharp IsSecure reports a secure scheme
        /// such as wss.
        /// </summary>
        public bool IsSecure
        {
            get
            {
                if (this.Socket != null)
                    return this.Socket.IsSecure;

                return false;
            }
        }


        private string m_CurrentUser = null;
        /// <summary>
        /// Returns the cached name when it is not empty. While connected it caches and returns
        /// User, so an empty User is read again on each call. When disconnected it returns the
        /// Windows account name without caching it.
        /// </summary>
        public string CurrentUser
        {
            get
            {
                if (!String.IsNullOrEmpty(m_CurrentUser))
                    return m_CurrentUser;

                if (this.IsConnected)
                {
                    try
                    {
                        m_CurrentUser = this.User;
                        return m_CurrentUser;
                    }
                    catch (Exception ex)
                    {
                        
                    }
                    // if not connected we'll let it fall through
                }

                // if not connected always return the Windows Account name of the current user
                return DatabaseHelpers.WindowsUser();
            }
        }

        private int m_CurrentUserID = -1;

        /// <summary>
        /// Returns -1 when disconnected. The private cache is only ever set to -1 in this class, so
        /// while connected the getter returns 1.
        /// </summary>
        public int CurrentUserID
        {
            get {
                if (!this.IsConnected)
                    return -1;

                if (m_CurrentUserID > 0)
                    return m_CurrentUserID;

                try
                {
                    return 1;
                }
                catch (Exception ex)
                {
                    return -1;
                }
            }
        }


        public bool SavePasswords { get; set; }
        /// <summary>
        /// Both an explicit opt-in and an encryption service are required; SaveSettings writes an
        /// empty password whenever this is false.
        /// </summary>
        public bool CanSavePasswords
        {
            get
            {
                if (!this.SavePasswords)
                    return false;

                // if no function is provided to encrypt and decrypt then we cannot allow
                // the passwords to be saved
                return (this.PasswordEncryptionService != null);
            }
        }


        /// <summary>
        /// Cached user values are cleared even when there is no socket, so the next session starts
        /// without them.
        /// </summary>
        public virtual void Disconnect()
        {
            m_CurrentUser = null;
            m_CurrentUserID = -1;

            if (Socket == null)
            {
                bIsConnected = false;
                return; // not connected
            }

            // don't capture outside events; the close event stays, so the end of the session is reported.
            Socket.OnOpen -= Socket_OnOpen;
            Socket.OnError -= Socket_OnError;
            Socket.OnMessage -= Socket_OnMessage;

            // don't do anything if we're already in the closing state
            if (Socket.ReadyState == WebSocketState.Closing)
                return; // already closing

            try
            {
                // Sends the normal close status code 1000; any exception is swallowed so that
                // disposal can go on.
                Socket.Close(CloseStatusCode.Normal);
            } catch 
            {
            } // trap port close errors
            finally
            {
                // The socket is dropped even if Close threw, so a later Connect always creates a
                // new instance.
                Socket = null;
            }
        }


        /// <summary>
        /// Load the connection information
        /// </summary>

        public void LoadSettings()
        {
            // Settings come from the GetSetting callback when it is set, otherwise from the
            // registry section when one is named; with neither, the Reset defaults stay.
            this.Reset();

            if (Globals.GetSetting != null)
            {
                this.Server = Globals.GetSetting("Server");
                this.Port = Globals.GetSetting("Port").SafeInt(8383);
                this.User = Globals.GetSetting("User");
                // Without an encryption service no password is read, so Password stays empty from
                // Reset.
                if (PasswordEncryptionService != null)
                    this.Password = PasswordEncryptionService.DecryptString(Globals.GetSetting("Password").SafeString());

                UpdateModes um;
                // Enum.TryParse also accepts numeric text, so a stored number matching an enum
                // value is taken as that mode.
                if (Enum.TryParse((Globals.GetSetting("UpdateMode").SafeString()),out um))
                {
                    this.UpdateMode = um;
                }
                else
                {
                    this.UpdateMode = UpdateModes.Realtime;
                }

                // SaveSettings writes this flag as "0" or "1" through ToInt, and SafeBool reads it
                // back with false as the fallback.
                this.SavePasswords = Globals.GetSetting("SavePasswords").SafeBool(false);
                this.ConnectionTimeout = Globals.GetSetting("ConnectionTimeout").SafeInt(15);
                this.CommandTimeout = Globals.GetSetting("CommandTimeout").SafeInt(40);
                this.UseDataCompression = Globals.GetSetting("UseDataCompression").SafeBool(true);
            }
            else if (!String.IsNullOrEmpty(Globals.RegistrySectionKey))
            {
                // Each read sets valueKey and defaultValue first and then reads value, so the
                // order of these three steps matters for every setting.
                KSRegistry registry = new KSRegistry();
                registry.sectionKey = Globals.RegistrySectionKey;
                registry.valueKey = "Server";
                registry.defaultValue = "";
                this.Server = registry.value.SafeString();

                registry.valueKey = "Port";
                registry.defaultValue = "";
                this.Port = registry.value.SafeInt(8383);

                registry.valueKey = "SavePasswords";
                // The registry default here is true, but SafeBool falls back to false if the value
                // cannot be converted.
                registry.defaultValue = true;
                this.SavePasswords = registry.value.SafeBool(false);

                registry.valueKey = "User";
                registry.defaultValue = "";
                this.User = registry.value.SafeString();

                if (PasswordEncryptionService != null)
                {
                    registry.valueKey = "Password";
                    registry.defaultValue = "";
                    this.Password = PasswordEncryptionService.DecryptString(registry.value.SafeString());
                }

                registry.valueKey = "UpdateMode";
                registry.defaultValue = UpdateModes.Realtime.ToString();
                UpdateModes um;
                if (Enum.TryParse((registry.value.SafeString()), out um))
                {
                    this.UpdateMode = um;
                }
                else
                {
                    this.UpdateMode = UpdateModes.Realtime;
                }

                registry.valueKey = "ConnectionTimeout";
                registry.defaultValue = 15;
                this.ConnectionTimeout = registry.value.SafeInt(15);

                registry.valueKey = "CommandTimeout";
                registry.defaultValue = 40;
                this.CommandTimeout = registry.value.SafeInt(40);

                registry.valueKey = "UseDataCompression";
                registry.defaultValue = 1;
                // The registry default is 1, while the conversion fallback is false.
                this.UseDataCompression = registry.value.SafeBool(false);


            }
        }


        /// <summary>
        /// Uses the same two stores in the same order as LoadSettings, so a value written here is
        /// read back from the same place.
        /// </summary>
        public void SaveSettings()
        {
            if (Globals.SaveSetting != null)
            {

                Globals.SaveSetting("Server", Server);
                Globals.SaveSetting("Port", Port.ToString());
                Globals.SaveSetting("User", User);
                Globals.SaveSetting("SavePasswords", SavePasswords.ToInt().ToString());
                // When passwords may not be saved, an empty value is written, which overwrites any
                // earlier stored password.
                if (CanSavePasswords)
                    Globals.SaveSetting("Password", PasswordEncryptionService.EncryptString(Password));
                else
                    Globals.SaveSetting("Password", string.Empty);

                Globals.SaveSetting("UpdateMode", this.UpdateMode.ToString());
                Globals.SaveSetting("ConnectionTimeout", this.ConnectionTimeout.ToString());
                Globals.SaveSetting("CommandTimeout", this.CommandTimeout.ToString());
                Globals.SaveSetting("UseDataCompression", this.UseDataCompression.ToInt().ToString());
            }
            else if (!String.IsNullOrEmpty(Globals.RegistrySectionKey))
            {
                // Assigning value writes under the valueKey set just before it, so each key must
                // be set before its value.
                Foundation.KSRegistry registry = new Foundation.KSRegistry();
                registry.sectionKey = Globals.RegistrySectionKey;
                registry.valueKey = "Server";
                registry.defaultValue = "";
                registry.value = Server;

                registry.valueKey = "Port";
                registry.defaultValue = "";
                registry.value = Port.ToString();

                registry.valueKey = "SavePasswords";
                registry.defaultValue = 0;
                registry.value = SavePasswords.ToInt();

                registry.valueKey = "User";
                registry.defaultValue = "";
                registry.value = User;

                if (CanSavePasswords)
                {
                    registry.valueKey = "Password";
                    registry.defaultValue = "";
                    registry.value = PasswordEncryptionService.EncryptString(Password);
                }
                else
                {
                    registry.valueKey = "Password";
                    registry.defaultValue = "";
                    registry.value = "";
                }

                registry.valueKey = "UpdateMode";
                registry.defaultValue = UpdateModes.Realtime;
                registry.value = UpdateMode.ToString();

                registry.valueKey = "ConnectionTimeout";
                registry.defaultValue = 20;
                registry.value = ConnectionTimeout;

                registry.valueKey = "CommandTimeout";
                registry.defaultValue = 40;
                registry.value = CommandTimeout;

                registry.valueKey = "UseDataCompression";
                registry.defaultValue = 1;
                registry.value = UseDataCompression.ToInt();
            }
        }


        /// <summary>
        /// Create Database User
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public bool CreateDatabaseUser(string UserName, string Password)
        {
            try { 
                return true;
            } catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Remove a database user
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public bool DeleteDatabaseUser(string UserName)
        {
            // Rejects an empty name, and the ToLower comparison blocks "sa" in any letter case.
            if (UserName == "")
                throw new Exception("Empty user specified.");

            if (UserName.ToLower() == "sa")
                throw new Exception("User 'sa' cannot be deleted.");

            try
            {
                return true;
            } catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool ChangeDatabasePassword(string UserName, string OldPassword, string NewPassword)
        {
            try
            {
                return true;
            } catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool UserExists()
        {
            return false;
        }

        public int CreateUserRecord()
        {
            int result = 0;


            try
            {

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DeleteUserRecord(string strLogIn)
        {
            // An empty login is rejected before anything else runs.
            if (strLogIn == "")
                throw new Exception("DeleteUserRecord: Empty user specified");

            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public bool UpdatePassword()
        {
            return true;

        }

        /// <summary>
        /// Disposal closes the connection through Disconnect after the base cleanup, which also
        /// clears the cached user values.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            base.CleanupManagedResources();

            Disconnect();
        }
    }
}
