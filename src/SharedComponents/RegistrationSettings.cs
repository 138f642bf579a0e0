using System;
using QuickResizer;

namespace SharedComponents.SharedObjects
{
    public class RegistrationSettings
    {
        public string UserName { get; }
        public string UserKey { get; }
        public bool IsUserRegistered { get; }

        /// <summary>
        /// The licence check: registered only when the stored reference number is not empty and
        /// equals the one for this computer's name (trimmed, as activation sends it), the user
        /// name and the key.
        /// </summary>
        public RegistrationSettings(string userName, string userKey, string referenceNumber)
        {
            this.UserName = userName;
            this.UserKey = userKey;
            this.IsUserRegistered = referenceNumber != "" &&
                referenceNumber == SharedFunction.GetReferenceNumber(Environment.MachineName.Trim(), userName, userKey);
        }
    }
}
