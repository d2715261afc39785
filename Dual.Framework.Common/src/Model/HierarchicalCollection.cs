/*
 * List of IHierarchyData items exposed as IHierarchicalEnumerable for ASP.NET hierarchical data
 * binding; each item serves as its own hierarchy data.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Dual.Framework.Common.Model {
    public class HierarchicalCollection<T> : List<T>, IHierarchicalEnumerable where T : IHierarchyData {
        public HierarchicalCollection() : base() { }

        public IHierarchyData GetHierarchyData(Object enumeratedItem) {
            return enumeratedItem as IHierarchyData;
        }
    }
}
