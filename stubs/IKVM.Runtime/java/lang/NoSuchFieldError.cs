// Stands in for java.lang.NoSuchFieldError of the IKVM Java class library: thrown when a dynamically bound field is missing.
namespace java.lang
{
	public class NoSuchFieldError : Error
	{
		public NoSuchFieldError(string message) : base(message)
		{
		}
	}
}
