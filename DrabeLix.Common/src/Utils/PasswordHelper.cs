using System;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Plugins.File;

namespace DrabeLix.Common.Utils
{
	/// <summary>
	/// Hashes and checks passwords through an IPasswordEncryptor resolved from the MvvmCross
	/// service provider on each call.
	/// </summary>
	public static class PasswordHelper
	{
		public static Tuple<string, string> ComputePasswordHash(string password)
		{
			// A null or empty password returns two empty strings without resolving the encryptor.
			if (string.IsNullOrEmpty(password))
			{
				return new Tuple<string, string>(string.Empty, string.Empty);
			}

			var passwordEncryptor = MvxServiceProviderExtensions.GetService<IPasswordEncryptor>();

			string hash;
			string salt;
			passwordEncryptor.ComputePasswordHash(password, out hash, out salt);

			// Item1 holds the hash and Item2 the salt. Both must be passed back to
			// IsPasswordCorrect.
			return new Tuple<string, string>(hash, salt);
		}

		public static bool IsPasswordCorrect(string password, string hash, string salt)
		{
			var passwordEncryptor = MvxServiceProviderExtensions.GetService<IPasswordEncryptor>();
			return passwordEncryptor.IsPasswordCorrect(password, hash, salt);
		}
    }

}
