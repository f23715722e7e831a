// Stands in for ikvm.internal.CallerID, the token the IKVM runtime takes from a class for its dynamic lookups.
namespace ikvm.@internal
{
	public abstract class CallerID
	{
		protected CallerID()
		{
		}
	}
}
