namespace DrabeLix.Common.Utils
{
    /// <summary>
    /// Hashes passwords with a salt for the offline sign-in, and checks a password against a
    /// stored hash and salt.
    /// </summary>
    public interface IPasswordEncryptor
    {
        void ComputePasswordHash(string password, out string hash, out string salt);

        bool IsPasswordCorrect(string password, string hash, string salt);
    }
}
