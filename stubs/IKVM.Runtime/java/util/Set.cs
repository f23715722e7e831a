// Stands in for java.util.Set of the IKVM Java class library; 020 only reads the sets of Collections as arrays.
namespace java.util
{
	public interface Set
	{
		object[] toArray();
	}
}
