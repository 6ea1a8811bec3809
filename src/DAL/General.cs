/*
 * Converts text to base64 of its UTF-8 bytes and back again. No key is used, and invalid base64
 * input throws FormatException.
 */
using System;
using System.Text;

namespace NsCAPDAL
{
    public class General
    {
        public static string EncryptToBase64String(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string DecryptFromBase64String(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }
    }
}
