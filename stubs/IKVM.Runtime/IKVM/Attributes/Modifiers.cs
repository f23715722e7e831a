// Stands in for IKVM.Attributes.Modifiers: the Java access flags that 020 names.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers
	{
		Final = 0x0010,
		Synthetic = 0x1000
	}
}
