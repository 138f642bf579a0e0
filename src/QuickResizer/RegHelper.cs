/*
 * Reads and writes string values under one per-user registry key,
 * HKEY_CURRENT_USER\SOFTWARE\QuickResizer, whose path is held in softwareSubKey. Callers confirm
 * or create that key first with DoesSoftwareSubKeyExist and CreateSoftwareSubKey, because the
 * value methods use the opened key without a null check. EncryptRegistryValue and
 * DecryptRegistryValue wrap SetRegistryValue and GetRegistryValue with the character-shift pair
 * from SharedFunction.
 */
using Microsoft.Win32;

namespace QuickResizer
{
    public class RegHelper
    {
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; every method here opens this key.
        /// </summary>
        public static string softwareSubKey = "SOFTWARE\\QuickResizer";
        public static string UserNameString = "UserName";
        public static string UserKeyString = "UserKey";
        public static string UserReferenceNumber = "ReferenceNumber";
        public static string InstallationDate = "I4n2D1a9";
        public static string CurrentDate = "C3u1D4a8";
        public static string DaysPassed = "D7a3P2a3";

        public const string SourcePath = "SourcePath";
        public const string ReziseOption = "ReziseOption";
        public const string RezisePercent = "RezisePercent";
        public const string FixedSizeWidth = "FixedSizeWidth";
        public const string FixedSizeHeight = "FixedSizeHeight";
        public const string FileFormatFrom = "FileFormatFrom";
        public const string FileFormatTo = "FileFormatTo";
        public const string FileSuffix = "FileSuffix";
        public const string FileQuality = "FileQuality";
        public const string FileBackgroundColor = "FileBackgroundColor";
        public const string FileSelectionMode = "FileSelectionMode";
        public const string DisplayProcessedFolder = "DisplayProcessedFolder";
        public const string ProcessSubFolders = "ProcessSubFolders";
        public const string OverwriteOriginalImages = "OverwriteOriginalImages";

        public static bool DoesSoftwareSubKeyExist()
        {
            bool itDoes = false;
            // OpenSubKey returns null rather than throwing when the key is absent, which this test
            // relies on.
            using (RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(softwareSubKey))
            {
                if (softwareKey != null)
                {
                    itDoes = true;
                }
            }

            return itDoes;
        }

        public static void CreateSoftwareSubKey()
        {
            // CreateSubKey opens the key if it already exists, so repeat calls are harmless; the
            // handle is closed at once.
            Registry.CurrentUser.CreateSubKey(softwareSubKey).Close();
        }

        public static bool RegistryValueExists(string softwareString)
        {
            bool itExists = false;
            // The subkey must already exist here, since GetValue is called on the opened key
            // directly.
            using (RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(softwareSubKey))
            {
                if (softwareKey.GetValue(softwareString) != null)
                {
                    itExists = true;
                }
            }

            return itExists;
        }

        public static string GetRegistryValue(string softwareString)
        {
            using (RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(softwareSubKey))
            {
                // A missing value yields the "" default; a value stored as a non-string type would
                // make the cast throw.
                var returnValue = (string)softwareKey.GetValue(softwareString, "");

                return returnValue;
            }
        }

        public static void SetRegistryValue(string softwareString, string softwareStringValue)
        {
            // The true argument opens the key writable, which SetValue needs.
            using (RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey(softwareSubKey, true))
            {
                softwareKey.SetValue(softwareString, softwareStringValue);
            }
        }

        public static void EncryptRegistryValue(string softwareString, string softwareStringValue)
        {
            // The stored text is the shifted characters from EncryptAString, not CryptoSymmetric
            // output.
            string encryptedValue = SharedFunction.EncryptAString(softwareStringValue);
            SetRegistryValue(softwareString, encryptedValue);
        }

        public static string DecryptRegistryValue(string softwareString)
        {
            // A missing value comes back as "", which decrypts to "".
            string stringToDecrypt = GetRegistryValue(softwareString);
            return SharedFunction.DecryptAString(stringToDecrypt);
        }
    }
}
