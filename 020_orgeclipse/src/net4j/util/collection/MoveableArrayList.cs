/*
 * Extends the Java ArrayList, as exposed through IKVM, with a move operation that relocates one
 * element to another index while keeping the size and the relative order of the other elements.
 * The public move overloads check indices, save the element being moved, call one of two private
 * loops that slide the elements in between by one slot, and then write the saved element into the
 * target slot. The explicit interface members only forward Java List, Collection and Iterable
 * calls to the inherited ArrayList methods.
 */
using System;

namespace org.eclipse.net4j.util.collection
{
	[global::IKVM.Attributes.Signature("<E:Ljava/lang/Object;>Ljava/util/ArrayList<TE;>;Lorg/eclipse/net4j/util/collection/MoveableList<TE;>;")]
	[global::IKVM.Attributes.Implements(new string[] {
		"org.eclipse.net4j.util.collection.MoveableList"
	})]
	[Serializable]
	public class MoveableArrayList : global::java.util.ArrayList, global::org.eclipse.net4j.util.collection.MoveableList, global::java.util.List, global::java.util.Collection, global::System.Collections.IEnumerable, global::java.lang.Iterable
	{
		// Slides the b elements at indices a-b+1 through a down one slot each, overwriting a-b and
		// leaving a for the caller. Index a-c rises as c falls, so each slot is read before it is
		// overwritten; for a=3, b=3 on [A,B,C,D] it gives [B,C,D,D].
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			31,
			132,
			21,
			200
		})]
		private void moveDown1(int a, int b)
		{
			for (int c = b; c > 0; c += -1)
			{
				@set(a - c, this.@get(a - c + 1));
			}
		}

		// Slides the b elements at indices a through a+b-1 up one slot each, overwriting a+b and
		// leaving a for the caller. It copies from the high end down so nothing is overwritten
		// before it is read; for a=1, b=2 on [A,B,C,D] it gives [A,B,C,C] and then [A,B,B,C].
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			23,
			132,
			21,
			200
		})]
		private void moveUp1(int a, int b)
		{
			for (int c = b; c > 0; c += -1)
			{
				@set(a + c, this.@get(a + c - 1));
			}
		}

		// Returns the element that was at sourceIndex, and the size never changes. Either index at
		// or above the size throws IndexOutOfBoundsException before any write, so that failure
		// leaves the list unchanged.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(II)TE;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			183,
			103,
			132,
			191,
			17,
			132,
			191,
			17,
			104,
			132,
			162,
			132,
			106,
			162,
			170,
			105
		})]
		public virtual object move(int targetIndex, int sourceIndex)
		{
			int num = size();
			if (sourceIndex >= num)
			{
				string msg = new global::java.lang.StringBuilder("sourceIndex=").append(sourceIndex).append(", size=").append(num).toString();
				throw new global::java.lang.IndexOutOfBoundsException(msg);
			}
			if (targetIndex >= num)
			{
				string msg2 = new global::java.lang.StringBuilder("targetIndex=").append(targetIndex).append(", size=").append(num).toString();
				throw new global::java.lang.IndexOutOfBoundsException(msg2);
			}
			// Saved first, because the shift overwrites sourceIndex.
			object result = this.@get(sourceIndex);
			// Equal indices need no writes.
			if (targetIndex != sourceIndex)
			{
				// For [A,B,C,D], move(1, 3) slides B and C up and yields [A,D,B,C], and move(3, 0)
				// slides B, C and D down and yields [B,C,D,A].
				if (targetIndex < sourceIndex)
					moveUp1(targetIndex, sourceIndex - targetIndex);
				else
					moveDown1(targetIndex, targetIndex - sourceIndex);
				// Both shifts leave a duplicate at targetIndex, which this write replaces.
				@set(targetIndex, result);
			}
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			170,
			105
		})]
		public MoveableArrayList(int initialCapacity) : base(initialCapacity)
		{
		}

		// Looks up the first equal element with indexOf and passes its index to the other
		// overload, so the same checks and shifting apply. An argument whose static type is int
		// selects that index overload instead of this one.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			178,
			111
		})]
		public virtual void move(int newPosition, object @object)
		{
			move(newPosition, indexOf(@object));
		}

		// Lets .NET code that uses IEnumerable walk the list through its Java iterator.
		[global::IKVM.Attributes.HideFromJava]
		[global::System.Runtime.CompilerServices.SpecialName]
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return new global::ikvm.lang.IterableEnumerator(this);
		}

		// This member and the ones below forward each Java interface call to the inherited
		// ArrayList method of the same name, so interface callers reach the same storage.
		bool global::java.util.List.contains(object a)
		{
			return this.contains(a);
		}

		global::java.util.Iterator global::java.util.List.iterator()
		{
			return this.iterator();
		}

		int global::java.util.List.size()
		{
			return this.size();
		}

		object[] global::java.util.List.toArray(object[] a)
		{
			return this.toArray(a);
		}

		object[] global::java.util.List.toArray()
		{
			return this.toArray();
		}

		object global::java.util.List.get(int a)
		{
			return this.@get(a);
		}

		void global::java.util.List.clear()
		{
			this.clear();
		}

		bool global::java.util.List.isEmpty()
		{
			return this.isEmpty();
		}

		global::java.util.Spliterator global::java.util.List.spliterator()
		{
			return this.spliterator();
		}

		bool global::java.util.Collection.add(object a)
		{
			return this.add(a);
		}

		object[] global::java.util.Collection.toArray(object[] a)
		{
			return this.toArray(a);
		}

		global::java.util.Iterator global::java.util.Collection.iterator()
		{
			return this.iterator();
		}

		global::java.util.Spliterator global::java.util.Collection.spliterator()
		{
			return this.spliterator();
		}

		int global::java.util.Collection.size()
		{
			return this.size();
		}

		bool global::java.util.Collection.isEmpty()
		{
			return this.isEmpty();
		}

		bool global::java.util.Collection.contains(object a)
		{
			return this.contains(a);
		}

		object[] global::java.util.Collection.toArray()
		{
			return this.toArray();
		}

		bool global::java.util.Collection.remove(object a)
		{
			return this.remove(a);
		}

		// Goes through base, which binds to the ArrayList implementation without virtual dispatch.
		bool global::java.util.Collection.containsAll(global::java.util.Collection a)
		{
			return base.containsAll(a);
		}

		bool global::java.util.Collection.addAll(global::java.util.Collection a)
		{
			return this.addAll(a);
		}

		bool global::java.util.Collection.removeAll(global::java.util.Collection a)
		{
			return this.removeAll(a);
		}

		bool global::java.util.Collection.removeIf(global::java.util.function.Predicate a)
		{
			return this.removeIf(a);
		}

		bool global::java.util.Collection.retainAll(global::java.util.Collection a)
		{
			return this.retainAll(a);
		}

		void global::java.util.Collection.clear()
		{
			this.clear();
		}

		bool global::java.util.Collection.equals(object a)
		{
			return this.equals(a);
		}

		int global::java.util.Collection.hashCode()
		{
			return this.hashCode();
		}

		global::java.util.stream.Stream global::java.util.Collection.stream()
		{
			return this.stream();
		}

		global::java.util.stream.Stream global::java.util.Collection.parallelStream()
		{
			return this.parallelStream();
		}

		void global::java.util.List.add(int a, object b)
		{
			this.add(a, b);
		}

		bool global::java.util.List.equals(object a)
		{
			return this.equals(a);
		}

		bool global::java.util.List.removeAll(global::java.util.Collection a)
		{
			return this.removeAll(a);
		}

		bool global::java.util.List.addAll(global::java.util.Collection a)
		{
			return this.addAll(a);
		}

		object global::java.util.List.remove(int a)
		{
			return this.remove(a);
		}

		bool global::java.util.List.remove(object a)
		{
			return this.remove(a);
		}

		global::java.util.List global::java.util.List.subList(int a, int b)
		{
			return this.subList(a, b);
		}

		int global::java.util.List.indexOf(object a)
		{
			return this.indexOf(a);
		}

		int global::java.util.List.hashCode()
		{
			return this.hashCode();
		}

		object global::java.util.List.set(int a, object b)
		{
			return this.set(a, b);
		}

		global::java.util.ListIterator global::java.util.List.listIterator()
		{
			return this.listIterator();
		}

		bool global::java.util.List.containsAll(global::java.util.Collection a)
		{
			return base.containsAll(a);
		}

		bool global::java.util.List.addAll(int a, global::java.util.Collection b)
		{
			return this.addAll(a, b);
		}

		bool global::java.util.List.retainAll(global::java.util.Collection a)
		{
			return this.retainAll(a);
		}

		void global::java.util.List.replaceAll(global::java.util.function.UnaryOperator a)
		{
			this.replaceAll(a);
		}

		void global::java.util.List.sort(global::java.util.Comparator a)
		{
			this.sort(a);
		}

		int global::java.util.List.lastIndexOf(object a)
		{
			return this.lastIndexOf(a);
		}

		bool global::java.util.List.add(object a)
		{
			return this.add(a);
		}

		global::java.util.ListIterator global::java.util.List.listIterator(int a)
		{
			return this.listIterator(a);
		}

		void global::java.lang.Iterable.forEach(global::java.util.function.Consumer a)
		{
			this.forEach(a);
		}

		global::java.util.Iterator global::java.lang.Iterable.iterator()
		{
			return this.iterator();
		}

		global::java.util.Spliterator global::java.lang.Iterable.spliterator()
		{
			return this.spliterator();
		}

		// Used by .NET serialization and restores all state through the ArrayList constructor.
		[global::IKVM.Attributes.HideFromJava]
		protected MoveableArrayList(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		// Java serialization rejects a stream that was written with a different value.
		private const long serialVersionUID = 1L;
	}
}
