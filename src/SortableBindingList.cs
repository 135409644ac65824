/*
 * Adds sorting to BindingList by overriding its core hooks. ApplySortCore sorts the backing list
 * in place by a property and raises Reset, and the Core properties report the last sort to the
 * bound control.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace NorleVio
{
    /// <summary>
    /// A binding list that a bound DataGridView can sort by one of the items' properties.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _sortDirection;
        private PropertyDescriptor _sortProperty;

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => _isSorted;
        protected override ListSortDirection SortDirectionCore => _sortDirection;
        protected override PropertyDescriptor SortPropertyCore => _sortProperty;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // The cast holds because only the parameterless constructor exists, so BindingList
            // backs Items with a List<T>.
            var items = (List<T>)Items;
            items.Sort((x, y) =>
            {
                // Values are compared through IComparable, with nulls first; descending order just
                // negates the result.
                int result = Comparer<object>.Default.Compare(prop.GetValue(x), prop.GetValue(y));
                return direction == ListSortDirection.Ascending ? result : -result;
            });
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _isSorted = false;
            // Only the flags are cleared; the items keep their sorted order.
            _sortProperty = null;
        }
    }
}
