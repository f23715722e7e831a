// Stands in for java.lang.NoSuchMethodError of the IKVM Java class library: thrown when a dynamically bound method is missing.
namespace java.lang
{
	public class NoSuchMethodError : Error
	{
		public NoSuchMethodError(string message) : base(message)
		{
		}
	}
}
