/*
 * Joins license fields with "^^", optionally appends a check code over their digits, and has the
 * native encoder produce the key. Validation decodes a key and recomputes that code. Encode and
 * decode failures come back as an empty string.
 */
using System.Text;

namespace CAKE.Licensing {

	public class LicenseBuilder {
		private const int MAX_KEY_LEN = 512;
		private const int CRC_OP = 113;
		private const string KS = "^^";
		private const string DEFAULT_TYPE = "demo";

		/// <summary>
		/// Keeps only characters that parse as single digits, so "A1-b23" becomes 123. If no digits
		/// are found, a fallback string is parsed instead, and a failed parse leaves 0.
		/// </summary>
		public static double GetNumbers( string s ) {
			string sNumOnly = "";
			double dRet = 0;

			foreach ( char c in s.ToCharArray() ) {
				try {
					sNumOnly += int.Parse( c.ToString() ).ToString();
				} catch { }
			}

			if ( sNumOnly == "" )
				sNumOnly = double.MinValue.ToString();

			try {
				dRet = double.Parse( sNumOnly );
			} catch { }

			return dRet;
		}

		public static string BuildKey(
			string productID,
			string customer,
			string installationID,
			string productType,
			int duration,
			bool addCRC ) {
			int i = 0;
			string sKey = "";

			// Add info
			int crcCode = 0;

			sKey = productID + KS +
				customer + KS +
				installationID + KS +
				productType + KS +
				duration.ToString();

			if ( addCRC ) {
				// For example, "P1^^Acme^^42^^demo^^30" gives the digits 14230, and 14230 % 113 =
				// 105, so "^^105" is appended.
				crcCode = CRC.GetCode( GetNumbers( sKey ), CRC_OP );
				sKey = sKey + KS + crcCode.ToString();
			}

			// Encode the info
			try {
				StringBuilder sb = new StringBuilder( MAX_KEY_LEN );
				i = KG.Code( sKey, sb );

				// The buffer holds up to 512 characters. A non-zero result or an exception returns
				// an empty string.
				if ( i == 0 ) {
					return sb.ToString();
				}
			} catch {
			}

			return "";
		}

		public static string BuildKey(
				string productID,
				string customer,
				string installationID,
				int duration,
				bool addCRC ) {
			return BuildKey( productID, customer, installationID, DEFAULT_TYPE, duration, addCRC );
		}

		public static string DecodeKey( string key ) {
			int i = 0;
			string sKey = "";

			StringBuilder sb = new StringBuilder( MAX_KEY_LEN );

			try {
				i = KG.Decode( key, sb );

				// Did it decode ok? retreive the string
				if ( i == 0 ) {
					sKey = sb.ToString( 0, sb.Length );
				}
			} catch {
			}

			return sKey;
		}

		public static string DecodeAndValidateKey( string key ) {
			string sKey = "";

			sKey = DecodeKey( key );

			try {
				ValidateKey( sKey );
				return sKey; // refurn the decoded key
			} catch ( System.Exception e ) {
				throw e;
			}
		}

		public static void ValidateKey( string decodedKey ) {
			// Splitting on a single '^' turns each "^^" into an empty element, so six fields give
			// 11 parts with the check code last. A key built without the code, or with '^' inside
			// a field, fails this count.
			string[] arrBytes = decodedKey.Split( KS[0] );

			if ( arrBytes.Length == 11 ) {
				string sIDs = "";
				int CRCsig = 0;
				try {
					CRCsig = int.Parse( arrBytes[10] );
					// Joining parts 0 to 9 drops the separators, which GetNumbers ignores anyway,
					// so it yields the digits BuildKey used.
					for ( int i = 0; i < 10; i++ ) {
						sIDs = sIDs + arrBytes[i];
					}

					if ( !CRC.CheckCode( GetNumbers( sIDs ), CRC_OP, CRCsig ) )
						throw ( new System.ArithmeticException( "Invalid key CRC" ) );
				} catch {
					throw ( new System.ArithmeticException( "Invalid key CRC" ) );
				}
			} else {
				throw ( new System.Exception( "Invalid key" ) );
			}
		}
	}
}
