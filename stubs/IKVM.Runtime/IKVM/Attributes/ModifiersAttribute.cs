// Stands in for IKVM.Attributes.ModifiersAttribute, the Java modifiers of a member; nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}
}
