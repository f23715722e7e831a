// Stands in for java.lang.Iterable of the IKVM Java class library (the members 020 implements).
namespace java.lang
{
	public interface Iterable
	{
		void forEach(java.util.function.Consumer action);

		java.util.Iterator iterator();

		java.util.Spliterator spliterator();
	}
}
