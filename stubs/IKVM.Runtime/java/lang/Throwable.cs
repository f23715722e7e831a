// Stands in for java.lang.Throwable of the IKVM Java class library: Java's root of throwables, a .NET exception.
namespace java.lang
{
	public class Throwable : System.Exception
	{
		public Throwable(string message) : base(message)
		{
		}
	}
}
