/*
 * Computes the MD5 digest of a file, read fully into memory, and returns it as lowercase
 * hexadecimal.
 */
namespace Postgresql.FileBrowser
{
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using System.Text;
    using System.IO;
    public static class FileExtension
    {
        public static string MD5(string FullPath)
        {

            StringBuilder sb = new StringBuilder();

            byte[] hash;
           


            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                hash = md5.ComputeHash(File.ReadAllBytes(FullPath));
            }
            for (int i = 0; i < hash.Length; i++)
            {
                // "x2" pads each byte to two digits, so 0x0A becomes "0a" and the result is always
                // 32 characters.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
