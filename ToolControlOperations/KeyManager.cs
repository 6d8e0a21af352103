using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ToolControlOperations.FileTransfer;
using ToolControlSystem.Enums;

namespace ToolControlOperations
{
    public class KeyManager
    {
        /// <summary>
        /// The key text is encoded as ASCII, so any non-ASCII character becomes '?' before
        /// encryption.
        /// </summary>
        public static string EncryptKey(string keyString) {
            byte[] keyBytes = Encoding.ASCII.GetBytes(keyString);
            byte[] ret = EncryptKey(keyBytes);
            return Convert.ToBase64String(ret);
        }

        /// <summary>
        /// Loads the public key XML from the service encryption key file into a provider tied to a
        /// named key container and encrypts with PKCS#1 v1.5 padding (fOAEP false).
        /// </summary>
        protected static byte[] EncryptKey(byte[] keyBytes)
        {
            using (RSACryptoServiceProvider rsa = GetRsa())
            {
                FileTypesLocator encryptionKeyLocation = new FileTypesLocator(FileTypes.ServiceKey, false);
                using (StreamReader reader = new StreamReader(encryptionKeyLocation.FullPath))
                {
                    rsa.FromXmlString(reader.ReadToEnd());
                    reader.Close();
                }
                return rsa.Encrypt(keyBytes, false);
            }
        }

        protected static RSACryptoServiceProvider GetRsa() {
            CspParameters cspParams = new CspParameters { KeyContainerName = "TCS-Service-Device" };
            return new RSACryptoServiceProvider(cspParams);
        }

        /// <summary>
        /// A 256-bit block size is Rijndael, not AES, so the reading side must use Rijndael with
        /// the same block size, mode and padding.
        /// </summary>
        protected static RijndaelManaged GetRijndael() {
           return new RijndaelManaged()
           {
                KeySize = 256,
                BlockSize = 256,
                Mode = CipherMode.CBC
                // IV is generated at stream write, as the other end needs it for decryption 
            };
        }

        /// <summary>
        /// File layout: 4-byte key length, 4-byte IV length (both in the machine's byte order), the
        /// RSA-encrypted Rijndael key, the plain IV, then the ciphertext.
        /// </summary>
        public static void Save(string theString, string outFile) {
            using (RijndaelManaged rijAlg = GetRijndael())
            {
                byte[] encodedKey = EncryptKey(rijAlg.Key);

                byte[] encodedKeyLengthBytes = new byte[4];
                byte[] encodedIVLengthBytes = new byte[4];

                int encodedKeyLength = encodedKey.Length;
                encodedKeyLengthBytes = BitConverter.GetBytes(encodedKeyLength);

                int encodedIVLength = rijAlg.IV.Length;
                encodedIVLengthBytes = BitConverter.GetBytes(encodedIVLength);

                using (FileStream fStream = new FileStream(outFile, FileMode.Create))
                {
                    // Save the length of the encoded key for later decryption
                    fStream.Write(encodedKeyLengthBytes, 0, 4);
                    // Save the length of the encoded IV for later decryption
                    fStream.Write(encodedIVLengthBytes, 0, 4);
                    // Write encoded key to the stream
                    fStream.Write(encodedKey, 0, encodedKeyLength);
                    // Write the random IV to the stream
                    fStream.Write(rijAlg.IV, 0, encodedIVLength);

                    // Create encryptor
                    using (ICryptoTransform encryptor = rijAlg.CreateEncryptor())
                    {
                        // Write AES encrypted data to the stream
                        using (CryptoStream cStream = new CryptoStream(fStream, encryptor, CryptoStreamMode.Write))
                        {
                            // 256 / 8 = 32 bytes per chunk.
                            int blockSizeBytes = rijAlg.BlockSize / 8; // 256-bit block size (bytes)
                            byte[] encryptedChunk = new byte[blockSizeBytes]; // Write in one AES block at a time

                            byte[] rawBytes = System.Text.Encoding.ASCII.GetBytes(theString);

                            // The chunk size is taken from the string's character count; this
                            // matches the ASCII byte count, which is one byte per character.
                            for (int chunk = 0; chunk < rawBytes.Length; chunk += blockSizeBytes) {
                                // Calculate how many bytes to write this time.
                                // If the remaining data is less than the size of an AES block, on the last go through this will write
                                // the remaining data. Otherwise, it will write an entire block.
                                int chunkSize = Math.Min(blockSizeBytes, theString.Length - chunk);

                                // Copy string into encrypted data buffer and write it
                                Array.Copy(rawBytes, chunk, encryptedChunk, 0, chunkSize);
                                cStream.Write(encryptedChunk, 0, chunkSize);
                            }
                            // Writes the final padded block; without it the last partial block
                            // would be missing from the file.
                            cStream.FlushFinalBlock();
                            cStream.Close();
                        }
                    }
                    fStream.Close();
                }
            }
        }
    }
}
