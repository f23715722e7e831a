// Stands in for java.lang.IndexOutOfBoundsException of the IKVM Java class library: thrown for a bad list index.
namespace java.lang
{
	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message)
		{
		}
	}
}
