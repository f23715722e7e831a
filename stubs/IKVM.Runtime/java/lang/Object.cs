// Stands in for java.lang.Object of the IKVM Java class library: Java's equals/hashCode, joined to .NET's.
namespace java.lang
{
	public class Object
	{
		public virtual bool equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public virtual int hashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override bool Equals(object obj)
		{
			return equals(obj);
		}

		public override int GetHashCode()
		{
			return hashCode();
		}
	}
}
