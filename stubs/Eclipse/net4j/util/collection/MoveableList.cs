// Stands in for org.eclipse.net4j.util.collection.MoveableList of Eclipse net4j: a list whose elements can be moved.
namespace org.eclipse.net4j.util.collection
{
	public interface MoveableList : java.util.List
	{
		object move(int targetIndex, int sourceIndex);

		void move(int newPosition, object @object);
	}
}
