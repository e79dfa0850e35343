/*
 * Keeps a client-side record of users learned from server notifications in two collections: a
 * thread-safe dictionary keyed by login for lookup, and a list sorted by display name and then
 * login for display. AddOrUpdate and RemoveUser take the login from a notification's sender
 * address and change both collections together. They report what changed as flags that can be
 * combined. Clear empties both collections.
 */
using IS.Foundation;
using IS.Gantt.CommandApi;
using Pfz.Collections;
using System.Collections.Generic;

namespace IS.Gantt.PppClient.Client
{
	public class UserItemComparerByAlphabet : IComparer<UserInfo>
	{
		public int Compare(UserInfo user1, UserInfo user2)
		{
			// A null on either side counts as equal, so nulls get no defined order.
			if (user1 == null || user2 == null)
			{
				return 0;
			}

			var result = user1.DisplayName.CompareTo(user2.DisplayName);

			// Equal display names fall back to login, so namesakes still sort in a fixed order:
			// for example "Ann"/"a1" comes before "Ann"/"b2".
			if (result == 0)
			{
				return user1.Login.CompareTo(user2.Login);
			}

			return result;
		}
	}


	public class UserInfoManager : DisposableObject
	{
		#region Public fields

		/// <summary>
		/// Dictionary of users logged on to the server.
		/// </summary>
		public ThreadSafeDictionary<string, UserInfo> DictInfos { get; private set; }
		/// <summary>
		/// Sorted list of users logged on to the server.
		/// </summary>
		public BinarySortedList<UserInfo> Items { get; private set; }

		#endregion Public fields

		#region Construction and disposal

		public UserInfoManager()
		{
			DictInfos = new ThreadSafeDictionary<string, UserInfo>();
			Items = new BinarySortedList<UserInfo>(new UserItemComparerByAlphabet());
		}

		protected override void CleanupUnmanagedResources()
		{
			base.CleanupUnmanagedResources();
		}

		#endregion Construction and disposal

		#region Public methods

		/// <summary>
		/// The values are bit flags, so AddOrUpdate can return StatusUpdate | NameUpdate (value 6)
		/// when both the status and the name changed.
		/// </summary>
		[System.Flags]
		public enum UpdateResults
		{
			Unchanged = 0,
			Error = 1,
			StatusUpdate = 2,
			NameUpdate = 4,
			Added = 8,
			Removed = 16
		}

		public UpdateResults AddOrUpdate(Notification notify)
		{
			if (notify == null || string.IsNullOrEmpty(notify.From))
			{
				return UpdateResults.Unchanged;
			}

			// The login is the key shared by both collections, and a notification without one is
			// ignored.
			string login = Address.AddressLogin(notify.From);

			if (string.IsNullOrEmpty(login))
			{
				return UpdateResults.Unchanged;
			}

			var result = UpdateResults.Unchanged;

			UserInfo userInfo;

			if (DictInfos.TryGetValue(login, out userInfo))
			{
				// Changes to status, project key and admin flag all fold into the single
				// StatusUpdate flag.
				if (userInfo.Status != notify.UserStatus)
				{
					userInfo.Status = notify.UserStatus;
					result |= UpdateResults.StatusUpdate;
				}

				if (userInfo.ProjectKey != notify.UserProjectKey)
				{
					userInfo.ProjectKey = notify.UserProjectKey;
					result |= UpdateResults.StatusUpdate;
				}

				if (userInfo.IsAdmin != notify.IsAdmin)
				{
					userInfo.IsAdmin = notify.IsAdmin;
					result |= UpdateResults.StatusUpdate;
				}

				string displayName = Address.AddressDisplayName(notify.From);

				// A new display name moves the user's place in the sort, so the entry is taken out
				// before the name changes and added back afterwards; changing the name in place
				// would leave Items out of sorted order.
				if (displayName != userInfo.DisplayName)
				{
					Items.RemoveAll(p => p.Login == login);
					userInfo.DisplayName = displayName;
					Items.Add(userInfo);
					result |= UpdateResults.NameUpdate;
				}

				return result;
			}

			// A login not yet known creates one entry shared by both collections, and only Added
			// is reported.
			UserInfo ui = new UserInfo
			{
				Login = login,
				DisplayName = Address.AddressDisplayName(notify.From),
				Status = notify.UserStatus,
				ProjectKey = notify.UserProjectKey,
				IsAdmin = notify.IsAdmin,
			};

			Items.Add(ui);
			DictInfos.Add(login, ui);

			return UpdateResults.Added;
		}


		public UpdateResults RemoveUser(Notification notify)
		{
			if (notify == null || string.IsNullOrEmpty(notify.From))
			{
				return UpdateResults.Unchanged;
			}

			string login = Address.AddressLogin(notify.From);

			if (string.IsNullOrEmpty(login))
			{
				return UpdateResults.Unchanged;
			}

			// Items is touched only when the dictionary held the login, so an unknown user gives
			// Unchanged.
			if(DictInfos.Remove(login))
			{
				Items.RemoveAll(p => p.Login == login);

				return UpdateResults.Removed;
			}

			return UpdateResults.Unchanged;
		}

		public UpdateResults Clear()
		{
			try
			{
				// Returns Unchanged when both collections are already empty. Any exception while
				// clearing is logged and returned as Error rather than thrown.
				if (DictInfos.Count == 0 && Items.Count == 0)
				{
					return UpdateResults.Unchanged;
				}

				DictInfos.Clear();
				Items.Clear();

				return UpdateResults.Removed;
			}
			catch (System.Exception ex)
			{
				Logging.LogError(ex);
				return UpdateResults.Error;
			}
		}
		#endregion Public methods
	}
}
