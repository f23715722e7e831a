using System;
using System.Linq;
using org.eclipse.net4j.util.collection;
using org.eclipse.opencert.infra.properties.property.presentation;

namespace org.eclipse.Example
{
	/// <summary>
	/// Moves the items given on the command line (default a b c d e) with a MoveableArrayList, then shows what the
	/// property editor's content provider offers for each node of a small tree (document, chapter, section).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string[] items = args.Length > 0 ? args : new[] { "a", "b", "c", "d", "e" };
			MoveableArrayList list = new MoveableArrayList(items.Length);
			foreach (string item in items)
			{
				list.add(item);
			}
			Console.WriteLine("List: " + Join(list));
			Console.WriteLine("move(0, last) moved " + list.move(0, list.size() - 1) + ": " + Join(list));
			Console.WriteLine("move(last, 0) moved " + list.move(list.size() - 1, 0) + ": " + Join(list));
			try
			{
				list.move(0, list.size());
			}
			catch (java.lang.IndexOutOfBoundsException e)
			{
				Console.WriteLine("move(0, size) refused: " + e.Message);
			}

			TreeNode document = new TreeNode(null);
			TreeNode chapter = new TreeNode(document);
			TreeNode section = new TreeNode(chapter);
			PropertyEditorContentProvider provider = new PropertyEditorContentProvider(new PropertyEditor(), new SelfAdapterFactory());
			foreach (var node in new[] { Tuple.Create("document", document), Tuple.Create("chapter", chapter), Tuple.Create("section", section) })
			{
				Console.WriteLine(node.Item1 + ": children " + Name(provider.getChildren(node.Item2), document, chapter) + ", has children " + provider.hasChildren(node.Item2));
			}
			return 0;
		}

		private static string Join(MoveableArrayList list)
		{
			return string.Join(" ", list.Cast<object>());
		}

		private static string Name(object[] nodes, TreeNode document, TreeNode chapter)
		{
			return "[" + string.Join(", ", nodes.Select(node => node == document ? "document" : node == chapter ? "chapter" : "section")) + "]";
		}
	}
}
