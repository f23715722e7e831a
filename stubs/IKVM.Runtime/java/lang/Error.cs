// Stands in for java.lang.Error of the IKVM Java class library.
namespace java.lang
{
	public class Error : Throwable
	{
		public Error(string message) : base(message)
		{
		}
	}
}
