using System.Collections.Generic;
using org.eclipse.e4.core.contexts;

namespace org.eclipse.Tests.Fixtures
{
	/// <summary>A context over a dictionary.</summary>
	public sealed class MapContext : IEclipseContext
	{
		public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public object get(string name)
		{
			return Values.TryGetValue(name, out object value) ? value : null;
		}
	}
}
