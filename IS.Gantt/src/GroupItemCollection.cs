/*
 * Keyed collection of group items for a Gantt model, built on the generic Gantt item collection.
 * It holds one switch controlling default format style assignment on add, and after
 * deserialization that switch is put back to true.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;
using GenericUndoRedo;
using IS.Foundation;
using MsgPack.Serialization;

namespace IS.Gantt
{
    [XmlInclude(typeof(FoundationItemCollection<GroupItem>))]
    [Serializable]
    [global::System.ComponentModel.TypeConverter(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public class GroupItemCollection : GanttItemCollection<GroupItem>
    {

        /// <summary>
        /// Excluded from serialization, so it comes back false after binary deserialization.
        /// FinalizeDeSerialization resets it to true.
        /// </summary>
        [NonSerialized()]
        public bool AssignDefaultFormatStyleOnAdd = true;

        #region ctor's
        public GroupItemCollection()
        {
        }


        public GroupItemCollection(IModelContext context, bool disposeItemsOnRemove )
            :base (context, disposeItemsOnRemove)
        {
        }
       #endregion

        public void RecalculateDates()
        {
        }
        public override void FinalizeDeSerialization()
        {
            base.FinalizeDeSerialization();
            // Runs after the base finalization so the default holds for items added afterwards.
            AssignDefaultFormatStyleOnAdd = true;
        }
    }
}
