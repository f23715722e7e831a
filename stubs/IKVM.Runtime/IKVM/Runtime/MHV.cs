// Stands in for IKVM.Runtime.MHV<...>, the converter's handle types for a dynamically bound member without a result
// (one per number of arguments); here they are plain delegates.
namespace IKVM.Runtime
{
	public delegate void MHV<T1, T2>(T1 a1, T2 a2);

	public delegate void MHV<T1, T2, T3>(T1 a1, T2 a2, T3 a3);
}
