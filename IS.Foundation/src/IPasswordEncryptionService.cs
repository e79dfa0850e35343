namespace IS.Foundation
{
    /// <summary>
    /// Turns a password into text that can be stored in the settings, and back.
    /// </summary>
    public interface IPasswordEncryptionService
    {
        string EncryptString(string password);

        string DecryptString(string encrypted);
    }
}
