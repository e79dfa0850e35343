/*
 * Orders resource items by Text, then Role, then Key, so items with equal names and roles still
 * get a definite order.
 */
using System;
using System.Collections.Generic;

using IS.Foundation;

namespace IS.Gantt
{
   public class ResourceItemComparerByName : IComparer<ResourceItem>
   {
      public int Compare(ResourceItem item1, ResourceItem item2)
      {
         if (item1.Text == item2.Text)
         {
            if (item1.Role == item2.Role)
               return item1.Key.CompareTo(item2.Key);
            else
               return item1.Role.CompareTo(item2.Role);
         }
         else
            return item1.Text.CompareTo(item2.Text);
      }
   }
}
