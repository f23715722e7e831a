// Stands in for java.util.ArrayList of the IKVM Java class library: a Java list over a .NET List<object>,
// with Java's equality, index checks and the members 020 calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace java.util
{
	[Serializable]
	public class ArrayList : java.lang.Object, List, ISerializable
	{
		private readonly List<object> elements;

		public ArrayList(int initialCapacity)
		{
			// A negative capacity throws .NET's ArgumentOutOfRangeException here, where Java
			// throws IllegalArgumentException.
			elements = new List<object>(initialCapacity);
		}

		protected ArrayList(SerializationInfo info, StreamingContext context)
		{
			elements = new List<object>((object[])info.GetValue("elements", typeof(object[])));
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("elements", elements.ToArray());
		}

		private void checkIndex(int index, int limit)
		{
			if (index < 0 || index >= limit)
			{
				throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + elements.Count);
			}
		}

		public virtual int size()
		{
			return elements.Count;
		}

		public virtual bool isEmpty()
		{
			return elements.Count == 0;
		}

		public virtual object get(int index)
		{
			checkIndex(index, elements.Count);
			return elements[index];
		}

		public virtual object set(int index, object element)
		{
			checkIndex(index, elements.Count);
			object old = elements[index];
			elements[index] = element;
			return old;
		}

		public virtual bool add(object e)
		{
			elements.Add(e);
			return true;
		}

		public virtual void add(int index, object element)
		{
			checkIndex(index, elements.Count + 1);
			elements.Insert(index, element);
		}

		public virtual object remove(int index)
		{
			checkIndex(index, elements.Count);
			object old = elements[index];
			elements.RemoveAt(index);
			return old;
		}

		public virtual bool remove(object o)
		{
			int index = indexOf(o);
			if (index < 0)
			{
				return false;
			}
			elements.RemoveAt(index);
			return true;
		}

		public virtual void clear()
		{
			elements.Clear();
		}

		public virtual int indexOf(object o)
		{
			return elements.FindIndex(e => Equals(o, e));
		}

		public virtual int lastIndexOf(object o)
		{
			return elements.FindLastIndex(e => Equals(o, e));
		}

		public virtual bool contains(object o)
		{
			return indexOf(o) >= 0;
		}

		public virtual bool containsAll(Collection c)
		{
			return c.toArray().All(contains);
		}

		public virtual bool addAll(Collection c)
		{
			object[] added = c.toArray();
			elements.AddRange(added);
			return added.Length != 0;
		}

		public virtual bool addAll(int index, Collection c)
		{
			checkIndex(index, elements.Count + 1);
			object[] added = c.toArray();
			elements.InsertRange(index, added);
			return added.Length != 0;
		}

		public virtual bool removeAll(Collection c)
		{
			return elements.RemoveAll(e => c.contains(e)) != 0;
		}

		public virtual bool retainAll(Collection c)
		{
			return elements.RemoveAll(e => !c.contains(e)) != 0;
		}

		public virtual bool removeIf(java.util.function.Predicate filter)
		{
			return elements.RemoveAll(filter.test) != 0;
		}

		public virtual void replaceAll(java.util.function.UnaryOperator @operator)
		{
			for (int i = 0; i < elements.Count; i++)
			{
				elements[i] = @operator.apply(elements[i]);
			}
		}

		public virtual void sort(Comparator c)
		{
			// Java's sort is stable and a null comparator means natural order; OrderBy is stable.
			IComparer<object> comparer = c == null ? Comparer<object>.Default : Comparer<object>.Create(c.compare);
			object[] sorted = elements.OrderBy(e => e, comparer).ToArray();
			elements.Clear();
			elements.AddRange(sorted);
		}

		public virtual void forEach(java.util.function.Consumer action)
		{
			// This runs over a copy, so an action that changes the list is not stopped with
			// ConcurrentModificationException as in Java.
			foreach (object e in elements.ToArray())
			{
				action.accept(e);
			}
		}

		/// <summary>Unlike Java's view, the sub-list is a copy of the range.</summary>
		public virtual List subList(int fromIndex, int toIndex)
		{
			if (fromIndex < 0 || toIndex > elements.Count || fromIndex > toIndex)
			{
				throw new java.lang.IndexOutOfBoundsException("fromIndex: " + fromIndex + ", toIndex: " + toIndex + ", Size: " + elements.Count);
			}
			ArrayList list = new ArrayList(toIndex - fromIndex);
			list.elements.AddRange(elements.GetRange(fromIndex, toIndex - fromIndex));
			return list;
		}

		public virtual object[] toArray()
		{
			return elements.ToArray();
		}

		public virtual object[] toArray(object[] a)
		{
			if (a.Length < elements.Count)
			{
				a = (object[])Array.CreateInstance(a.GetType().GetElementType(), elements.Count);
			}
			elements.CopyTo(a);
			if (a.Length > elements.Count)
			{
				a[elements.Count] = null;
			}
			return a;
		}

		public virtual Iterator iterator()
		{
			return new Itr(this, 0);
		}

		public virtual ListIterator listIterator()
		{
			return new Itr(this, 0);
		}

		public virtual ListIterator listIterator(int index)
		{
			checkIndex(index, elements.Count + 1);
			return new Itr(this, index);
		}

		public virtual Spliterator spliterator()
		{
			return new Itr(this, 0);
		}

		public virtual java.util.stream.Stream stream()
		{
			return new Itr(this, 0);
		}

		public virtual java.util.stream.Stream parallelStream()
		{
			return new Itr(this, 0);
		}

		public override bool equals(object o)
		{
			if (ReferenceEquals(o, this))
			{
				return true;
			}
			List other = o as List;
			return other != null && other.size() == elements.Count && elements.SequenceEqual(other.toArray(), EqualityComparer<object>.Default);
		}

		public override int hashCode()
		{
			int hash = 1;
			foreach (object e in elements)
			{
				hash = 31 * hash + (e == null ? 0 : e.GetHashCode());
			}
			return hash;
		}

		/// <summary>Walks the list from an index: iterator, spliterator and stream in one.</summary>
		private sealed class Itr : ListIterator, Spliterator, java.util.stream.Stream
		{
			private readonly ArrayList list;

			private int cursor;

			internal Itr(ArrayList list, int cursor)
			{
				this.list = list;
				this.cursor = cursor;
			}

			public bool hasNext()
			{
				return cursor < list.elements.Count;
			}

			/// <summary>
			/// No modification count is checked. Changing the list during iteration never throws
			/// ConcurrentModificationException as Java's iterator does, and the cursor may skip or
			/// repeat elements.
			/// </summary>
			public object next()
			{
				if (!hasNext())
				{
					throw new NoSuchElementException("Index: " + cursor);
				}
				return list.elements[cursor++];
			}

			public bool tryAdvance(java.util.function.Consumer action)
			{
				if (!hasNext())
				{
					return false;
				}
				action.accept(next());
				return true;
			}

			public object[] toArray()
			{
				return list.elements.Skip(cursor).ToArray();
			}
		}
	}
}
