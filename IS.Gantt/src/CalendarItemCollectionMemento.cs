/*
 * Snapshots a CalendarCollection as BinaryFormatter bytes in memory for undo and redo. The
 * constructor serializes the collection and rewinds the stream. Restore first snapshots the
 * target's current collection as the opposite memento, then deserializes the stored collection
 * into the target.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using IS.Foundation;
using IS.Gantt.Calendars;


namespace IS.Gantt {
	class CalendarItemCollectionMemento : GenericUndoRedo.IMemento<ICalendarItemCollectionOwner> {

		MemoryStream stream;  // holds the components of our memento
		protected bool Modified = false;

		public void SetModified() { Modified = true; }
		public bool IsModified() { return Modified; }
		public void ResetModified() { Modified = false; }



		public CalendarItemCollectionMemento( CalendarCollection col ) {
			MemoryStream s = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Other ) );
			formatter.Serialize( s, col );
			// need to reset the stream to its start location
			s.Seek( 0, SeekOrigin.Begin );

			this.stream = s;
			}

		public GenericUndoRedo.IMemento<ICalendarItemCollectionOwner> Restore( ICalendarItemCollectionOwner target ) {
			IModelContext context = target as IModelContext;
			GenericUndoRedo.IMemento<ICalendarItemCollectionOwner> UndoMem
				= new CalendarItemCollectionMemento( target.CalendarItemCollection );

			// If the target is an IModelContext, it travels in the streaming context to the
			// deserialized objects; otherwise that context is null. The stream is not rewound
			// afterwards, so a memento's bytes are read once.
			BinaryFormatter formatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Other, context ) );
			CalendarCollection calendars = formatter.Deserialize( stream ) as CalendarCollection;

			target.CalendarItemCollection = calendars;

			return UndoMem;
			}

		}
	}
