using System.Security.Cryptography;
using System.Text;

namespace Core.Extensions
{
	/// <summary>
	/// String helpers of the Core libraries that the widget session calls.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// SHA-256 of the UTF-8 text, as lower-case hexadecimal.
		/// </summary>
		public static string ToSha256(this string text)
		{
			using (SHA256 sha = SHA256.Create())
			{
				byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
				StringBuilder result = new StringBuilder(hash.Length * 2);
				foreach (byte b in hash)
				{
					result.Append(b.ToString("x2"));
				}
				return result.ToString();
			}
		}
	}
}
