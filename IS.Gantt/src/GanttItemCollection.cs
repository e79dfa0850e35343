/*
 * A typed collection of Gantt items that narrows the inherited model context to the Gantt-specific
 * interface and reports which item keys count as updated. It can also clear the selection flag on
 * every item it holds.
 */
using IS.Foundation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace IS.Gantt {
    [Serializable]
    [XmlInclude(typeof(FoundationItemCollection<GanttItem>))]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class GanttItemCollection<T> : FoundationItemCollection<T> where T : GanttItem {
        #region I want a specific GanttModelContext
        [XmlIgnore, Browsable(false)]
        public virtual IGanttModelContext ModelContext {
            get => base.ModelContext as IGanttModelContext;
            set => base.ModelContext = value;
        }
        #endregion


        /// <summary>
        /// An item counts as updated when it is Modified, or when its own non-template format style
        /// is Modified. If change tracking is on and the added-key set exists, keys already
        /// reported as added are left out, so an item that was added and then edited is not listed
        /// here as well.
        /// </summary>
        public override List<string> ItemKeysUpdated {
            get {
                if (m_TrackChanges && m_ItemKeysAdded != null)
                    return this
                        .Where(t => (t.Modified || !t.FormatStyleWrapper.IsTemplate && t.FormatStyle.Modified)
                                && !m_ItemKeysAdded.Value.Contains(t.Key))
                        .Select(t => t.Key)
                        .ToList();
                else
                    return this
                        .Where(t => t.Modified || !t.FormatStyleWrapper.IsTemplate && t.FormatStyle.Modified)
                        .Select(t => t.Key)
                        .ToList();
            }
        }


        #region ctor
        public GanttItemCollection() : base() {}
        public GanttItemCollection(IModelContext context, bool disposeItemsOnRemove) : base(context, disposeItemsOnRemove) { }
        #endregion



        public void ResetSelected() {
            this.Where(t => t.m_Selected).ForEach(t => t.m_Selected = false);
        }
    }
}
