// Stands in for java.lang.Class of the IKVM Java class library: a class literal over the .NET type it names.
using System;

namespace java.lang
{
	public sealed class Class
	{
		internal Class(Type type)
		{
			Type = type;
		}

		internal Type Type { get; }

		public bool isInstance(object obj)
		{
			return Type.IsInstanceOfType(obj);
		}

		public string getName()
		{
			return Type.FullName.Replace('+', '$');
		}
	}
}
