/*
 * Binds native kg.dll functions that encode or decode a key string into a caller-sized
 * StringBuilder, and callers treat a return of 0 as success.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace CAKE.Licensing {
	internal sealed class KG {

		[DllImport("kg.dll") ]
		public static extern int Code( string info, StringBuilder code );

		[DllImport("kg.dll") ]
		public static extern int Decode( string code, StringBuilder ret );


	}
}
