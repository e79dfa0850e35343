/*
 * Enables password saving on a PppClientBase and attaches a PasswordEncryptionService built from
 * the given entropy source string.
 */
using IS.Foundation;

namespace IS.Gantt.PppClient
{
    public static class PppClientExtensions
    {

        public static void SetUpPasswordEncryption(this PppClientBase db, string passwordEncryptionEntropySource)
        {
            db.SavePasswords = true;
            db.PasswordEncryptionService = new PasswordEncryptionService(passwordEncryptionEntropySource);
        }
    }
}
