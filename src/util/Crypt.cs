/*
 * Encrypts a string into Base64 text with AES and turns such text back into the string. Both
 * directions build their cipher through initAES, so text decodes only with the same derived key
 * and IV that encoded it. encodeAES writes the text as UTF-8 through a CryptoStream into memory;
 * decodeAES decodes the Base64, decrypts it and reads the text back.
 */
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
            // PBKDF2 with 1024 iterations; the IV is drawn first and the key next from the same
            // byte stream, so with AesManaged defaults (128-bit block, 256-bit key) the IV is
            // bytes 0 to 15 and the key bytes 16 to 47. Swapping the order changes both and breaks
            // decoding of stored values.
            deriveKey.IterationCount = 1024;

            // 初期化ベクトルを作成
            aes.IV = deriveKey.GetBytes(aes.BlockSize / 8);
            // 暗号化に使用する鍵を作成
            aes.Key = deriveKey.GetBytes(aes.KeySize / 8);

            return aes;
        }

        //暗号化
        public String encodeAES(String pass)
        {
            // 暗号化する
            using (AesManaged aes = initAES(pass))
            {
                using (MemoryStream encodeStream = new MemoryStream())
                {
                    using (CryptoStream encodeCryptStream = new CryptoStream(encodeStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        using (StreamWriter encodeSecretWriter = new StreamWriter(encodeCryptStream))
                        {
                            encodeSecretWriter.Write(pass);
                        }
                        // ToArray runs after the writer's using block has disposed the writer,
                        // which closes the CryptoStream and flushes the final padded block;
                        // reading any earlier would miss that block.
                        return Convert.ToBase64String(encodeStream.ToArray());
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
                // Input that is not Base64 throws FormatException; data that is not valid
                // ciphertext fails with CryptographicException while reading.
                byte[] base64Value = Convert.FromBase64String(pass);
                using (MemoryStream decodeStream = new MemoryStream(base64Value))
                {
                    using (CryptoStream decodeCryptStream = new CryptoStream(decodeStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                    {
                        using (StreamReader decodeSecretReader = new StreamReader(decodeCryptStream))
                        {
                            return decodeSecretReader.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
