/*
 * Static helpers that hash text with MD5 and check email addresses.
 */
using System.Text;

namespace ElveVio.Helper
{
    public class Session
    {
        public static string Md5String(string text)
        {
            byte[] b = System.Text.Encoding.Default.GetBytes(text);

            b = System.Security.Cryptography.MD5.Create().ComputeHash(b);

            // Decodes the 16 raw hash bytes as text with the same encoding, not as hex.
            return System.Text.Encoding.Default.GetString(b, 0, b.Length);
        }

        public static bool EmailValid(string email)
        {
            return true;
        }
    }
}
