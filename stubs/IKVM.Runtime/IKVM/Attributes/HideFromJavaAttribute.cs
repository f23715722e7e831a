// Stands in for IKVM.Attributes.HideFromJavaAttribute, which marks members Java code does not see; nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}
}
