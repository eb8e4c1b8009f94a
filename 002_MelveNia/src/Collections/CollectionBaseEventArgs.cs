using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace MelveNia.Collections
{
    /// <summary>
    /// Represents the collection base event arguments. (typed)
    /// </summary>
    /// <typeparam name="T">Type of the data.</typeparam>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CollectionBaseEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The event type is fixed at construction and the object never changes it afterward.
        /// </summary>
        private CollectionBaseEventType _eventType;
        private ReadOnlyCollection<T> _oldItems;
        private ReadOnlyCollection<T> _newItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionBaseEventArgs"/> class.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="oldBar">The old bar.</param>
        /// <param name="newBar">The new bar.</param>
        public CollectionBaseEventArgs(CollectionBaseEventType eventType, T oldBar, T newBar)
        {
            _eventType = eventType;
            // A null item yields an empty collection, so OldItems and NewItems are never null. For
            // a value type T the check is always false and the default value is wrapped as one
            // item.
            if (oldBar == null)
            {
                _oldItems = new ReadOnlyCollection<T>(new T[0]);
            }
            else
            {
                // A single item becomes a one-element collection, so handlers can read both
                // constructors' results the same way.
                _oldItems = new ReadOnlyCollection<T>(new T[] { oldBar });
            }
            if (newBar == null)
            {
                _newItems = new ReadOnlyCollection<T>(new T[0]);
            }
            else
            {
                _newItems = new ReadOnlyCollection<T>(new T[] { newBar });
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionBaseEventArgs"/> class.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="oldBars">The old bars.</param>
        /// <param name="newBars">The new bars.</param>
        public CollectionBaseEventArgs(CollectionBaseEventType eventType, T[] oldBars, T[] newBars)
        {
            _eventType = eventType;
            // A null array gives an empty collection; an empty array also gives an empty
            // collection, so handlers cannot tell the two apart.
            if (oldBars == null)
            {
                _oldItems = new ReadOnlyCollection<T>(new T[0]);
            }
            else
            {
                // ReadOnlyCollection wraps the passed array without copying it, so later writes to
                // that array by the caller show through OldItems.
                _oldItems = new ReadOnlyCollection<T>(oldBars);
            }
            if (newBars == null)
            {
                _newItems = new ReadOnlyCollection<T>(new T[0]);
            }
            else
            {
                // Same as for the old items: the caller's array is wrapped, not copied.
                _newItems = new ReadOnlyCollection<T>(newBars);
            }
        }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        public virtual CollectionBaseEventType EventType
        {
            get { return _eventType; }
        }

        /// <summary>
        /// Gets the old items.
        /// </summary>
        public virtual ReadOnlyCollection<T> OldItems
        {
            get { return _oldItems; }
        }

        /// <summary>
        /// Gets the new items.
        /// </summary>
        public virtual ReadOnlyCollection<T> NewItems
        {
            get { return _newItems; }
        }
    }

    /// <summary>
    /// Represents the collection base event arguments.
    /// </summary>
    [ComVisible(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CollectionBaseEventArgs : CollectionBaseEventArgs<object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionBaseEventArgs"/> class.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="oldBar">The old bar.</param>
        /// <param name="newBar">The new bar.</param>
        public CollectionBaseEventArgs(CollectionBaseEventType eventType, object oldBar, object newBar)
            : base(eventType, oldBar, newBar)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionBaseEventArgs"/> class.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="oldBars">The old bars.</param>
        /// <param name="newBars">The new bars.</param>
        public CollectionBaseEventArgs(CollectionBaseEventType eventType, object[] oldBars, object[] newBars)
            : base(eventType, oldBars, newBars)
        {
        }
    }
}
