/*
 * One search condition plus the connector that joins it to the text before it, rendered as
 * where-clause text by ToString.
 */
namespace Dual.Framework.Common.Search {
    using System;

    public class FilterInfo: ICloneable {
        private Union union;
        private SearchInfo filter;

        public SearchInfo Filter {
            get { return this.filter; }
            set { this.filter = value; }
        }

        public Union Union {
            get { return this.union; }
            set { this.union = value; }
        }

        public override string ToString() {
            string where = string.Empty;

            // _NONE_ adds no connector. Any other Union value is written with a space on each
            // side, ahead of the condition text from SearchInfo.GetWhereStatement.
            if (!(union == Union._NONE_))
                where += string.Format(" {0} ", this.Union);

            where += SearchInfo.GetWhereStatement(this.filter);

            return where;
        }

        public FilterInfo() {}
        public FilterInfo(SearchInfo filter) : this(filter, Union._NONE_){}
        public FilterInfo(SearchInfo filter, Union union) {
            this.filter = filter;
            this.union = union;
        }

        /// <summary>
        /// Deep copy: the SearchInfo is cloned too, so editing the copy's filter leaves the
        /// original untouched.
        /// </summary>
        public object Clone() {
            return new FilterInfo {
                Filter = this.filter.Clone() as SearchInfo,
                Union = this.union
            };
        }
    }
}
