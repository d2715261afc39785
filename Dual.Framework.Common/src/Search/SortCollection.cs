/*
 * Typed list of SortInfo items built on CollectionBase. Each member forwards to the inner List, so
 * indexes, order and duplicates follow that list.
 */
using System;

namespace Dual.Framework.Common.Search {

    /*******************************************************************
     * SortCollection
     *                                           
     * NOTE: This class is used to collect/manage 
     * SortInfo Objects.					
     *								
     **********************************************************************/
    public class SortCollection : System.Collections.CollectionBase {

        public SortInfo this[int index] {
            get {
                // The cast throws InvalidCastException if some other object was stored through the
                // untyped IList interface.
                return (SortInfo)List[index];
            }
            set {
                List[index] = value;
            }
        }


        public int Add(SortInfo value) {
            // Returns the zero-based index at which the item was appended.
            return ( List.Add(value) );
        }

        public int IndexOf(SortInfo value) {
            return ( List.IndexOf(value) );
        }

        public void Insert(int index, SortInfo value) {
            List.Insert(index, value);
        }

        public void Remove(SortInfo value) {
            // CollectionBase throws ArgumentException when the item is not in the list.
            List.Remove(value);
        }

        public bool Contains(SortInfo value) {
            return ( List.Contains(value) );
        }
    }//End SortCollection Class
}//End NameSpace Definition
