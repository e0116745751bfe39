using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LANDERA.DataTransfer.Utilities
{
    /// <summary>
    /// Klasse zum Symetrischsverschlüsseln von Daten
    /// </summary>
    public static class Encryption
    {
        /// <summary>
        /// Verschlüsselung Teil 1
        /// </summary>
        static byte[] key = new byte[] {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        /// <summary>
        /// Verschlüsselung Teil 2
        /// </summary>
        static byte[] iv = new byte[] {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        /// <summary>
        /// Verschlüsselt die übergebenen Bytes mittels Rijndael (128bit Mode)
        /// </summary>
        /// <param name="clearText">Bytearray unverschlüsslet</param>
        /// <returns>Bytearray verschlüsselt</returns>
        private static byte[] EncryptString( byte[ ] clearText )
        {
            // Rijndael.Create uses a 128-bit block, CBC and PKCS7 padding by default. Key and IV
            // are the same on every call, so equal input always gives equal output.
            MemoryStream ms = new MemoryStream();

            Rijndael alg = Rijndael.Create();
            alg.Key = key;
            alg.IV = iv;
            CryptoStream cs = new CryptoStream( ms , alg.CreateEncryptor() , CryptoStreamMode.Write );
            cs.Write( clearText , 0 , clearText.Length );
            // Close writes the final padded block. ToArray still works on the MemoryStream after
            // the CryptoStream has closed it.
            cs.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Verschlüsselt den übergebenen Text
        /// </summary>
        /// <param name="clearText">Nachricht unverschlüsslet</param>
        /// <returns>Nachricht verschlüsselt</returns>
        public static string EncryptString(string clearText)
        {
            // Text is encoded as UTF-16 LE, and DecryptString must use the same encoding. For
            // example, "ab" is 4 bytes, padded to one 16-byte block, which becomes 24 Base64
            // characters.
            byte[] bytes = Encoding.Unicode.GetBytes(clearText);
            
            byte[] encryptedData = EncryptString( bytes );
            
            return System.Convert.ToBase64String(encryptedData);
        }
        
        /// <summary>
        /// Entschlüsselt die übergebenen Bytes mittels Rijndael (128bit Mode)
        /// </summary>
        /// <param name="cipherData">Bytearray verschlüsselt</param>
        /// <returns>Bytearray unverschlüsslet</returns>
        private static byte[] DecryptString( byte[ ] cipherData )
        {
            MemoryStream ms = new MemoryStream();

            Rijndael alg = Rijndael.Create();
            alg.Key = key;
            alg.IV = iv;
            
            CryptoStream cs = new CryptoStream( ms , alg.CreateDecryptor() , CryptoStreamMode.Write );

            cs.Write( cipherData , 0 , cipherData.Length );
            // The final block is processed on Close, so wrong key material or damaged input throws
            // CryptographicException here.
            cs.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Entschlüsselt den übergebenen Text
        /// </summary>
        /// <param name="cipherText">Verschlüsselter Text</param>
        /// <returns>Text unverschlüsselt</returns>
        public static string DecryptString(string cipherText)
        {
            // Null and empty strings are returned unchanged without decryption. EncryptString has
            // no such shortcut.
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }
            // Input that is not valid Base64 throws FormatException before any decryption.
            byte[] bytes = System.Convert.FromBase64String( cipherText );
            
            byte[] decryptedData = DecryptString( bytes );
            
            return Encoding.Unicode.GetString(decryptedData, 0, decryptedData.Length);
        }
    }
}
