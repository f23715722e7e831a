// Stands in for IKVM.Attributes.LineNumberTableAttribute, the converter's Java line numbers; nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(byte[] table)
		{
		}
	}
}
