using Microsoft.Win32;
using QuickResizer;

namespace SharedComponents.SharedObjects
{
    /// <summary>
    /// Reads and writes the product's values under its subkey of HKEY_CURRENT_USER. The subkey is
    /// created on the first write; before that every value reads as empty.
    /// </summary>
    public class RegistryManager
    {
        private string softwareSubKey;

        public RegistryManager(string softwareSubKey)
        {
            this.softwareSubKey = softwareSubKey;
        }

        public void SetRegistryValue(string name, string value)
        {
            using (RegistryKey softwareKey = Registry.CurrentUser.CreateSubKey(softwareSubKey))
            {
                softwareKey.SetValue(name, value);
            }
        }

        public RegistrationSettings GetRegistrationSettings()
        {
            return new RegistrationSettings(getRegistryValue(RegHelper.UserNameString),
                getRegistryValue(RegHelper.UserKeyString), getRegistryValue(RegHelper.UserReferenceNumber));
        }

        private string getRegistryValue(string name)
        {
            using (RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(softwareSubKey))
            {
                return softwareKey == null ? "" : (string)softwareKey.GetValue(name, "");
            }
        }
    }
}
