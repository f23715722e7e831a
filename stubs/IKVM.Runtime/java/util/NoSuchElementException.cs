// Stands in for java.util.NoSuchElementException of the IKVM Java class library: thrown past an iterator's end.
namespace java.util
{
	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException(string message) : base(message)
		{
		}
	}
}
