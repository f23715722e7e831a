// Stands in for java.lang.ClassCastException of the IKVM Java class library: thrown by the runtime's checked cast.
namespace java.lang
{
	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message)
		{
		}
	}
}
