/*
 * Holds the resource list of a model and supports undo and redo of the whole list through
 * snapshots. ResourceItemCollectionMemento serializes an entire collection into an in-memory
 * stream when it is built, using BinaryFormatter or MsgPack as chosen by
 * GlobalSettings.UseMsgPackForMemento. Restore first snapshots the owner's current collection as
 * the opposite memento, then rebuilds the stored collection and assigns it to the owner, so undo
 * and redo alternate by swapping mementos. The same flag is read again in Restore, so it must not
 * change between taking and restoring a snapshot, or the stream would be read in the wrong format.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.ComponentModel.Design;
using System.Security.Permissions;


using IS.Foundation;
using Newtonsoft.Json;

namespace IS.Gantt
{
	/// <summary>A collection of ResourceItems.</summary>
	[Serializable]
   [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
   [XmlInclude(typeof(FoundationItemCollection<ResourceItem>))]
	public class ResourceItemCollection : GanttItemCollection<ResourceItem>
	{
#region Construction & Destruction
      public ResourceItemCollection() : base() { }
      public ResourceItemCollection(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove) { }
      #endregion

      #region Foundation properties

      public override bool Modified
      {
          get
          {
              return base.Modified;
          }
      }

      #endregion

      public override void FinalizeDeSerialization()
      {
          base.FinalizeDeSerialization();
      }
	}

   /// <summary>
   /// Impementation of IMemento for ResourceItemCollection.
   /// </summary>
   internal class ResourceItemCollectionMemento :
      GenericUndoRedo.IMemento<IResourceItemCollectionOwner>
   {
      /// <summary>
      /// Serialized snapshot, rewound to position 0 after writing so Restore reads it from the
      /// first byte.
      /// </summary>
      private MemoryStream stream;

      #region IModifyObserver members

      protected bool Modified;

      public void SetModified() { Modified = true; }
      public bool IsModified() { return Modified; }
      public void ResetModified() { Modified = false; }

      #endregion

      /// <summary>
      /// Constructor takes snapshot of ResourceItemCollection and serializes
      /// to the internal MemoryStream.
      /// </summary>
      /// <param name="col">collection to serialize</param>
      public ResourceItemCollectionMemento(ResourceItemCollection col)
      {
         // The binary path writes without any model context; a context is supplied only when
         // reading in Restore.
         if (!GlobalSettings.UseMsgPackForMemento)
         {
            MemoryStream stream = new MemoryStream();

            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other));
            formatter.Serialize(stream, col);
            stream.Seek(0, SeekOrigin.Begin);
            this.stream = stream;
         }
         else
         {
            MemoryStream stream = new MemoryStream();

            MsgPack.Serialization.MessagePackSerializer<ResourceItemCollection> ser = MsgPack.Serialization.SerializationContext.Default.GetSerializer<ResourceItemCollection>();
            ser.Pack(stream, col);



            stream.Seek(0, SeekOrigin.Begin);
            this.stream = stream;
         }
      }

      #region IMemento members

      /// <summary>
      /// The redo memento must be taken before the assignment below, because afterwards the owner's
      /// current collection is already replaced. The binary path passes the owner as IModelContext
      /// in the StreamingContext so deserialized items can reach their model; if the owner does not
      /// implement IModelContext, that context is null.
      /// </summary>
      public GenericUndoRedo.IMemento<IResourceItemCollectionOwner> Restore(IResourceItemCollectionOwner target)
      {
         if (!GlobalSettings.UseMsgPackForMemento)
         {
            IModelContext context = target as IModelContext;

            GenericUndoRedo.IMemento<IResourceItemCollectionOwner> redo = new ResourceItemCollectionMemento(target.ResourceItemCollection);

            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other, context));
            ResourceItemCollection itemColl = formatter.Deserialize(this.stream) as ResourceItemCollection;

            target.ResourceItemCollection = itemColl;

            return redo;
         }
         else
         {
            GenericUndoRedo.IMemento<IResourceItemCollectionOwner> redo = new ResourceItemCollectionMemento(target.ResourceItemCollection);

            // Unlike the binary path, MsgPack unpacking is given no model context.
            MsgPack.Serialization.MessagePackSerializer<ResourceItemCollection> ser = MsgPack.Serialization.SerializationContext.Default.GetSerializer<ResourceItemCollection>();
            ResourceItemCollection itemColl = ser.Unpack(this.stream);

            target.ResourceItemCollection = itemColl;

            return redo;
         }
      }
      #endregion
   }
}
