/*
 * Reads user, project and server info out of a command's parallel Data and DataTypes arrays,
 * unpacking once on construction. Each DataTypes entry is compared with a short type name, and the
 * Data entry at the same index is cast to that type.
 */
using System;

namespace IS.Gantt.CommandApi
{
    public class CommandInfoWrapper : IDisposable
    {
        public IGanttCommand Command { get; private set; }
        public UserInfo User { get; private set; }
        public ProjectInfo Project { get; private set; }
        public ServerInfo Server { get; private set; }

        /// <summary>
        /// Short type names, matching GetType().Name as written by CommandWrapper.Pack.
        /// </summary>
        static string searchTypeUser = typeof(UserInfo).Name;
        static string searchTypeProject = typeof(ProjectInfo).Name;
        static string searchTypeServer = typeof(ServerInfo).Name;
        public void Unpack()
        {
            User = null;
            
            Project = null;
            Server = null;
            if (this.Command.Data == null || this.Command.Data.Length < 1 )
            {
               
                return;
            }

            for (int i = 0; i < this.Command.DataTypes.Length; i++)
            {
                // The cast yields null for an object of another type; a later entry of a matched
                // type replaces an earlier one until all three are set and the loop stops.
                if (this.Command.DataTypes[i] == searchTypeUser) User = this.Command.Data[i] as UserInfo;
                else if (this.Command.DataTypes[i] == searchTypeProject) Project = this.Command.Data[i] as ProjectInfo;
                else if (this.Command.DataTypes[i] == searchTypeServer) Server = this.Command.Data[i] as ServerInfo;
                if (User != null && Project != null && Server != null) break;
            }
        }

        public CommandInfoWrapper(IGanttCommand command)
        {
            Command = command;
            Unpack();
        }
        /// <summary>
        /// Empties the command's arrays but keeps User, Project and Server as unpacked.
        /// </summary>
        public void Clear()
        {
            this.Command.Data = null;
            this.Command.DataTypes = null;
        }
        public void Dispose()
        {
            Command = null;
        }

    }

}
