using System.Security.Cryptography;

namespace AssemblyCSharp
{
	/// <summary>
	/// Random letters and digits, e.g. for the login captcha.
	/// </summary>
	public static class KeyGenerator
	{
		private const string CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

		public static string GetUniqueKey (int size)
		{
			char[] key = new char[size];
			for (int i = 0; i < size; i++) {
				key [i] = CHARACTERS [RandomNumberGenerator.GetInt32 (CHARACTERS.Length)];
			}
			return new string (key);
		}
	}
}
