/*
 * Checks moving on a list, by index and by element. The tests cover the element each move returns
 * and equal elements, and check that a bad index or a missing element throws and leaves the list
 * unchanged.
 */
using System.Linq;
using org.eclipse.net4j.util.collection;
using Xunit;

namespace org.eclipse.Tests
{
	public class MoveableArrayListTests
	{
		private static MoveableArrayList List(params string[] items)
		{
			MoveableArrayList list = new MoveableArrayList(items.Length);
			foreach (string item in items)
			{
				list.add(item);
			}
			return list;
		}

		private static string Join(MoveableArrayList list)
		{
			return string.Join(",", list.Cast<string>());
		}

		[Fact]
		public void MovesUpDownAndToAnIndex()
		{
			MoveableArrayList list = List("a", "b", "c", "d", "e");

			// move(target, source) takes "d" from index 3, inserts it at 1 and returns it.
			Assert.Equal("d", list.move(1, 3));
			Assert.Equal("a,d,b,c,e", Join(list));

			Assert.Equal("a", list.move(4, 0));
			Assert.Equal("d,b,c,e,a", Join(list));

			// Moving by element finds it first, then moves it to index 2.
			list.move(2, (object)"a");
			Assert.Equal("d,b,a,c,e", Join(list));

			Assert.Equal("c", list.move(3, 3));
			Assert.Equal("d,b,a,c,e", Join(list));
		}

		[Theory]
		[InlineData(0, 3, "sourceIndex=3, size=3")]
		[InlineData(3, 0, "targetIndex=3, size=3")]
		public void BadIndexIsRejectedAndListIsLeftAsItWas(int target, int source, string message)
		{
			MoveableArrayList list = List("a", "b", "c");

			// The message names the bad index and the list size.
			var e = Assert.Throws<java.lang.IndexOutOfBoundsException>(() => list.move(target, source));

			Assert.Equal(message, e.Message);
			Assert.Equal("a,b,c", Join(list));
		}

		[Fact]
		public void MovingAnAbsentElementFails()
		{
			MoveableArrayList list = List("a", "b");

			Assert.Throws<java.lang.IndexOutOfBoundsException>(() => list.move(0, (object)"x"));
			Assert.Equal("a,b", Join(list));
		}

		[Fact]
		public void OnlyTheFirstOfEqualElementsMoves()
		{
			MoveableArrayList list = List("x", "b", "c", "x");

			// Only the "x" at index 0 moves, to index 2.
			list.move(2, (object)"x");

			Assert.Equal("b,c,x,x", Join(list));
		}
	}
}
