using System;

namespace CAKE.Licensing.Example
{
	/// <summary>
	/// Decodes and validates the licence key given on the command line: prints the decoded key when it is valid, or
	/// why it is refused (exit code 1).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.WriteLine("Usage: CAKE.Licensing.Example.exe KEY");
				return 2;
			}
			try
			{
				Console.WriteLine("Valid key: " + LicenseBuilder.DecodeAndValidateKey(args[0]));
				return 0;
			}
			catch (Exception e)
			{
				Console.WriteLine("Key refused: " + e.Message);
				return 1;
			}
		}
	}
}
