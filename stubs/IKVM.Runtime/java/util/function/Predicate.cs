// Stands in for java.util.function.Predicate of the IKVM Java class library.
namespace java.util.function
{
	public interface Predicate
	{
		bool test(object t);
	}
}
