// Stands in for IKVM.Attributes.SourceFileAttribute, the converter's metadata attribute; it carries the value and nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file)
		{
		}
	}
}
