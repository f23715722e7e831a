// Stands in for java.util.Comparator of the IKVM Java class library.
namespace java.util
{
	public interface Comparator
	{
		int compare(object o1, object o2);
	}
}
