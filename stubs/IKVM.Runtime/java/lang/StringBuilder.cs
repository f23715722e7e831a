// Stands in for java.lang.StringBuilder of the IKVM Java class library, over System.Text.StringBuilder.
namespace java.lang
{
	public sealed class StringBuilder
	{
		private readonly System.Text.StringBuilder builder;

		public StringBuilder(string str)
		{
			builder = new System.Text.StringBuilder(str);
		}

		public StringBuilder append(string str)
		{
			builder.Append(str ?? "null");
			return this;
		}

		public StringBuilder append(int i)
		{
			builder.Append(i);
			return this;
		}

		public string toString()
		{
			return builder.ToString();
		}
	}
}
