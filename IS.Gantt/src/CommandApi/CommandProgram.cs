/*
 * Runs a list of commands in order as a small program that can pause and resume. BuildCallStack
 * loads Commands onto CallStack with the first on top, and Run pops and executes them one by one,
 * raising the before, after and error events around the work. Stop and Break set a flag Run checks
 * between commands; Continue clears it and runs what is left.
 */
using IS.Foundation;
using System;
using System.Collections.Generic;
using System.Text;

namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// Programm is a collection of commands
    /// </summary>
    public class CommandProgram
    {
        #region Construction

        public List<IGanttCommand> Commands { get; set; }
        public Stack<IGanttCommand> CallStack { get; set; }

        public string Source { get { var ret = new StringBuilder(); foreach (var cmd in this.Commands) ret.AppendLine(cmd.ToString()); return ret.ToString(); } }
        public CommandProgram()
        {
            this.Commands = new List<IGanttCommand>();
            this.CallStack = new Stack<IGanttCommand>();
        }

        public delegate void ErrorEventHandler(object sender, ProgrammErrorEventArgs e);
        public delegate void BeforeRunEventHandler(object sender, System.ComponentModel.CancelEventArgs e);
        public delegate void BeforeCommandEventHandler(object sender, CommandCancelEventArgs e);
        public delegate void AfterCommandEventHandler(object sender, CommandEventArgs e);
        public event ErrorEventHandler Error;

        /// <summary>
        /// Run passes the command's LineNumber as line and -1 as column.
        /// </summary>
        public void OnError(IGanttCommand command, int line, int column, string description) { if(this.Error != null)this.Error(this, new ProgrammErrorEventArgs(command,line,column,description)); }
        public event BeforeRunEventHandler BeforeRun;
        /// <summary>
        /// Returns false when a handler set Cancel; with no handlers the run goes ahead.
        /// </summary>
        public bool OnBeforeRun()
        {
            if (this.BeforeRun != null)
            {
                var args = new System.ComponentModel.CancelEventArgs();
                this.BeforeRun(this, args);
                return !args.Cancel;
            }
            return true;
        }
        public event EventHandler AfterRun;
        public void OnAfterRun() { if (this.AfterRun != null) this.AfterRun(this, EventArgs.Empty); }

        public event BeforeCommandEventHandler BeforeCommand;
        /// <summary>
        /// Same rule per command: a Cancel set by a handler makes Run stop before executing it.
        /// </summary>
        public bool OnBeforeCommand(IGanttCommand command)
        {
            if (this.BeforeCommand != null)
            {
                var args = new CommandCancelEventArgs(command);
                this.BeforeCommand(this, args);
                return !args.Cancel;
            }
            return true;
        }
        public event AfterCommandEventHandler AfterCommand;
        public void OnAfterCommand(IGanttCommand command) { if (this.AfterCommand != null) this.AfterCommand(this, new CommandCancelEventArgs(command)); }
        #endregion

        #region Composition
        public static CommandProgram ParseSource(string source)
        {
            var ret = new CommandProgram();
            var lines = source.SplitLines();
            return ret;
        }

        /// <summary>
        /// Example: Commands A, B, C are pushed as C, B, A, so A is popped first. Reset clears the
        /// stack and both flags first, and each command is marked Initialized so Run will execute
        /// it.
        /// </summary>
        public virtual void BuildCallStack()
        {
            this.Reset();
            for (int i = this.Commands.Count - 1; i >= 0; i--)
            {
                this.Commands[i].Status = ExecutionStates.Initialized;
                this.CallStack.Push(this.Commands[i]);
            }
        }
        #endregion



        #region Execution
        protected bool m_IsRunning;
        public bool IsRunning { get { return this.m_IsRunning; } }
        /// <summary>
        /// Set by Stop and Break and tested before each command, so a stop takes effect only after
        /// the current command returns; cleared by Reset and Continue.
        /// </summary>
        protected bool m_BreakFlag;
        /// <summary>
        /// Run the commands on the call stack
        /// </summary>
        public virtual void Run()
        {
            // When BeforeRun is cancelled, Run returns without setting IsRunning or raising
            // AfterRun.
            if (!this.OnBeforeRun()) return;
            Console.WriteLine("Program start");
            this.m_IsRunning = true;
            while (this.CallStack.Count > 0 && !this.m_BreakFlag)
            {
                var command = this.CallStack.Peek();
                // A command no longer Initialized is dropped from the stack without running.
                if (command.Status != ExecutionStates.Initialized)
                {
                    this.CallStack.Pop();
                    continue;
                }
                // Popped before executing, so after an exception or a BeforeCommand cancel it is
                // already gone and Continue starts with the next command.
                this.CallStack.Pop();
                try
                {
                    if (!this.OnBeforeCommand(command))
                        break;
                    // The program is the only argument, giving the command access to Stop and
                    // Break.
                    command.Execute(new object[] { this });
                    this.OnAfterCommand(command);

                }
                catch (Exception ex)
                {
                    // Any exception ends the run; its message goes to Error handlers and is not
                    // rethrown.
                    this.OnError(command, command.LineNumber, -1, ex.Message);
                    break;

                }

            }
            // After Stop or Break, IsRunning keeps the value they set; a run ended by error or
            // cancel reports not running.
            if (!this.m_BreakFlag)
                this.m_IsRunning = false;
            Console.WriteLine("Program end.");
            this.OnAfterRun();

        }

        /// <summary>
        /// Clear the call stack and reset the run flags. Do not run the program
        /// </summary>
        public virtual void Reset()
        {
            this.m_BreakFlag = false;
            this.m_IsRunning = false;
            this.CallStack.Clear();
        }
        /// <summary>
        /// Stop a running program
        /// </summary>
        public virtual void Stop()
        {
            // The call stack is kept, so Continue after Stop resumes with the remaining commands.
            this.m_BreakFlag = true;
            this.m_IsRunning = false;
        }
        /// <summary>
        /// Break in the middle of a running program
        /// </summary>
        public virtual void Break()
        {
            this.m_BreakFlag = true;
            // IsRunning stays true while commands remain, telling a paused program from a finished
            // one.
            this.m_IsRunning = (this.CallStack.Count > 0);
        }
        /// <summary>
        /// Continue a running program
        /// </summary>
        public virtual void Continue()
        {
            // Goes through Run again, so BeforeRun and AfterRun fire on each resume.
            this.m_BreakFlag = false;
            this.Run();
        }
        #endregion


    }
}
