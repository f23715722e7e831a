// Stands in for java.util.Iterator of the IKVM Java class library (the members called).
namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}
}
