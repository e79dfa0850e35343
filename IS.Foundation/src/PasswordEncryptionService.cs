using System;
using System.Security.Cryptography;
using System.Text;

namespace IS.Foundation
{
    /// <summary>
    /// Encrypts passwords for the current user with the Data Protection API (ProtectedData), using
    /// the entropy source the caller sets up as additional key material; the result is Base64 text.
    /// Text that is empty, or that this user and entropy cannot decrypt, reads as no password.
    /// </summary>
    public class PasswordEncryptionService : IPasswordEncryptionService
    {
        #region Fields

        private readonly byte[] m_Entropy;

        #endregion

        #region Constructors

        public PasswordEncryptionService(string passwordEncryptionEntropySource)
        {
            m_Entropy = Encoding.UTF8.GetBytes(passwordEncryptionEntropySource ?? string.Empty);
        }

        #endregion

        #region Methods

        public string EncryptString(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return string.Empty;
            }
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), m_Entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        public string DecryptString(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
            {
                return string.Empty;
            }
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), m_Entropy, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (Exception ex) when (ex is CryptographicException || ex is FormatException)
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
