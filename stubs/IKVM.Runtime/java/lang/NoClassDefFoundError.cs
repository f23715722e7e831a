// Stands in for java.lang.NoClassDefFoundError of the IKVM Java class library: thrown when a dynamically bound class is not loaded.
namespace java.lang
{
	public class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError(string message) : base(message)
		{
		}
	}
}
