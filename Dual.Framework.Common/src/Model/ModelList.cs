/*
 * Collection of trackable items that records how each item changed, so GetChanges can return the
 * items to persist. GetChanges returns the live items that are not Unchanged, followed by the
 * removed items. Removed items are kept in deletedItems and marked Deleted, except Created ones.
 * LoadItem and the enumerable constructor set an item's state while inserting it, and Update
 * replaces an item while carrying its state over.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Dual.Framework.Common.Enumerators;
using Dual.Framework.Common.Validation;
using System.Collections.ObjectModel;

namespace Dual.Framework.Common.Model {
    public class ModelList<T> : Collection<T>, System.Collections.Generic.IEnumerable<T> 
        where T : ITrackable {
        private Collection<T> deletedItems = new Collection<T>();

        public ModelList() : base() { }

        public ModelList(System.Collections.Generic.IEnumerable<T> collection) {
            foreach (T item in collection) {
                // Each item keeps its current state, since that state is passed back into
                // LoadItem.
                this.LoadItem(this.Count, item,item.TrackingState);
            }
        }

        public void LoadItem(int index, T item, TrackingInfoEnum state) {
            item.TrackingState = state;
            this.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the item at the index; the replacement is marked Updated when the old item was
        /// Unchanged, otherwise it takes the old item's state (Created or Updated).
        /// </summary>
        public void Update(int index, T source) {
            TrackingInfoEnum oldstate;
            T item = this.Items[index];

            oldstate = item.TrackingState;

            this.Items[index] = source;

            if (oldstate == TrackingInfoEnum.Unchanged) {
                // Reading the slot again yields the replacement, so source is marked Updated while
                // the old item is left as it was.
                item = this.Items[index];
                item.TrackingState = TrackingInfoEnum.Updated;
            } else {
                source.TrackingState = oldstate;
            }
        }

        protected override void RemoveItem(int index) {
            T item = this.Items[index];

            // Created items are dropped without a trace, so GetChanges never reports them. For
            // example, clearing [A Unchanged, B Created] leaves GetChanges returning only A, now
            // Deleted.
            if (item.TrackingState != TrackingInfoEnum.Created) {
                item.TrackingState = TrackingInfoEnum.Deleted;
                deletedItems.Add(item);
            }

            base.RemoveItem(index);
        }

        /// <summary>
        /// Clear removes the items one by one, so they are tracked as by Remove.
        /// </summary>
        protected override void ClearItems() {
            while (this.Count > 0)
                this.RemoveItem(0);
        }

        public System.Collections.Generic.IEnumerable<T> GetChanges(){
            List<T> toReturn = new List<T>();
            foreach (var item in this) {
                if (item.TrackingState != TrackingInfoEnum.Unchanged) {
                    toReturn.Add(item); 
                }
            }

            foreach(var item in deletedItems) {
                toReturn.Add(item);
            }

            return toReturn;
        }
    }
}
