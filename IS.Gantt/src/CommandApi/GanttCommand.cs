using System;
using System.Text;
using IS.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IS.Gantt.CommandApi
{
	
	/// <summary>
	/// Represenst a command apply to the Gantt Outline Object
	/// </summary>
	public class GanttCommand : IGanttCommand
	{
		#region Properties
		#region Metadata
		public string Key { get; private set; }

		public string Text { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// The Newtonsoft serializer writes enum names rather than numeric values.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public GanttCommandType CommandType { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public GanttCommandScope CommandScope { get; set; }

		/// <summary>
		/// Represents the web service server this command is part of
		/// </summary>
		public string ServerKey { get; set; }

		/// <summary>
		/// Represents the remote project this command is part of
		/// </summary>
		public string ProjectKey { get; set; }

		/// <summary>
		/// Used to validate that the remote project and local process are of the same
		/// layout version prior to command execution
		/// </summary>
		public int LayoutVersion { get; set; }
		#endregion

		#region Command
		/// <summary>
		/// Command and Parameters.
		/// </summary>
		public virtual string Command { get; set; }

		public virtual object[] Parameters { get; set; }
		#endregion

		#region Command Data
		public virtual object[] Data { get; set; }

		public virtual string[] DataTypes { get; set; }
		#endregion

		#region Command ExecutionState
		/// <summary>
		/// A command can contain multiple statements. The Namespace holds the actual name space to our <c>Command</c>
		/// </summary>
		public virtual string Namespace { get; set; }

		public virtual int LineNumber { get; set; }

		/// <summary>
		/// State used to track command execution
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public virtual ExecutionStates Status { get; set; }

		/// <summary>
		/// Represents the status of this command and its associated execution
		/// </summary>
		public virtual int ErrCode { get; set; }

		/// <summary>
		/// Custom string associated with error condition
		/// </summary>
		public virtual string ErrMsg { get; set; }

		public virtual DateTime TimeCreated { get; set; }

		public virtual DateTime TimeExecuted { get; set; }

		public virtual DateTime TimeCompleted { get; set; }

		public double OffsetHours { get; set; }

		public virtual string Reserved { get; set; }
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// For JSON deserialization
		/// </summary>
		protected GanttCommand() : this(null, null)
		{
		}

		public GanttCommand(string command) : this(command, null)
		{
		}

		// for remote project construction
		public GanttCommand(string command, string projectKey)
		{
			DateTime dtUtc = DateTime.UtcNow;
			TimeCreated = dtUtc.SafeUniversalDateTime();
			// Local time minus UTC for the same instant as TimeCreated, in hours, so it reflects
			// daylight saving in force at creation. A local zone of UTC+5:30 gives 5.5; UTC-8
			// gives -8.
			OffsetHours = (dtUtc.ToLocalTime() - dtUtc).TotalHours;
			// Every constructor path, including the deserialization one, assigns a fresh GUID as
			// the key.
			Key = Guid.NewGuid().ToString();
			Command = command;
			ProjectKey = projectKey;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The base implementation does nothing; derived commands override it.
		/// </summary>
		public virtual void Parse(string source)
		{

		}

		/// <summary>
		/// The base implementation does nothing; derived commands override it.
		/// </summary>
		public virtual void Execute(params object[] p)
		{

		}
		
		/// <summary>
		/// Builds the JSON by hand in a fixed member order, without using the Newtonsoft
		/// serializer.
		/// </summary>
		public string ToJson(string data, string datatypes, string parameters)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.AppendFormat("\"Key\":{0},", Key.EscapeJson(true));
			sb.AppendFormat("\"Command\":{0},", Command.EscapeJson(true));
			sb.AppendFormat("\"ServerKey\":{0},", ServerKey.EscapeJson(true));
			sb.AppendFormat("\"ProjectKey\":{0},", ProjectKey.EscapeJson(true));
			sb.AppendFormat("\"Text\":{0},", Text.EscapeJson(true));
			sb.AppendFormat("\"Description\":{0},", Description.EscapeJson(true));

			sb.AppendFormat("\"CommandType\":{0},", CommandType.EscapeJson());
			sb.AppendFormat("\"CommandScope\":{0},", CommandScope.EscapeJson());

			sb.AppendFormat("\"LayoutVersion\":{0},", LayoutVersion.EscapeJson());
			// The three arguments are already-serialized, comma-separated JSON elements and are
			// inserted unescaped inside the brackets. A null or empty argument leaves that member
			// out entirely.
			if (!string.IsNullOrEmpty(parameters))
				sb.AppendFormat("\"Parameters\":[{0}],", parameters);
			if (!string.IsNullOrEmpty(datatypes))
				sb.AppendFormat("\"DataTypes\":[{0}],", datatypes);
			if (!string.IsNullOrEmpty(data))
				sb.AppendFormat("\"Data\":[{0}],", data);

			sb.AppendFormat("\"Namespace\":{0},", Namespace.EscapeJson(true));
			sb.AppendFormat("\"LineNumber\":{0},", LineNumber.EscapeJson());
			sb.AppendFormat("\"Status\":{0},", Status.EscapeJson());
			sb.AppendFormat("\"ErrCode\":{0},", ErrCode.EscapeJson());
			sb.AppendFormat("\"ErrMsg\":{0},", ErrMsg.EscapeJson(true));

			sb.AppendFormat("\"TimeCreated\":{0},", TimeCreated.EscapeJson());
			sb.AppendFormat("\"TimeExecuted\":{0},", TimeExecuted.EscapeJson());
			sb.AppendFormat("\"TimeCompleted\":{0},", TimeCompleted.EscapeJson());
			// OffsetHours must stay the last member, since it is the only one written without a
			// trailing comma; every earlier member, including the optional arrays, ends with one.
			sb.AppendFormat("\"OffsetHours\":{0}", OffsetHours.EscapeJson());
			sb.Append("}");

			return sb.ToString();
		}
		
		#endregion
	}

}
