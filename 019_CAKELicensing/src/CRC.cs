/*
 * Derives a check code as a number's remainder by a divider, truncated to int, and matches
 * supplied codes against it.
 */
namespace CAKE.Licensing {
	public class CRC {
		private const int defaultDivider = 113;

		public static int GetCode( double crcOperator, int crcDivider ) {
			// A zero divider yields code 0 and avoids a NaN remainder.
			if ( crcDivider == 0 )
				return 0;
			else
				return (int)( crcOperator % crcDivider );
		}

		public static int GetCode( double crcOperator ) {
			return GetCode( crcOperator, defaultDivider );
		}

		public static bool CheckCode( double crcOperator, int crcDivider, int code ) {
			return ( code == GetCode( crcOperator, crcDivider ) );
		}

		public static bool CheckCode( double crcOperator, int code ) {
			return CheckCode( crcOperator, defaultDivider, code );
		}

	}
}
