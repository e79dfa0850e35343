/*
 * Holds the skill list of a model with a case-insensitive lookup by text, and supports undo and
 * redo of the whole list through snapshots. SkillItemCollectionMemento serializes a collection
 * into a memory stream when it is built, using BinaryFormatter or MsgPack as chosen by
 * GlobalSettings.UseMsgPackForMemento. Restore snapshots the owner's current list as the opposite
 * memento before replacing it with the stored one.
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


using IS.Foundation;

namespace IS.Gantt
{
   /// <summary>
	/// A collection of SkillItems.
	/// </summary>
	[Serializable()]
   [XmlInclude(typeof(FoundationItemCollection<SkillItem>))]
   [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class SkillItemCollection :
      FoundationItemCollection<SkillItem>
	{
      public SkillItemCollection() : base()
      {
      }

      public SkillItemCollection(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove)
      {
      }

      /// <summary>
      /// Compares upper-cased forms, so "welding" matches "Welding"; returns the first match in
      /// enumeration order, or null if none. The argument and every visited item's Text must be
      /// non-null, since ToUpper is called on them.
      /// </summary>
      public virtual SkillItem FindItemByText(string text)
      {
         text = text.ToUpper();

         foreach (SkillItem item in this)
         {
            if (item.Text.ToUpper() == text)
               return item;
         }

         return null;
      }
	}

   /// <summary>
   /// Impementation of IMemento for SkillItemCollection.
   /// </summary>
   internal class SkillItemCollectionMemento :
      GenericUndoRedo.IMemento<ISkillItemCollectionOwner>
   {
      /// <summary>
      /// Snapshot rewound to position 0 after writing, ready for Restore.
      /// </summary>
      private MemoryStream stream;

      #region IModifyObserver members

      protected bool Modified;

      public void SetModified() { Modified = true; }
      public bool IsModified() { return Modified; }
      public void ResetModified() { Modified = false; }

      #endregion

      /// <summary>
      /// Constructor takes snapshot of SkillItemCollection and serializes
      /// to the internal MemoryStream.
      /// </summary>
      /// <param name="col">collection to serialize</param>
      public SkillItemCollectionMemento(SkillItemCollection col)
      {
         // The flag chooses the format here and again in Restore, so both must see the same value.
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

            MsgPack.Serialization.MessagePackSerializer<SkillItemCollection> ser = MsgPack.Serialization.SerializationContext.Default.GetSerializer<SkillItemCollection>();
            ser.Pack(stream, col);



            stream.Seek(0, SeekOrigin.Begin);
            this.stream = stream;
         }
      }

      #region IMemento members

      /// <summary>
      /// The redo snapshot is taken before the owner's list is replaced. Only the binary path hands
      /// the owner to the deserializer as IModelContext, and that context is null when the owner
      /// does not implement it.
      /// </summary>
      public GenericUndoRedo.IMemento<ISkillItemCollectionOwner> Restore(ISkillItemCollectionOwner target)
      {
         if (!GlobalSettings.UseMsgPackForMemento)
         {
            IModelContext context = target as IModelContext;

            GenericUndoRedo.IMemento<ISkillItemCollectionOwner> redo = new SkillItemCollectionMemento(target.SkillItemCollection);

            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Other, context));
            SkillItemCollection itemColl = formatter.Deserialize(this.stream) as SkillItemCollection;

            target.SkillItemCollection = itemColl;

            return redo;
         }
         else
         {
            GenericUndoRedo.IMemento<ISkillItemCollectionOwner> redo = new SkillItemCollectionMemento(target.SkillItemCollection);

            MsgPack.Serialization.MessagePackSerializer<SkillItemCollection> ser = MsgPack.Serialization.SerializationContext.Default.GetSerializer<SkillItemCollection>();
            SkillItemCollection itemColl = ser.Unpack(this.stream);

            target.SkillItemCollection = itemColl;

            return redo;
         }
      }
      #endregion
   }
}
