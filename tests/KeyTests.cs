/*
 * Checks the encrypted output of KeyManager and EmployeeSignatureMaker by decrypting it with a key
 * pair the test writes where the service key is read from, and checks SaltedHasher's salts and
 * hashes. Each test configures FileTypesLocator before saving. The signature test then switches it
 * to a client connection to see where a client keeps the same file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ToolControlOperations;
using ToolControlOperations.FileManagement;
using ToolControlOperations.FileTransfer;
using ToolControlSystem;
using ToolControlSystem.Enums;
using Xunit;

namespace Tests
{
    public class KeyTests
    {
        /// <summary>A key pair of the test's own; its public half goes where the service key is read from.</summary>
        private static RSACryptoServiceProvider WriteServiceKey()
        {
            var rsa = new RSACryptoServiceProvider(2048);
            // Only the public half is written, so the code under test can encrypt, but only the
            // returned pair can decrypt.
            File.WriteAllText(new FileTypesLocator(FileTypes.ServiceKey).FullPath, rsa.ToXmlString(false));
            return rsa;
        }

        /// <summary>
        /// Reads the saved layout: two 32-bit lengths, the RSA-wrapped session key, the IV, then
        /// the Rijndael body running to the end of the file.
        /// </summary>
        private static string Decrypt(string path, RSACryptoServiceProvider rsa)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                int keyLength = reader.ReadInt32();
                int ivLength = reader.ReadInt32();
                // The wrapped key is one RSA block, 256 bytes for the 2048-bit pair, and the IV is
                // 32 bytes to match the 256-bit block size.
                Assert.Equal(rsa.KeySize / 8, keyLength);
                Assert.Equal(32, ivLength);
                byte[] key = rsa.Decrypt(reader.ReadBytes(keyLength), false);
                byte[] iv = reader.ReadBytes(ivLength);
                using (var rijndael = new RijndaelManaged { KeySize = 256, BlockSize = 256, Mode = CipherMode.CBC, Key = key, IV = iv })
                using (var body = new CryptoStream(reader.BaseStream, rijndael.CreateDecryptor(), CryptoStreamMode.Read))
                using (var text = new StreamReader(body, Encoding.ASCII))
                {
                    // The CryptoStream continues from where the reader stopped, just past the IV,
                    // and the body is decoded as ASCII.
                    return text.ReadToEnd();
                }
            }
        }

        [Fact]
        public void SavedFileDecryptsWithThePrivateKey()
        {
            using (var dir = new TempDir())
            using (var rsa = WriteServiceKey())
            {
                FileTypesLocator.Config(new ServicePreferences());
                string text = "A signature longer than one 32-byte Rijndael block, to cross blocks.";
                KeyManager.Save(text, Path.Combine(dir.Path, "out.enc"));
                Assert.Equal(text, Decrypt(Path.Combine(dir.Path, "out.enc"), rsa));

                string encrypted = KeyManager.EncryptKey("key text");
                // EncryptKey returns base64 of the ASCII text encrypted directly with the RSA
                // public key, with no Rijndael layer.
                Assert.Equal("key text", Encoding.ASCII.GetString(rsa.Decrypt(Convert.FromBase64String(encrypted), false)));
            }
        }

        [Fact]
        public void EmployeeSignatureLandsInTheSessionFolderOfTheFileServer()
        {
            using (var dir = new TempDir())
            using (var rsa = WriteServiceKey())
            {
                FileTypesLocator.Config(new ServicePreferences { FileServerPath = Path.Combine(dir.Path, "server") });
                // The session id counts seconds from a base date. The year and month folders in
                // the expected path are those of the date it reaches, and they sit above the
                // serial-number folder.
                int sessionId = (int)(new DateTime(2023, 4, 9) - new DateTime(2019, 1, 1)).TotalSeconds;
                var request = EmployeeSignatureMaker.Save("M10,10 L20,20", "Z12DJ001", sessionId);
                string path = Path.Combine(dir.Path, "server", "EmployeeSignatures", "2023", "04", "Z12DJ001", sessionId + ".enc");
                Assert.Equal(FileTypes.EmployeeSignature, request.Type);
                Assert.Equal("M10,10 L20,20", Decrypt(path, rsa));

                // A client keeps the signature without the year, month and serial folders.
                FileTypesLocator.Config(new AdminServiceConnectionInfo { ComputerName = "host", Port = 8000 });
                Assert.Equal(sessionId + ".enc", new FileTypesLocator(request, dir.Path).FileName);
                Assert.Equal(Path.Combine(dir.Path, "EmployeeSignatures"), new FileTypesLocator(request, dir.Path).Directory);
            }
        }

        [Fact]
        public void SaltedHashDependsOnPasswordAndSalt()
        {
            string salt = SaltedHasher.GetSalt();
            // 44 base64 characters decode to 32 bytes, and two calls give different salts.
            Assert.Equal(44, salt.Length);
            Assert.Equal(32, Convert.FromBase64String(salt).Length);
            Assert.NotEqual(salt, SaltedHasher.GetSalt());
            string hash = SaltedHasher.GetHash("secret", salt);
            Assert.Equal(hash, SaltedHasher.GetHash("secret", salt));
            Assert.NotEqual(hash, SaltedHasher.GetHash("secret", SaltedHasher.GetSalt()));
            Assert.NotEqual(hash, SaltedHasher.GetHash("Secret", salt));
            // The hash is stable for equal inputs, changes with the salt and with the password's
            // letter case, and decodes to 20 bytes.
            Assert.Equal(20, Convert.FromBase64String(hash).Length);
        }
    }
}
