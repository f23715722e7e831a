// Stands in for java.util.stream.Stream of the IKVM Java class library; the stand-in lists only gather the elements to an array.
namespace java.util.stream
{
	public interface Stream
	{
		object[] toArray();
	}
}
