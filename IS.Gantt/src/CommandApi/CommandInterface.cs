/*
 * Keeps the model context passed to its constructor in a private property and exposes no other
 * members.
 */
using IS.Foundation;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using System.Collections.Concurrent;

namespace IS.Gantt.CommandApi
{
    public class CommandInterface
    {
        IModelContext ModelContext { get; set; }
        
        public CommandInterface(IModelContext context)
        {
            ModelContext = context;
        }


    }
}
