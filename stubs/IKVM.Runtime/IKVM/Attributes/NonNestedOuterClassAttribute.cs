// Stands in for IKVM.Attributes.NonNestedOuterClassAttribute, the converter's metadata attribute; it carries the value and nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class NonNestedOuterClassAttribute : Attribute
	{
		public NonNestedOuterClassAttribute(string outerClassName)
		{
		}
	}
}
