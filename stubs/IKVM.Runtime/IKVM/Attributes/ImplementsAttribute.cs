// Stands in for IKVM.Attributes.ImplementsAttribute, the converter's list of Java interfaces; nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
		}
	}
}
