/*
 * Group of filters rendered as one parenthesized where-clause term, with an optional connector in
 * front, so that conditions can be nested.
 */
namespace Dual.Framework.Common.Search {
    using System;

    public class GroupInfo: ICloneable {
        private Union union;
        private FilterCollection filters;

        public FilterCollection Filters {
            get { return this.filters; }
            set { this.filters = value; }
        }

        public Union Union {
            get { return this.union; }
            set { this.union = value; }
        }

        public override string ToString() {
            string where = string.Empty;

            // With a Union other than _NONE_, the text becomes " U (...)", where U is the union's
            // text and the inside is whatever FilterCollection.ToString returns.
            if (!(this.union == Dual.Framework.Common.Search.Union._NONE_))
                where += string.Format(" {0} ", this.Union);

            where += "(" + this.filters.ToString() + ")";

            return where;
        }

        public GroupInfo() {}
        public GroupInfo(FilterCollection filters) : this(filters, Union._NONE_) { }
        public GroupInfo(FilterCollection filters, Union union) {
            this.filters = filters;
            this.union = union;
        }

        /// <summary>
        /// Builds a new FilterCollection of cloned FilterInfo items, so the copy shares neither the
        /// collection nor any SearchInfo with the original.
        /// </summary>
        public object Clone() {
            FilterCollection _filters = new FilterCollection();

            foreach (FilterInfo filter in this.filters) {
                _filters.Add(filter.Clone() as FilterInfo);
            }

            return new GroupInfo{
                Filters = _filters,
                Union = this.union
            };
        }
    }
}
