// Stands in for IKVM.Attributes.SignatureAttribute, the converter's metadata attribute; it carries the value and nothing reads it.
using System;

namespace IKVM.Attributes
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature)
		{
		}
	}
}
