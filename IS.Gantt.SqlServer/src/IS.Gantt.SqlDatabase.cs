using IS.Foundation;
using IS.Gantt.SqlServer.Dialogs;

namespace IS.Gantt.SqlServer
{
	/// <summary>
	/// Both overloads turn password saving on and attach a new PasswordEncryptionService built from
	/// the given entropy source, replacing any service set before.
	/// </summary>
	public static class SqlDatabaseExtensions
	{
		/// <summary>
		/// Sets up password encryption on the <see cref="SqlDatabase"/> sent in from the perspective of the control, window, etc.
		/// </summary>
	    public static void SetUpPasswordEncryption(this SqlDatabase db, string passwordEncryptionEntropySource)
		{
	        //Set Password Saving and its encryption
		    db.DBSavePasswords = true;
		    // CanSavePasswords is true only when DBSavePasswords is set and a service is attached,
		    // so both assignments are needed for SaveSettings to write the password.
		    db.PasswordEncryptionService = new PasswordEncryptionService(passwordEncryptionEntropySource);
		}
	    
		/// <summary>
		/// Sets up password encryption on the <see cref="CreateNewDatabaseDialog"/> sent in from the perspective of the control, window, etc.
		/// </summary>
		public static void SetUpPasswordEncryption(this CreateNewDatabaseDialog dialog, string passwordEncryptionEntropySource)
		{
			dialog.SavePasswords = true;
			dialog.PasswordEncryptionService = new PasswordEncryptionService(passwordEncryptionEntropySource);
		}
    }
}
