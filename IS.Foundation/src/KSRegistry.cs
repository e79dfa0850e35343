using Microsoft.Win32;

namespace IS.Foundation
{
    /// <summary>
    /// One value under HKEY_CURRENT_USER\<see cref="sectionKey"/>: set sectionKey, valueKey and
    /// defaultValue, then read or write <see cref="value"/>. Reading a missing key or value gives
    /// defaultValue; writing makes the key when it is missing.
    /// </summary>
    public class KSRegistry
    {
        #region Properties

        public string sectionKey { get; set; }

        public string valueKey { get; set; }

        public object defaultValue { get; set; }

        public object value
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(sectionKey, false))
                {
                    return key == null ? defaultValue : key.GetValue(valueKey, defaultValue);
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(sectionKey))
                {
                    key.SetValue(valueKey, value ?? defaultValue ?? string.Empty);
                }
            }
        }

        #endregion
    }
}
