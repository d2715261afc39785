/*
 * One sort term holding a caption, a data field and an order. It renders as "DataField Order" for
 * an order-by list and can be wrapped into a SortCollection.
 */
namespace Dual.Framework.Common.Search {
    using System;

    public class SortInfo: ICloneable {
        private string _displayName;
        private string _dataField;
        private OrderType _order;

        public string DisplayName {
            get { return this._displayName; }
            set { this._displayName = value; }
        }

        public string DataField {
            get { return this._dataField; }
            set { this._dataField = value; }
        }

        public OrderType Order {
            get { return this._order; }
            set { this._order = value; }
        }

        public override string ToString() {
            return string.Format("{0} {1}", this.DataField, this.Order);
        }

        public SortCollection ToSortCollection() {
            SortCollection sortCollection = new SortCollection();
            // The collection holds this same instance, not a copy, so later edits to it show
            // through.
            sortCollection.Add(this);
            return sortCollection;
        }

        public object Clone() {
            // A shallow copy suffices for the string fields, which are immutable.
            return this.MemberwiseClone();
        }

        public SortInfo() {}
        public SortInfo(string displayName, string field, OrderType order) {
            this.Order = order;
            this.DisplayName = displayName;
            this.DataField = field;
        }
    }
}
