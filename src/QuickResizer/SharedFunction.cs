/*
 * Static helpers shared across the program: two reversible string encodings, numeric and email
 * input checks, path splitting, a connectivity probe and a reference-number generator.
 * GetEncryptedString, GetDecryptedString and GetReferenceNumber seed a CryptoSymmetric with a text
 * key. EncryptAString and DecryptAString shift each character by a fixed offset and undo each
 * other.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace QuickResizer
{
    public class SharedFunction
    {
        public static int MagicKey = 51897564;
        public const int PRODUCT_ID = 25454;

        /// <summary>
        /// The out parameter receives connection flags, which IsConnectedToInternet discards.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static string GetEncryptedString(string stringToEncrypt, int key)
        {
            CryptoSymmetric crypto;
            // The integer key becomes its decimal text, so GetDecryptedString must be given the
            // same key.
            string key2 = key.ToString();
            crypto = new CryptoSymmetric(key2);
            string result = crypto.EncryptString(stringToEncrypt);
            return result;
        }

        public static string GetDecryptedString(string stringToDecrypt, int key)
        {
            CryptoSymmetric crypto;
            string key2 = key.ToString();
            crypto = new CryptoSymmetric(key2);
            string result = crypto.DecryptString(stringToDecrypt);
            return result;
        }

        public static string EncryptAString(string stringBeforeEncryption)
        {
            string encryptedString = "";
            string testString1;
            testString1 = stringBeforeEncryption;
            int counter;
            for (counter = 0; counter < testString1.Length; counter++)
            {
                // Adds 53 to each UTF-16 code unit, so 'A' (65) becomes 'v' (118). The char cast
                // wraps past 65535, and the matching wrap in DecryptAString keeps round trips
                // exact; empty input returns "".
                char encryptChar = (char)(testString1[counter] + 53);
                encryptedString = encryptedString + encryptChar;
            }
            return encryptedString;
        }

        public static string DecryptAString(string stringBeforeDecryption)
        {
            string encryptedString = "";
            string testString1;
            testString1 = stringBeforeDecryption;
            int counter;
            for (counter = 0; counter < testString1.Length; counter++)
            {
                char encryptChar = (char) (testString1[counter] - 53);
                encryptedString = encryptedString + encryptChar;
            }
            return encryptedString;
        }

        public static bool IsPositiveInteger(string numberString)
        {
            // Any non-digit, such as a sign, space or decimal point, rejects the string.
            Regex digitsOnly = new Regex(@"[^0-9]");
            // Requires a nonzero digit: "007" passes, while "000" and "" fail. There is no length
            // limit, so digit strings beyond int range still pass.
            Regex digitsFollowingOne = new Regex(@"0*[1-9][0-9]*");

            bool truthValue = true;
            if (digitsOnly.IsMatch(numberString))
            {
                truthValue = false;
            }
            else
            {
                if (!digitsFollowingOne.IsMatch(numberString))
                {
                    truthValue = false;
                }
            }
            return truthValue;
        }

        public static bool DoesTextBoxContainPositiveInteger(TextBox textBox, string textDescription)
        {
            bool continueProgram = true;
            if (!IsPositiveInteger(textBox.Text))
            {
                MessageBox.Show(textDescription + " must be a whole number", "Invalid Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focusing and selecting the text lets the user retype it directly.
                textBox.Focus();
                textBox.SelectAll();
                continueProgram = false;
            }

            return continueProgram;
        }

        public static string GetPathWithoutFileName(string pathWithFileName)
        {
            // For C:\img\a.jpg this gives C:\img; with no backslash, -1 is clamped to 0 and "" is
            // returned.
            int lastBackSlashPosition = pathWithFileName.LastIndexOf("\\");
            string pathWithoutFileName = pathWithFileName.Substring(0, Math.Max(lastBackSlashPosition, 0));
            return pathWithoutFileName;
        }

        public static string GetFileNameFromFilePathAndName(string filePathAndName)
        {
            int lastBackSlashPosition = filePathAndName.LastIndexOf("\\");
            // With no backslash, -1 + 1 is 0 and the whole string comes back.
            string fileName = filePathAndName.Substring(lastBackSlashPosition + 1);
            return fileName;
        }
        
        public static bool IsConnectedToInternet()
        {
            int Desc;
            return InternetGetConnectedState(out Desc, 0);
        }

        public static bool IsEmailAddressPattern(string stringToCheck)
        {
            // Anchored at both ends. Parts may be joined by '-', '+' or '.' before the '@', and at
            // least one dot must follow it.
            Regex emailPattern = new Regex(@"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
            return emailPattern.IsMatch(stringToCheck);
        }

        public static string GetReferenceNumber(string computerName, string userName, string userKey)
        {
            CryptoSymmetric crypto;
            // The case of the computer and user names does not change the result, but userKey is
            // used as given; user "Bob" with key "X1" encrypts "25454bobX1".
            crypto = new CryptoSymmetric(computerName.ToUpper());
            string encryptedString = crypto.EncryptString(PRODUCT_ID.ToString() + userName.ToLower() + userKey);
            return encryptedString;
        }
    }
}
