// Stands in for java.util.List of the IKVM Java class library (the members 020 implements).
namespace java.util
{
	public interface List : Collection
	{
		new bool add(object e);

		void add(int index, object element);

		new bool addAll(Collection c);

		bool addAll(int index, Collection c);

		new void clear();

		new bool contains(object o);

		new bool containsAll(Collection c);

		new bool equals(object o);

		object get(int index);

		new int hashCode();

		int indexOf(object o);

		new bool isEmpty();

		new Iterator iterator();

		int lastIndexOf(object o);

		ListIterator listIterator();

		ListIterator listIterator(int index);

		object remove(int index);

		new bool remove(object o);

		new bool removeAll(Collection c);

		void replaceAll(java.util.function.UnaryOperator @operator);

		new bool retainAll(Collection c);

		object set(int index, object element);

		new int size();

		void sort(Comparator c);

		new Spliterator spliterator();

		List subList(int fromIndex, int toIndex);

		new object[] toArray();

		new object[] toArray(object[] a);
	}
}
