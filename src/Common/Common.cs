using System;
using System.Security.Cryptography;
using System.Text;

namespace LanraTec.Common
{
    public static class Constants
    {
        public static class Web
        {
            public const string LanraTecUrl = "https://lanratec.example/";
            public const string HelpUrl = "https://lanratec.example/help";
            public const string EulaUrl = "https://lanratec.example/eula";
        }

        public static class PracticeSoftware
        {
            public const string BestPracticeConfigurationErrorMessage = "Best Practice is not configured for LanraTec.\n\nThe LanraTec database user cannot read the practice database.\n\nPlease contact your practice manager or IT Provider.";
        }
    }
}

namespace LanraTec.Common.Status
{
    public enum StatusCategory
    {
        Trace,
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// One status line: a message with its category, or an exception (logged as an error).
    /// </summary>
    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(StatusCategory category, string message)
        {
            Category = category;
            Message = message;
        }

        public StatusChangedEventArgs(Exception exception)
            : this(StatusCategory.Error, exception.ToString())
        {
            Exception = exception;
        }

        public StatusCategory Category { get; }
        public string Message { get; }
        public Exception Exception { get; }
    }
}

namespace LanraTec.Common.Encryption
{
    /// <summary>
    /// Turns a patient id into the encrypted id (EID) that the service is keyed on, so no raw
    /// patient id leaves the practice. The same id always gives the same EID, so an EID can be
    /// matched against the service's answers.
    /// </summary>
    public class EncryptHelper
    {
        static readonly byte[] _key = Encoding.ASCII.GetBytes("LanraTec-EID-Key-2024-Desktop-32");
        static readonly byte[] _iv = Encoding.ASCII.GetBytes("LanraTec-EID-IV1");

        public string EncryptInteger(int value)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(_key, _iv))
            {
                var plain = Encoding.ASCII.GetBytes(value.ToString());
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }
}
