namespace IS.Gantt.CommandApi
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Foundation;
    using Newtonsoft.Json;
    using Pfz.Collections;

    /// <summary>
    /// This class represents a collection of <see cref="UserItem"/>.
    /// </summary>
    [Serializable()]    
    [DataContract]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [JsonArray]
    public class UserItemCollection : FoundationItemCollection<UserItem>
    {
        /// <summary>
        /// The login cache is not serialized; InitializeCollections creates a fresh one.
        /// </summary>
        [NonSerialized]
        private Lazy<ThreadSafeDictionary<string, UserItem>> LoginCache;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserItemCollection" /> class.
        /// </summary>
        public UserItemCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserItemCollection" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public UserItemCollection(IGanttModelContext context)
            : base(context, true)
        {
            // Changes are tracked from construction on, and again after deserialization in
            // AfterDeserialized.
            m_TrackChanges = true;
        }

        /// <summary>
        /// Override this method if you want the model to do custom initialization
        /// of any additional collections.
        /// </summary>
        protected override void InitializeCollections()
        {
            // cannot initialize instance fields here becuase they wouldn't be initialized when
            // created from serializing

            base.InitializeCollections();

            // The cache is created only when absent, so an existing cache and its contents are
            // kept.
            if (this.LoginCache == null)
            {
                // The true argument makes Lazy build the dictionary once, even under concurrent
                // first access.
                this.LoginCache = new Lazy<ThreadSafeDictionary<string, UserItem>>(() => new ThreadSafeDictionary<string, UserItem>(), true);
            }
        }

        #region Override Serialization Throwtheough
        /// <summary>
        /// Called when the entire object has been deserialized from the specified stream.
        /// </summary>
        protected override void AfterDeserialized()
        {
            base.AfterDeserialized();
            m_TrackChanges = true;
        }
        #endregion

        #region Override KeyCache methods
        /// <summary>
        /// Adds an item to the keycache
        /// If an item with that key already exists, returns <see langword="false"/>.
        /// </summary>
        /// <param name="item">Item to add to list.</param>
        /// <returns>True if added, otherwise false.</returns>
        protected override bool AddItemToKeyCache(UserItem item)
        {
            // Users without a login are rejected before the base key cache sees them.
            if (item.Login.IsNullOrEmpty())
            {
                return false;
            }

            // The key is lower-cased here as well, so the cache key never depends on how Login was
            // assigned.
            string login = item.Login.ToLowerInvariant();

            // only add, if we don't find an item with the same login
            if (this.LoginCache.Value.ContainsKey(login))
            {
                return false;
            }

            // add the item to the cache using its login
            bool success = base.AddItemToKeyCache(item);
            // The login is recorded only after the base cache accepts the item, so both caches
            // hold the same users. If TryAdd loses a race for the same login, the failure is only
            // logged and success is still returned.
            if (success && !this.LoginCache.Value.TryAdd(login, item))
            {
                Logging.LogError(new Exception("AddItemToKeyCache failed in UseritemCollection: Couldn't add LogOn."), "Inline");
            }

            return success;
        }

        /// <summary>
        /// Tries to remove an item from the cache.
        /// Also removes the item from the login cache.
        /// </summary>
        /// <param name="item">The item to be removed.</param>
        /// <returns>If the item was removed.</returns>
        protected override bool RemoveItemFromKeyCache(UserItem item)
        {
            // The login entry is dropped only when the base cache actually held the item.
            bool success = base.RemoveItemFromKeyCache(item);

            if (success && !item.Login.IsNullOrEmpty())
            {
                this.LoginCache.Value.Remove(item.Login.ToLowerInvariant());
            }

            return success;
        }

        /// <summary>
        /// Rebuilds the keycache.
        /// </summary>
        protected override void RebuildKeyCache()
        {
            base.RebuildKeyCache();

            // The check avoids creating the dictionary only to empty it.
            if (this.LoginCache.IsValueCreated)
            {
                this.LoginCache.Value.Clear();
            }

            if (this.Count == 0)
            {
                return;
            }

            foreach (UserItem item in this)
            {
                if (item == null || item.IsDisposed || item.Login.IsNullOrEmpty())
                {
                    continue;
                }

                // make sure the login exists at all
                // WORKAROUND we shouldn't add users without login (#21267)
                string login = item.Login.ToLowerInvariant();
                // The first user with a given login wins and later duplicates are skipped, whereas
                // AddItemToKeyCache rejects them outright.
                if (!this.LoginCache.Value.ContainsKey(login))
                {
                    this.LoginCache.Value.Add(login, item);
                }
            }
        }
        #endregion

        #region Collection method overrides
        /// <summary>
        /// This method clears the cache (and removes all of its elements).
        /// </summary>
        protected override void ClearItems()
        {
            // The login cache is emptied before the items so both stay in step; the check avoids
            // creating it just to clear it.
            if (this.LoginCache.IsValueCreated)
            {
                this.LoginCache.Value.Clear();
            }

            base.ClearItems();
        }
        #endregion

        #region IUserCollection Members        
        /// <summary>
        /// Finds the item by login. It's similar to a call to <see cref="Contains(UserItem)" /> but is not case-sensitive.
        /// </summary>
        /// <param name="login">The user login to be found.</param>
        /// <returns>
        /// The matching <see cref="UserItem" /> or <see langword="null" />.
        /// </returns>
        public virtual UserItem FindItemByLogIn(string login)
        {
            if (string.IsNullOrEmpty(login) )
            {
                return null;
            }

            UserItem retval = null;

            // Lower-casing makes the lookup case-insensitive: "Alice" finds the user stored as
            // "alice".
            if (LoginCache.Value.TryGetValue(login.ToLowerInvariant(), out retval))
            {
                return retval;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Determines whether this instance contains a user where <see cref="UserItem.Login"/>
        /// is equal to the <paramref name="login"/>.
        /// </summary>
        /// <param name="login">The login to verify.</param>
        /// <returns>
        ///   <c>true</c> if this instance contains the login; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsLogin(string login)
        {
            // An empty or null login is never contained.
            if (string.IsNullOrEmpty(login))
            {
                return false;
            }

            return this.LoginCache.Value.ContainsKey(login.ToLowerInvariant());
        }
    }
}
