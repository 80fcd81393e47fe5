// Stand-in for EnhancedUI.SmallList (EnhancedScroller plugin's list type): a plain growing list.
using System.Collections.Generic;

namespace EnhancedUI
{
	public class SmallList<T>
	{
		readonly List<T> items = new List<T>();

		public int Count
		{
			get { return items.Count; }
		}

		public T this[int i]
		{
			get { return items[i]; }
		}

		public void Add(T item)
		{
			items.Add(item);
		}

		public void Clear()
		{
			items.Clear();
		}
	}
}
