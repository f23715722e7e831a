// Stands in for java.util.function.UnaryOperator of the IKVM Java class library.
namespace java.util.function
{
	public interface UnaryOperator
	{
		object apply(object t);
	}
}
