// Stands in for java.util.ListIterator of the IKVM Java class library; 020 only passes it on, so it adds nothing to Iterator.
namespace java.util
{
	public interface ListIterator : Iterator
	{
	}
}
