// Stands in for java.lang.RuntimeException of the IKVM Java class library.
namespace java.lang
{
	public class RuntimeException : Throwable
	{
		public RuntimeException(string message) : base(message)
		{
		}
	}
}
