/*
 * Holds the currently selected Gantt items in a collection that neither cleans up nor disposes its
 * items and does not track changes; both constructors apply these settings through InitCtor.
 */
using System.Runtime.Serialization.Formatters.Binary;

using IS.Foundation;

namespace IS.Gantt
{
   /// <summary>A collection of RowItems used in selection.</summary>
   public class SelectedItemsCollection : GanttItemCollection<GanttItem>
   {
      public SelectedItemsCollection() : base()
      {
         InitCtor();
      }

      public SelectedItemsCollection(IModelContext context, bool disposeItemsOnRemove)
            : base(context, disposeItemsOnRemove)
      {
         InitCtor();
      }

      private void InitCtor()
      {
         this.CleanUpAndDisposeItems = false; // improtant!!
         this.TrackChanges = false;
      }

      public void Sort()
      {
      }
   }
}
