// Stands in for java.util.Collections of the IKVM Java class library (the members 020 calls).
namespace java.util
{
	public static class Collections
	{
		public static readonly Set EMPTY_SET = new ArraySet(new object[0]);

		public static Set singleton(object o)
		{
			return new ArraySet(new object[] { o });
		}

		/// <summary>A fixed set over the elements it was made with.</summary>
		private sealed class ArraySet : Set
		{
			private readonly object[] elements;

			internal ArraySet(object[] elements)
			{
				this.elements = elements;
			}

			public object[] toArray()
			{
				return (object[])elements.Clone();
			}
		}
	}
}
