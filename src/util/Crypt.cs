using System;
using System.Linq;
using System.IO;
using System.Text;

using System.Security.Cryptography;

namespace RalraDor.PitoTime.util
{
    class Crypt
    {
        private AesManaged initAES(String pass)
        {
            AesManaged aes = new AesManaged();

            byte[] salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER_VALUE");
            Rfc2898DeriveBytes deriveKey = new Rfc2898DeriveBytes("KEY_PLACEHOLDER_VALUE", salt);
            deriveKey.IterationCount = 1024;

            // 初期化ベクトルを作成
            aes.IV = deriveKey.GetBytes(aes.BlockSize / 8);
            // 暗号化に使用する鍵を作成
            aes.Key = deriveKey.GetBytes(aes.KeySize / 8);

            return aes;
        }

        //暗号化
        public String encordeAES(String pass)
        {
            // 暗号化する
            using (AesManaged aes = initAES(pass))
            {
                using (MemoryStream encordeStream = new MemoryStream())
                {
                    using (CryptoStream encordeCryptStream = new CryptoStream(encordeStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        using (StreamWriter encordeSecretWriter = new StreamWriter(encordeCryptStream))
                        {
                            encordeSecretWriter.Write(pass);
                        }
                        return Convert.ToBase64String(encordeStream.ToArray());
                    }
                }
            }
        }

        //復号化
        public String decodeAES(String pass)
        {
            // Base64でエンコードされた文字列をバイト配列に戻す
            using (AesManaged aes = initAES(pass))
            {
                byte[] base64Value = Convert.FromBase64String(pass);
                using (MemoryStream decordeStream = new MemoryStream(base64Value))
                {
                    using (CryptoStream decordeCryptStream = new CryptoStream(decordeStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (StreamReader decordeSecretReader = new StreamReader(decordeCryptStream))
                        {
                            return decordeSecretReader.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
