/*
 * Keeps the resource relations of one booking keyed by resource key, so lookups, containment
 * checks and removal go by that key. Helpers accept either a key or a ResourceItem and reduce the
 * item to its Key. The two bulk methods copy values between Unit and ProposedUnit across all
 * relations, and CumulatedUnits totals the allocation.
 */
using System;
using Newtonsoft.Json;
using System.Xml.Serialization;

using System.ComponentModel;
using System.Linq;


using IS.Foundation;

namespace IS.Gantt
{
    [Serializable]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(FoundationItemCollection<ResourceRelation>))]
    public class ResourceRelationCollection : FoundationItemCollection<ResourceRelation>
    {
        /// <summary>
        /// Sum of all Unit values, e.g. relations of 0.5 and 1.0 give 1.5; an empty collection
        /// gives 0.
        /// </summary>
        public double CumulatedUnits
        {
            get { return this.Sum(rel => rel.Unit); }
        }

        #region Construction & Destruction
        public ResourceRelationCollection()
            : base()
        {

        }

        public ResourceRelationCollection(IModelContext context, bool disposeItemsOnRemove)
            : base(context, disposeItemsOnRemove)
        {
        }
        #endregion

        /// <summary>
        /// Each relation is keyed by its ResourceKey.
        /// </summary>
        protected override string GetKeyForItem(ResourceRelation item)
        {
            return item.ResourceKey;
        }

        public bool ContainsResource(string ResourceKey)
        {
            return base.ContainsKey(ResourceKey);
        }

        public bool ContainsResource(ResourceItem resource)
        {
            return base.ContainsKey(resource.Key);
        }

        /// <summary>
        /// Removes a resource from the relations collection
        /// </summary>
        /// <param name="resource">The resrouce to be removed</param>
        public void RemoveResource(ResourceItem resource)
        {
            // A resource that is not present is ignored rather than passed to Remove.
            if (this.ContainsKey(resource.Key))
                Remove(resource.Key);
        }

        /// <summary>
        /// Resource relation with item
        /// </summary>
        /// <param name="resource"></param>
        /// <returns></returns>
        public ResourceRelation FindRelation(ResourceItem resource)
        {
            // A null resource yields null without a lookup.
            if (resource == null)
                return null;

            return FindItemByKey(resource.Key);
        }

        /// <summary>
        /// Resource relation with item
        /// </summary>
        /// <param name="resourceKey"></param>
        /// <returns></returns>
        public ResourceRelation FindRelation(string resourceKey)
        {
            return FindItemByKey(resourceKey);
        }

        /// <summary>
        /// Sets all Units to proposed Units
        /// </summary>
        public void SetUnitsFromProposedValues()
        {
            // Relations without a proposal keep their Unit, since ProposedUnit then reads as Unit;
            // the others take the proposal through the Unit setter, which notifies only on a real
            // change.
            foreach (ResourceRelation rel in this)
            {
                rel.Unit = rel.ProposedUnit;
            }
        }

        /// <summary>
        /// Sets all ProposeUnits to unit
        /// </summary>
        public void SetProposedValuesFromUnits()
        {
            // Writes an explicit proposal for each relation, replacing any -1 sentinel with the
            // current Unit.
            foreach (ResourceRelation rel in this)
            {
                rel.ProposedUnit = rel.Unit;
            }
        }
    }
}
