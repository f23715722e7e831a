// Stands in for ikvm.lang.IterableEnumerator: lets .NET foreach walk a java.lang.Iterable through its iterator.
using System.Collections;

namespace ikvm.lang
{
	public sealed class IterableEnumerator : IEnumerator
	{
		private readonly java.lang.Iterable iterable;

		private java.util.Iterator iterator;

		private object current;

		public IterableEnumerator(java.lang.Iterable iterable)
		{
			this.iterable = iterable;
			iterator = iterable.iterator();
		}

		public object Current
		{
			get { return current; }
		}

		public bool MoveNext()
		{
			if (!iterator.hasNext())
			{
				return false;
			}
			current = iterator.next();
			return true;
		}

		public void Reset()
		{
			iterator = iterable.iterator();
			current = null;
		}
	}
}
