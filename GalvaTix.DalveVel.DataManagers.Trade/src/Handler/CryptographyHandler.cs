/*
 * Hashes a password only when the CryptographyMethod setting is "MD5". The UTF-8 bytes are hashed,
 * and each of the 16 hash bytes becomes two hex digits, giving a 32-character uppercase string.
 * With any other setting the input is returned unchanged.
 */
using GalvaTix.Framework.Core;
using System;
using System.Linq;
using System.Text;

namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class CryptographyHandler
    {
        static public string MD5Password(string password)
        {
            if (ConfigFactory.GetConfigManager().GetValue("CryptographyMethod") == "MD5")
            {
                byte[] sor = System.Text.Encoding.UTF8.GetBytes(password);
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                byte[] result = md5.ComputeHash(sor);
                StringBuilder strbul = new StringBuilder();
                for (int i = 0; i < result.Length; i++)
                {
                    strbul.Append(result[i].ToString("x2"));
                }
                return strbul.ToString().ToUpper();
            }
            else
            {
                return password;
            }
        }
    }
}
