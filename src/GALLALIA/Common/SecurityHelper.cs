/*
 * Turns strings into digests and reversible ciphertext, each starting from the text's UTF-8 bytes.
 * Hash, MD5 and SHA1 are one-way: Hash gives Base64 and the other two give lowercase hex.
 * DesEncrypt and DesDecrypt are a pair. Both build the key through SetKey and use the same static
 * IV. Text comes back only when decrypted with a key string that maps to the same eight key bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace GALLALIA.Common
{
    public class SecurityHelper
    {
        #region 私有成员

        /// <summary>
        /// Shared by DesEncrypt and DesDecrypt; ciphertext decrypts only under the IV it was made
        /// with.
        /// </summary>
        private static byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0xaf, 0x23, 0x45, 0x38 }; //默认矢量(Initialization   Vector),64位

        #endregion

        /// <summary>
        /// Returns the 20-byte SHA-1 digest as Base64, always 28 characters; SHA1 below gives the
        /// same digest as hex.
        /// </summary>
        public static string Hash(string textToHash)
        {
            SHA1CryptoServiceProvider cryptoTransformSHA1 = new SHA1CryptoServiceProvider();
            byte[] passManBytes = Encoding.UTF8.GetBytes(textToHash);
            byte[] hashPassManBytes = cryptoTransformSHA1.ComputeHash(passManBytes);
            cryptoTransformSHA1.Clear();
            return Convert.ToBase64String(hashPassManBytes);
        }

        #region 加密与解密算法
        /// <summary> 
        /// DES的密钥字符串处理 
        /// </summary> 
        /// <param name="KeyStr">密钥字符串（长度不足8的部分使用默认密钥字节）</param> 
        /// <returns>64位密钥</returns> 
        private static byte[] SetKey(string KeyStr)
        {
            byte[] returnvalue = null;
            // Made fresh on each call, so copying key bytes over it never changes these defaults
            // for later calls; positions the key does not reach keep them.
            byte[] temp = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 }; // placeholder

            if (KeyStr == "") //如果字符串为空的话直接返回
                return temp;

            returnvalue = Encoding.UTF8.GetBytes(KeyStr);

            // Only the first eight UTF-8 bytes count: "abc" fills positions 0-2 and leaves 3-7 as
            // defaults, and keys sharing their first eight bytes give the same key.
            int iLength = returnvalue.Length <= 8 ? returnvalue.Length : 8;

            for (int i = 0; i < iLength; i++)
            {
                temp[i] = returnvalue[i];
            }
            return temp;
        }

        /// <summary> 
        /// 将输入字符串以DES方式加密 
        /// </summary> 
        /// <param name="strText">待加密的字符串</param> 
        /// <param name="strEncrKey">加密密钥</param> 
        /// <returns>如果加密成功则返回加密后的字符串,否则返回错误信息</returns> 
        public static string DesEncrypt(string strText, string strEncrKey)
        {
            try
            {
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);

                MemoryStream ms = new MemoryStream();

                // DESCryptoServiceProvider defaults to CBC with PKCS7 padding, so output is whole
                // 8-byte blocks: 5 input bytes give 8, and 8 give 16.
                CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(SetKey(strEncrKey), IV), CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();

                foreach (byte b in ms.ToArray())
                {
                    // Two uppercase hex digits per byte, the form DesDecrypt parses back.
                    ret.AppendFormat("{0:X2}", b);
                }

                return ret.ToString();
            }
            catch (Exception ex)
            {
                // Failure comes back as a returned string starting with "Error:", not an
                // exception.
                return "Error:" + ex.ToString();
            }
        }
        #endregion

        #region 解密

        /// <summary> 
        /// 将以DES方式加密的字符串解密 
        /// </summary> 
        /// <param name="strText">密文</param> 
        /// <param name="sDecrKey">解密密钥</param> 
        /// <returns>如果解密成功则返回解密后的字符串,否则返回警告信息</returns> 
        public static string DesDecrypt(string strText, string sDecrKey)
        {
            int len;
            // Read before the try, so a null ciphertext throws instead of returning the warning;
            // with an odd length the last character is ignored.
            len = strText.Length / 2;
            byte[] inputByteArray = new byte[len];
            try
            {
                int x;
                string Data;
                for (x = 0; x < len; x++)
                {
                    Data = strText.Substring(x * 2, 2);
                    inputByteArray[x] = Convert.ToByte(Data, 16);
                }
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();


                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(SetKey(sDecrKey), IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // A wrong key usually fails here, on the padding check of the last block.
                cs.FlushFinalBlock();

                return new UTF8Encoding().GetString(ms.ToArray());
            }
            catch (Exception)
            {
                // Bad hex or a wrong key both return this fixed text rather than throwing.
                return "警告:解密出错，请确认密钥是否正确！";
            }
        }
        #endregion


        #region 加密方式

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string MD5(string text)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            string strResult = "";
            for (int i = 0; i < result.Length; i++)
            {
                // ToString("x") drops leading zeros, so bytes up to 0x0F are padded by hand: 0x0A
                // becomes "0a", giving 32 hex digits in all.
                if (result[i] <= 0x0F) strResult += "0";
                strResult += result[i].ToString("x");


            }
            return strResult;
        }

        /// <summary>
        /// SHA1加密
        /// </summary>	
        public static string SHA1(string text)
        {

            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] result = sha1.ComputeHash(Encoding.UTF8.GetBytes(text));
            string strResult = "";
            for (int i = 0; i < result.Length; i++)
            {

                if (result[i] <= 0x0F) strResult += "0";
                strResult += result[i].ToString("x");
            }
            return strResult;
        }
        #endregion
    }
}
