/*
 * Builds Notification objects for user, project, task, resource, calendar, baseline, chat, log and
 * system events. Sender details come from a UserInfo, and captions and body templates come from
 * the Resources strings. Most methods fill From with Address.Create(login, display name), copy
 * IsAdmin, UserProjectKey and UserStatus, and set Name to one of the class's string constants. The
 * batch CreateNotification either folds a change list into one ClusterUpdate or maps each item
 * through the single-item overload, which picks Name and Caption from the item's ItemType and
 * ChangeType. The shared limit MaxNotificationsPerUpdate, set in the static constructor, decides
 * which path a batch takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.Foundation;
using IS.Gantt.CommandApi;
using IS.Gantt.PppClient.Properties;

namespace IS.Gantt.PppClient
{
    /// <summary>
    /// The only state is the two static members, and every factory method builds a fresh
    /// Notification. The string constants below are the values written into Notification.Name, so
    /// renaming one changes the Name that receivers get.
    /// </summary>
    public class NotificationFactory
    {
        public const string Notification = "Notification";

        // init notifications
        public const string InitNotifications = "InitNotifications";
        public const string EndNotifications = "EndNotifications";

        // log message notification
        public const string LogMessageNotification = "LogMessageNotification";

        // user events
        public const string UserLoggedIn = "UserLoggedIn";
        public const string UserLoggedOut = "UserLoggedOut";
        public const string UserJoinedProject = "UserJoinedProject";
        public const string ManagerJoinedProject = "ManagerJoinedProject";
        public const string UserStatusUpdate = "UserStatusUpdate";

        // project events
        public const string ProjectCreated = "ProjectCreated";
        public const string ProjectModified = "ProjectModified";
        public const string ProjectDeleted = "ProjectDeleted";

        // server backup events
        public const string ServerBackupCompleted = "ServerBackupCompleted";

        // task events
        public const string TaskProgressChanged = "TaskProgressChanged";
        public const string TaskStatusChanged = "TaskStatusChanged";
        public const string MilestoneAccomplished = "MilestoneAccomplished";
        public const string ProjectStatusChanged = "ProjectStatusChanged";
        public const string TaskAdded = "TaskAdded";
        public const string TaskModified = "TaskModified";
        public const string TaskDeleted = "TaskDeleted";
        public const string TaskMoved = "TaskMoved";
        public const string TaskResized = "TaskResized";
        // resource events
        public const string ResourceAdded = "ResourceAdded";
        public const string ResourceModified = "ResourceModified";
        public const string ResourceDeleted = "ResourceDeleted";
        public const string ResourceCalendarChanged = "ResourceCalendarChanged";
        // group events
        public const string GroupAdded = "GroupAdded";
        public const string GroupDeleted = "GroupDeleted";
        // calendar events
        public const string CalendarAdded = "CalendarAdded";
        public const string CalendarModified = "CalendarModified";
        public const string CalendarDeleted = "CalendarDeleted";
        // baseline events
        public const string ProjectBaselineCreated = "ProjectBaselineCreated";
        public const string ProjectBaselineDeleted = "ProjectBaselineDeleted";

        // cluster events
        public const string ClusterUpdate = "ClusterUpdate";
        /// <summary>
        /// These are used instead of TaskProgressChanged, TaskStatusChanged and
        /// ProjectStatusChanged when the data item reports IsDegraded. StatusDegraded is shared by
        /// task and project items, so only the Caption tells them apart.
        /// </summary>
        public const string ProgressDegraded = "ProgressDegraded";
        public const string StatusDegraded = "StatusDegraded";

        // chat message
        public const string ChatMessage = "ChatMessage";

        // system user alias
        public const string System = "system";

        // client message
        public const string Information = "Information";
        public const string Warning = "Warning";
        public const string Error = "Error";
        public const string Debug = "Debug";
        public const string Verbose = "Verbose";

        // static
        public static NotificationFactory Instance;
        // 最大notification数量
        public static int MaxNotificationsPerUpdate;

        /// <summary>
        /// Runs once before the type is first used. Instance comes from the Singleton helper, and
        /// the batch threshold starts at 5.
        /// </summary>
        static NotificationFactory()
        {
            Instance = Singleton<NotificationFactory>.Instance;
            // The field is public and not readonly, so any caller can change the threshold. With
            // 5, up to five items are reported one by one and a sixth switches the batch to a
            // single cluster update.
            MaxNotificationsPerUpdate = 5;
        }

        /// <summary>
        /// Create client connection notification
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public Notification CreateNotification(UserInfo user)
        {
            // This is the base notification with only sender fields. Name, Caption and Body stay
            // unset for the caller to fill, as CreateLogMessageNotification does.
            return new Notification()
            {
                From = Address.Create(user.Login, user.DisplayName),
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey,
                UserStatus = user.Status
            };
        }

        /// <summary>
        /// Create task/resource/group change notification
        /// </summary>
        /// <param name="items"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public Notification[] CreateNotification(NotificationDataItem[] items, UserInfo user)
        {
            // A null or empty list yields null rather than an empty array, so callers must check
            // for null.
            if (items.IsNullOrEmpty()) return null;

            Notification[] notifications = null;
            // The test is strictly greater: 5 items go out one by one, while 6 or more become one
            // ClusterUpdate carrying the whole array in Items.
            if (items.Length > NotificationFactory.MaxNotificationsPerUpdate) // 超过NotificationFactory.MaxNotificationsPerUpdate,集群通知，一次通知所有变化
            {
                // Only TaskItem and ResourceItem entries are counted for the body text. Group,
                // calendar, baseline and project items still travel in Items but add to neither
                // number, and unknown types don't throw here because the single-item overload is
                // never called. Example: 4 TaskItem, 2 ResourceItem and 1 GroupItem give counts 4
                // and 2.
                int taskCount = items.OfType<NotificationDataItem>().Count(data => data.ItemType == "TaskItem");
                int resourceCount = items.OfType<NotificationDataItem>().Count(data => data.ItemType == "ResourceItem");

                // The "n0" format gives whole numbers with the current culture's group separator;
                // for example, 1234 becomes "1,234" under en-US. The two strings fill the
                // ClusterUpdateBody placeholders in task, then resource, order.
                Notification notification = new Notification()
                {
                    Name = NotificationFactory.ClusterUpdate,
                    From = Address.Create(user.Login, user.DisplayName),
                    IsAdmin = user.IsAdmin,
                    UserProjectKey = user.ProjectKey,
                    UserStatus = user.Status,
                    Items = items,
                    Caption = Resources.ClusterUpdateCaption,
                    Body = String.Format(Resources.ClusterUpdateBody, taskCount.ToString("n0"), resourceCount.ToString("n0"))
                };

                // The single cluster notification is wrapped in a one-element array so both
                // branches return the same shape.
                notifications = new Notification[] { notification };
            }
            else // 逐条通知
            {
                List<Notification> list = new List<Notification>(new Notification[] { });
                // Each item becomes its own notification, in input order. An item with an
                // unrecognised ItemType throws from the single-item overload and aborts the whole
                // batch.
                foreach (var i in items)
                {
                    list.Add(CreateNotification(i, user));
                }
                notifications = list.OfType<Notification>().ToArray();

                if (notifications.Length == 0) return null;
            }

            return notifications;
        }

        /// <summary>
        /// Create data change notification
        /// </summary>
        /// <param name="item"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public Notification CreateNotification(NotificationDataItem item, UserInfo user)
        {
            // Items always wraps just this one item and Body is its ItemName, so the branches
            // below only set Name and Caption.
            Notification notification = new Notification()
            {
                From = Address.Create(user.Login, user.DisplayName),
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey,
                UserStatus = user.Status,
                Items = new NotificationDataItem[] { item },
                Body = item.ItemName
            };

            // ItemType is compared as exact, case-sensitive strings. A ChangeType not listed under
            // its ItemType matches no case, so Name and Caption are left unassigned rather than
            // raising an error.
            if (item.ItemType == "TaskItem")
            {
                switch (item.ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                        notification.Name = TaskAdded;
                        notification.Caption = Resources.TaskAddedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Modified:
                        notification.Name = TaskModified;
                        notification.Caption = Resources.TaskModifiedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Deleted:
                        notification.Name = TaskDeleted;
                        notification.Caption = Resources.TaskDeletedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.ProgressChange:
                        // Degraded progress gets the ProgressDegraded name but a task-specific
                        // caption.
                        if (item.IsDegraded)
                        {
                            notification.Name = ProgressDegraded;
                            notification.Caption = Resources.TaskProgressDegradedCaption;
                        }
                        else
                        {
                            notification.Name = TaskProgressChanged;
                            notification.Caption = Resources.TaskProgressChangedCaption;
                        }
                        break;
                    case NotificationDataItem.ChangeTypes.StatusChange:
                        if (item.IsDegraded)
                        {
                            notification.Name = StatusDegraded;
                            notification.Caption = Resources.TaskStatusDegradedCaption;
                        }
                        else
                        {
                            notification.Name = TaskStatusChanged;
                            notification.Caption = Resources.TaskStatusChangedCaption;
                        }
                        break;
                }
            }
            else if (item.ItemType == "ResourceItem")
            {
                switch (item.ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                        notification.Name = ResourceAdded;
                        notification.Caption = Resources.ResourceAddedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Modified:
                        notification.Name = ResourceModified;
                        notification.Caption = Resources.ResourceModifiedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Deleted:
                        notification.Name = ResourceDeleted;
                        notification.Caption = Resources.ResourceDeletedCaption;
                        break;
                }
            }
            else if (item.ItemType == "GroupItem")
            {
                // Groups only report Added and Deleted, so a Modified group change leaves Name and
                // Caption unassigned.
                switch (item.ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                        notification.Name = GroupAdded;
                        notification.Caption = Resources.GroupAddedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Deleted:
                        notification.Name = GroupDeleted;
                        notification.Caption = Resources.GroupDeletedCaption;
                        break;
                }
            }
            else if (item.ItemType == "Calendar")
            {
                switch (item.ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                        notification.Name = CalendarAdded;
                        notification.Caption = Resources.CalendarAddedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Modified:
                        notification.Name = CalendarModified;
                        notification.Caption = Resources.CalendarModifiedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Deleted:
                        notification.Name = CalendarDeleted;
                        notification.Caption = Resources.CalendarDeletedCaption;
                        break;
                }
            }
            else if (item.ItemType == "Baseline")
            {
                switch (item.ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                        notification.Name = ProjectBaselineCreated;
                        notification.Caption = Resources.ProjectBaselineCreatedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Deleted:
                        notification.Name = ProjectBaselineDeleted;
                        notification.Caption = Resources.ProjectBaselineDeletedCaption;
                        break;
                }
            }
            else if (item.ItemType == "ProjectSettings")
            {
                // Project settings changes map to project-level names. A degraded StatusChange
                // reuses StatusDegraded, the same Name as degraded tasks, with a project caption.
                switch (item.ChangeType)
                {
                    case NotificationDataItem.ChangeTypes.Added:
                        notification.Name = ProjectCreated;
                        notification.Caption = Resources.ProjectCreatedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Modified:
                        notification.Name = ProjectModified;
                        notification.Caption = Resources.ResourceModifiedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.Deleted:
                        notification.Name = ProjectDeleted;
                        notification.Caption = Resources.ProjectDeletedCaption;
                        break;
                    case NotificationDataItem.ChangeTypes.StatusChange:
                        if (item.IsDegraded)
                        {
                            notification.Name = StatusDegraded;
                            notification.Caption = Resources.ProjectStatusDegradedCaption;
                        }
                        else
                        {
                            notification.Name = ProjectStatusChanged;
                            notification.Caption = Resources.ProjectStatusChangedCaption;
                        }
                        break;
                }
            }
            else
            {
                // Any ItemType outside the six listed strings is rejected with a plain Exception.
                throw new Exception("CreateNotification: Unknown Data Type.");
            }

            return notification;
        }

        public Notification CreateProjectCreatedNotification(UserInfo user, ProjectInfo project)
        {
            // A null user or project throws ArgumentNullException here, whereas the deleted
            // variant returns null for the same input.
            if (user == null || project == null)
            {
                throw new ArgumentNullException("CreateProjectCreatedNotification");
            }

            string from = user.DisplayName;
            if (String.IsNullOrEmpty(from))
            {
                from = user.Login;
            }

            // Body is the project name, and From passes DisplayName to Address.Create as given.
            return new Notification()
            {
                Name = ProjectCreated,
                From = Address.Create(user.Login, user.DisplayName),
                Caption = Resources.ProjectCreatedCaption,
                Body = project.Name,
                UserStatus = user.Status,
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey,
            };
        }

        public Notification CreateProjectDeletedNotification(UserInfo user, ProjectInfo project)
        {

            // Returns null instead of throwing when either argument is missing, so callers must
            // handle a null result.
            if (user == null || project == null)
            {
                return null;
            }

            string from = user.DisplayName;
            if (String.IsNullOrEmpty(from))
            {
                from = user.Login;
            }

            return new Notification()
            {
                Name = ProjectDeleted,
                From = Address.Create(user.Login, user.DisplayName),
                Caption = Resources.ProjectDeletedCaption,
                Body = project.Name,
                UserStatus = user.Status,
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey
            };
        }

        public Notification CreateProjectBaselineCreatedNotification(UserInfo user, string text)
        {
            // With no user, the notification has no sender: From, UserStatus, IsAdmin and
            // UserProjectKey keep their defaults, and only Name, Caption and the given text are
            // set.
            if (user == null)
            {
                Notification systemNotification = new Notification()
                {
                    Name = ProjectBaselineCreated,
                    Caption = Resources.ProjectBaselineCreatedCaption,
                    Body = text,
                };
                return systemNotification;
            }

            return new Notification()
            {
                Name = ProjectBaselineCreated,
                From = Address.Create(user.Login, user.DisplayName),
                Caption = Resources.ProjectBaselineCreatedCaption,
                Body = text,
                UserStatus = user.Status,
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey
            };
        }

        public Notification CreateProjectBaselineDeletedNotification(UserInfo user, string text)
        {
            // Same null-user handling as the baseline-created case, with the deleted name and
            // caption.
            if (user == null)
            {
                Notification systemNotification = new Notification()
                {
                    Name = ProjectBaselineDeleted,
                    Caption = Resources.ProjectBaselineDeletedCaption,
                    Body = text
                }; ;

                return systemNotification;
            }

            return new Notification()
            {
                Name = ProjectBaselineDeleted,
                From = Address.Create(user.Login, user.DisplayName),
                Caption = Resources.ProjectBaselineDeletedCaption,
                Body = text,
                UserStatus = user.Status,
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey
            };
        }
        /// <summary>
        /// Create chat notification
        /// </summary>
        /// <param name="user"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public Notification CreateChatNotification(UserInfo user, string toAddress, string body)
        {
            // A sender is required, but toAddress and body are passed through unchecked.
            if (user == null)
            {
                throw new ArgumentNullException("CreateChatNotification");
            }

            string from = user.DisplayName;
            if (String.IsNullOrEmpty(from))
            {
                from = user.Login;
            }

            // Chat has an empty caption and the message text as Body, and To carries the recipient
            // address as given.
            return new Notification()
            {
                Name = ChatMessage,
                From = Address.Create(user.Login, user.DisplayName),
                To = toAddress,
                Caption = string.Empty,
                Body = body,
                UserStatus = user.Status,
                IsAdmin = user.IsAdmin,
                UserProjectKey = user.ProjectKey
            };
        }

        // pppadmin
        public Notification CreateUserLoggedInNotification(UserInfo user)
        {
            // Login and logout notifications differ only in Name and Caption; both put the user's
            // display name in Body.
            return new Notification()
            {
                Name = UserLoggedIn,
                From = Address.Create(user.Login, user.DisplayName),
                UserProjectKey = user.ProjectKey,
                IsAdmin = user.IsAdmin,
                UserStatus = user.Status,
                Caption = Resources.UserLoggedInCaption,
                Body = user.DisplayName
            };
        }

        public Notification CreateUserLoggedOutNotification(UserInfo user)
        {
            return new Notification()
            {
                Name = UserLoggedOut,
                From = Address.Create(user.Login, user.DisplayName),
                UserProjectKey = user.ProjectKey,
                IsAdmin = user.IsAdmin,
                UserStatus = user.Status,
                Caption = Resources.UserLoggedOutCaption,
                Body = user.DisplayName
            };
        }

        public Notification CreateUserStatusNotification(UserInfo user)
        {
            // The status update carries the user's current state in UserStatus with an empty
            // caption.
            return new Notification()
            {
                Name = UserStatusUpdate,
                From = Address.Create(user.Login, user.DisplayName),
                UserProjectKey = user.ProjectKey,
                IsAdmin = user.IsAdmin,
                UserStatus = user.Status,
                Caption = String.Empty,
                Body = user.DisplayName
            };
        }

        public Notification CreateUserJoinedProjectNotification(UserInfo user, ProjectInfo project, string currentProjectKey)
        {
            // When the user's current project is this project and the project's Manager equals the
            // user's Login, the manager variant is returned instead.
            if (user != null
                && project != null
                && user.ProjectKey == project.Key
                && project.Manager == user.Login)
            {
                return CreateManagerJoinedProjectNotification(user);
            }

            // The display name falls back to the login when empty. Unlike most methods here, this
            // fallback name also goes into From.
            string userName = user.DisplayName;
            if (String.IsNullOrEmpty(userName))
            {
                userName = user.Login;
            }

            string body = "";
            // Joining a project other than the one currentProjectKey names uses the body with both
            // the user and project names. Joining the current project uses the user-only body.
            if (currentProjectKey != project.Key)
            {
                body = String.Format(Resources.UserJoinedProjectBody, userName, project.Name);
            }
            else
            {
                body = String.Format(Resources.UserJoinedCurrentProjectBody, userName);
            }

            return new Notification()
            {
                Name = UserJoinedProject,
                From = Address.Create(user.Login, userName),
                UserProjectKey = user.ProjectKey,
                IsAdmin = user.IsAdmin,
                UserStatus = user.Status,
                Caption = Resources.UserJoinedProjectCaption,
                Body = body
            };
        }

        public Notification CreateManagerJoinedProjectNotification(UserInfo user)
        {
            // The login fallback is used only for the body text; From still gets the raw
            // DisplayName.
            string userName = user.DisplayName;
            if (String.IsNullOrEmpty(userName))
            {
                userName = user.Login;
            }

            return new Notification()
            {
                Name = ManagerJoinedProject,
                From = Address.Create(user.Login, user.DisplayName),
                UserProjectKey = user.ProjectKey,
                IsAdmin = user.IsAdmin,
                UserStatus = user.Status,
                Caption = Resources.ManagerJoinedProjectCaption,
                Body = String.Format(Resources.UserJoinedCurrentProjectBody, userName)
            };
        }

        public Notification CreateServerBackupCompletedNotification(string fromAddress)
        {
            // From is the given address string used directly, and the result of
            // Address.AddressDisplayName for it fills the body template.
            return new Notification()
            {
                Name = ServerBackupCompleted,
                From = fromAddress,
                Caption = Resources.ServerBackupCompletedCaption,
                Body = String.Format(Resources.ServerBackupCompletedBody, Address.AddressDisplayName(fromAddress))
            };
        }

        public Notification CreateMilestoneAccomplishedNotification(string fromAddress, NotificationDataItem item)
        {
            // The item is required because its ItemName fills the body; fromAddress is not
            // checked.
            if (item == null)
            {
                throw new ArgumentNullException();
            }

            return new Notification()
            {
                Name = MilestoneAccomplished,
                From = fromAddress,
                Items = new NotificationDataItem[] { item },
                Caption = Resources.MilestoneAccomplishedCaption,
                Body = String.Format(Resources.MilestoneAccomplishedBody, item.ItemName)
            };
        }

        public Notification CreateInformationNotification(string body)
        {
            // For system-originated messages, From is the resource's system name rather than an
            // address built from a user, and UserStatus is Detached. The information, warning and
            // error methods differ only in Name and Caption.
            return new Notification()
            {
                Name = Information,
                UserStatus = UserConnectionStatus.Detached,
                From = Resources.SystemName,
                Caption = Resources.InformationCaption,
                Body = body
            };
        }

        public Notification CreateWarningNotification(string body)
        {
            return new Notification()
            {
                Name = Warning,
                UserStatus = UserConnectionStatus.Detached,
                From = Resources.SystemName,
                Caption = Resources.WarningCaption,
                Body = body
            };
        }

        public Notification CreateErrorNotification(string body)
        {
            return new Notification()
            {
                Name = Error,
                UserStatus = UserConnectionStatus.Detached,
                From = Resources.SystemName,
                Caption = Resources.ErrorCaption,
                Body = body
            };
        }

        public Notification CreateInitNotifications(string login, string userName, UserConnectionStatus status, bool isAdmin)
        {
            // Carries only the sender identity, connection status and admin flag, with no caption
            // or body.
            return new Notification()
            {
                Name = InitNotifications,
                From = Address.Create(login, userName),
                UserStatus = status,
                IsAdmin = isAdmin
            };
        }

        public Notification CreateEndNotifications()
        {
            // Has no sender, caption or body; UserStatus is set to None.
            return new Notification()
            {
                Name = EndNotifications,
                UserStatus = UserConnectionStatus.None
            };
        }

        public Notification CreateLogMessageNotification(LogMessage message, UserInfo user, ProjectInfo project)
        {
            // A level of None or empty text produces no notification and returns null.
            if (message.Level == LogLevels.None || String.IsNullOrEmpty(message.Text))
            {
                return null;
            }

            // user
            if (user == null)
            {
                user = new UserInfo()
                {
                    DisplayName = NotificationFactory.System,
                    Status = UserConnectionStatus.Detached
                };
            }

            Notification notification = CreateNotification(user);
            // Name joins the constant and the level; for example, a level named Warning gives
            // "LogMessageNotification:Warning".
            notification.Name = string.Format("{0}:{1}", NotificationFactory.LogMessageNotification, message.Level);

            if (project != null)
            {
                // For example, level Error on a project named Plan A gives the caption [Error]
                // "Plan A".
                notification.Caption = "[" + message.Level + "] \"" + project.Name + "\"";
            }
            else
            {
                notification.Caption = "[" + message.Level + "]";
            }

            // Without Args the text is used verbatim, so braces in it are never treated as
            // placeholders. With Args, String.Format runs first, which throws FormatException on a
            // placeholder index beyond the arguments. Tabs in the result then become ", ", so
            // "a\tb" becomes "a, b".
            if (message.Args == null)
            {
                notification.Body = message.Text;
            }
            else
            {
                notification.Body = String.Format(message.Text, message.Args).Replace("\t", ", ");
            }
            // The notification keeps the log message's own time.
            notification.Timestamp = message.Timestamp;

            return notification;
        }
    }
}
