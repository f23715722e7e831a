// Stands in for java.util.Collection of the IKVM Java class library (the members 020 implements).
namespace java.util
{
	public interface Collection : java.lang.Iterable
	{
		bool add(object e);

		bool addAll(Collection c);

		void clear();

		bool contains(object o);

		bool containsAll(Collection c);

		bool equals(object o);

		int hashCode();

		bool isEmpty();

		new Iterator iterator();

		java.util.stream.Stream parallelStream();

		bool remove(object o);

		bool removeAll(Collection c);

		bool removeIf(java.util.function.Predicate filter);

		bool retainAll(Collection c);

		int size();

		new Spliterator spliterator();

		java.util.stream.Stream stream();

		object[] toArray();

		object[] toArray(object[] a);
	}
}
