/*
 * Checks an RSA signature over an MD5 digest, using a public key read as XML text from a stream.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// RSA签名帮助类
    /// </summary>
    public static class RSAHelper
    {
        /// <summary>
        /// 用Xml格式的公钥验证MD5摘要的签名
        /// </summary>
        /// <param name="publicKeyXml">Xml格式的公钥</param>
        /// <param name="hash">被签名的MD5摘要</param>
        /// <param name="signature">签名</param>
        public static bool VerifySignature(Stream publicKeyXml, byte[] hash, byte[] signature)
        {
            string keyXml;
            // Disposing the reader also closes the stream passed in, so the caller cannot reuse
            // it.
            using (StreamReader reader = new StreamReader(publicKeyXml))
            {
                keyXml = reader.ReadToEnd();
            }
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(keyXml);
                    // The hash must already be an MD5 digest, for example from CalcMD5Bytes. A
                    // mismatch returns false, a CryptographicException also returns false, and any
                    // other exception propagates.
                    return rsa.VerifyHash(hash, CryptoConfig.MapNameToOID("MD5"), signature);
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
