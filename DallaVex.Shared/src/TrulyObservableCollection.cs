/*
 * Extends ObservableCollection so that a PropertyChanged on any contained item is re-raised as a
 * Replace collection change for that item. The constructor subscribes the collection to its own
 * CollectionChanged, which hooks items as they arrive and unhooks them as they leave. ClearItems
 * detaches every item first, because a Reset notification carries no OldItems.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.Generic;

namespace DallaVex.Shared
{
	public sealed class TrulyObservableCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged
	{
		public string Name { get; internal set; }
		public string Icon { get; internal set; }
		public TrulyObservableCollection()
		{
			CollectionChanged += items_CollectionChanged;
		}

		public TrulyObservableCollection(IEnumerable<T> pItems) : this()
		{
			// Items are added one at a time so that each Add raises CollectionChanged and gets its
			// item hooked.
			foreach (T item in pItems)
			{
				this.Add(item);
			}
		}

		private void items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (object item in e.NewItems)
					((INotifyPropertyChanged)item).PropertyChanged += ItemPropertyChanged;
			}

			if (e.OldItems != null)
			{
				foreach (object item in e.OldItems)
					((INotifyPropertyChanged)item).PropertyChanged -= ItemPropertyChanged;
			}
		}

		protected override void ClearItems()
		{
			foreach (T item in this)
				item.PropertyChanged -= ItemPropertyChanged;
			base.ClearItems();
		}

		private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// IndexOf finds the first match, so an instance held twice is always reported at its
			// first index.
			NotifyCollectionChangedEventArgs a = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, IndexOf((T)sender));
			OnCollectionChanged(a);
		}
	}
}
