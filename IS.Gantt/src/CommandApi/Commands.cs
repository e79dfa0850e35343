/*
 * Lists command names as string constants, each equal to its own field name, and creates commands
 * from them; CreateCommand wraps a name and a project key in a new GanttCommand.
 */
using Newtonsoft.Json;
namespace IS.Gantt.CommandApi
{
    public static class Commands
    {

        /// <summary>
        /// Being const, these values are compiled into every assembly that uses them, so changing
        /// one needs those assemblies rebuilt too.
        /// </summary>
        public const string ServerError = "ServerError";
        public const string ClientError = "ClientError";
        public const string PromoteChanges = "PromoteChanges";
        public const string PromoteUserInfo = "PromoteUserInfo";
        public const string ServerBroadcast = "ServerBroadcast";
        public const string UserStatusUpdate = "UserStatusUpdate";
        /// <summary>
        /// The present-tense names and the past-tense ProjectAdded and ProjectDeleted are distinct
        /// strings, so a handler matching one does not match the other.
        /// </summary>
        public const string AddProject = "AddProject";
        public const string DeleteProject = "DeleteProject";
        public const string ClearProjects = "ClearProjects";
        public const string ProjectAdded = "ProjectAdded";
        public const string ProjectDeleted = "ProjectDeleted";
        public const string GetProjectInfo = "GetProjectInfo";
        public const string ListProjects = "ListProjects";
        public const string OpenProject = "OpenProject";

        public const string UpdateProjectSettings = "UpdateProjectSettings";
        public const string Undo = "Undo";
        public const string Redo = "Redo";
        public const string Welcome = "Welcome";
        public const string DeleteUser = "DeleteUser";
        public const string AddUser = "AddUser";
        public const string UpdateUser = "UpdateUser";
        public const string ClearUsers = "ClearUsers";
        public const string ListUsers = "ListUsers";

        public const string CreateBackUp = "CreateBackUp";
        public const string ListBackUps = "ListBackUps";
        public const string DeleteBackUp = "DeleteBackUp";
        public const string RestoreBackUp = "RestoreBackUp";
        public const string AdvancedServerInfo = "AdvancedServerInfo";

        public const string ImportProjectXml = "ImportProjectXml";


        public const string UserLoggedIn = "UserLoggedIn";
        public const string UserJoinedProject = "UserJoinedProject";
        public const string UserLoggedOut = "UserLoggedOut";

        public const string UserChatMessage = "UserChatMessage";


        /// <summary>
        /// Baseline commands come in the same two forms, CreateBaseline against BaselineCreated and
        /// so on; LoadBaseline has no past-tense partner here.
        /// </summary>
        public const string CreateBaseline = "CreateBaseline";
        public const string DeleteBaseline = "DeleteBaseline";
        public const string UpdateBaseline = "UpdateBaseline";
        public const string LoadBaseline = "LoadBaseline";

        public const string BaselineCreated = "BaselineCreated";
        public const string BaselineDeleted = "BaselineDeleted";
        public const string BaselineUpdated = "BaselineUpdated";

        /// <summary>
        /// The projectKey is passed through unchanged, and nothing here checks that the name is one
        /// of the constants above.
        /// </summary>
        public static IGanttCommand CreateCommand(string command, string projectKey)
        {
            return new GanttCommand(command, projectKey);
        }
    }
}
