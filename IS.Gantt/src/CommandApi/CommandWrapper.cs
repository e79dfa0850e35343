/*
 * Moves a command's payload between its parallel Data and DataTypes arrays and an editable
 * DataObjects list. The constructor unpacks, callers edit the list, and Dispose packs the list
 * back into the command before dropping both references.
 */
using IS.Foundation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Linq;
namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// A command with data objects
    /// </summary>
    public class CommandWrapper : IDisposable
    {
        public IGanttCommand Command { get; private set; }
        public List<object> DataObjects { get; private set; }

        public void Pack()
        {
            Command.DataTypes = null;
            Command.Data = null;
            if (!DataObjects.IsNullOrEmpty())
            {
                // OfType<object>() skips null entries in both queries, so the two arrays keep the
                // same length and each type name sits at its object's index.
                Command.DataTypes = DataObjects.OfType<object>().Select(obj => obj.GetType().Name).ToArray();
                Command.Data = DataObjects.OfType<object>().ToArray();
            }
           
           
        }
        public void Unpack()
        {
            // An absent or empty payload leaves DataObjects null here; the constructor then
            // replaces it with an empty list.
            if (Command.Data == null || Command.Data.Length < 1)
            {
                DataObjects = null;
                return;
            }
            DataObjects = new List<object>(Command.DataTypes.Length);
            for (int i = 0; i < Command.DataTypes.Length; i++)
                if (Command.DataTypes[i] != null && Command.Data[i] != null) DataObjects.Add(Command.Data[i]);
                
        }
        public CommandWrapper(IGanttCommand command)
        {
            Command = command;
            Unpack();
            if (DataObjects == null) DataObjects = new List<object>();
        }
        public void Clear()
        {
            // Resets both sides at once, so a later Pack or Dispose writes no payload.
            if (DataObjects == null) DataObjects = new List<object>(); else DataObjects.Clear();
            Command.Data = null;
            Command.DataTypes = null;
        }
        public void Dispose()
        {
            Pack();
            Command = null;
            DataObjects = null;
        }

    }

}
