// Stands in for java.util.Spliterator of the IKVM Java class library (its element-by-element walk).
namespace java.util
{
	public interface Spliterator
	{
		bool tryAdvance(java.util.function.Consumer action);
	}
}
