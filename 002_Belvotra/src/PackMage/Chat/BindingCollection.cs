/*
 * Lets a bound grid sort by a column. ApplySortCore reorders the wrapped items by that property's
 * value and raises a Reset so that every row is redrawn. The three sort fields answer the grid's
 * queries about the current sort.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// A list for a DataGridView's DataSource that sorts by the clicked column.
    /// </summary>
    public class BindingCollection<T> : BindingList<T>
    {
        private bool _isSorted;
        private ListSortDirection _direction;
        private PropertyDescriptor _property;

        /// <summary>
        /// The given list is wrapped, not copied, so a sort reorders the caller's list as well.
        /// </summary>
        public BindingCollection(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _isSorted; } }
        protected override ListSortDirection SortDirectionCore { get { return _direction; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _property; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            var rows = Items.ToList();
            // OrderBy is stable, so rows with equal values keep their previous order. Values the
            // default comparer cannot compare make it throw.
            rows = (direction == ListSortDirection.Ascending ? rows.OrderBy(x => prop.GetValue(x)) : rows.OrderByDescending(x => prop.GetValue(x))).ToList();
            // Changing Items directly raises no per-item events; the single Reset at the end
            // stands in for them.
            Items.Clear();
            foreach (var row in rows) Items.Add(row);
            _property = prop;
            _direction = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Only the flag is cleared; the rows stay in their sorted order.
        /// </summary>
        protected override void RemoveSortCore() { _isSorted = false; }
    }
}
