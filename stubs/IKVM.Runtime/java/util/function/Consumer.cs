// Stands in for java.util.function.Consumer of the IKVM Java class library.
namespace java.util.function
{
	public interface Consumer
	{
		void accept(object t);
	}
}
