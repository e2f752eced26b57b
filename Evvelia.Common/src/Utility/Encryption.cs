/*
 * Static helpers for hashing strings, encrypting and decrypting XML elements with a symmetric key,
 * XOR masking of files and streams, passphrase-based string encryption, key-file storage, and RSA
 * signing and verification. A key file written by WriteSymmetricKeyToFile or CreateKeyFile is read
 * back by ReadSymmetricKeyFromFile. The same key file must be given to CryptXmlFile and to the
 * DecryptXml methods for a round trip. Several methods catch every exception and only write it to
 * the shared log, so their callers get no failure signal. MaskFile uses plain XOR, so applying it
 * twice with the same byte restores the data.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Security.Cryptography;
using System.CodeDom.Compiler;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

using Microsoft.Win32;

using Evvelia.Common;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Configuration;

namespace Evvelia.Common.Utility
{
    public static class Encryption
    {
        /// <summary>
        /// Shared logger; CryptXmlFile, CryptDB, the path-based MaskFile and CreateKeyFile report
        /// failures only through it.
        /// </summary>
        private static Log log = Log.Instance;

        #region Hash Utility

        /// <summary>
        /// Hashes the bytes with the chosen algorithm and returns Base64: MD5 gives 16 bytes (24
        /// characters), SHA1 20 bytes (28 characters) and SHA384 48 bytes (64 characters).
        /// </summary>
        public static string GenerateHashDigest(byte[] data, Types.HashType algorithm)
        {
            HashAlgorithm hash = null;
            switch (algorithm)
            {
                case Types.HashType.MD5:
                    hash = new MD5CryptoServiceProvider();
                    break;
                case Types.HashType.SHA1:
                    hash = new SHA1CryptoServiceProvider();
                    break;
                case Types.HashType.SHA384:
                    hash = new SHA384Managed();
                    break;
            }
            byte[] buffer = hash.ComputeHash(data);
            return Convert.ToBase64String(buffer);
        }

        /// <summary>
        /// Hashes the UTF-16LE bytes of the word with MD5 and uses the 16-byte digest directly as a
        /// Guid. The Guid byte constructor reads its first three groups as little-endian, so the
        /// Guid text does not equal GetMD5Hash of the same word.
        /// </summary>
        public static Guid GetMD5HashGuid(string word)
        {
            byte[] clearBytes = Encoding.Unicode.GetBytes(word);

            byte[] hashedBytes = new MD5CryptoServiceProvider().ComputeHash(clearBytes);

            return new Guid(hashedBytes);
        }

        public static string GetMD5Hash(string word)
        {
            // http://msdn.microsoft.com/en-us/library/system.security.cryptography.md5(v=vs.110).aspx

            // Step 1. Encode the parameter as an array of Unicode bytes
            byte[] clearBytes = Encoding.Unicode.GetBytes(word);

            // Step 2. Get an instance of the MD5CryptoServiceProvider class and use this object to compute the hash of the encoded text.
            byte[] hashedBytes = new MD5CryptoServiceProvider().ComputeHash(clearBytes);

            // Step 3. Create an instance of the StringBuilder class to hold the computed hash value.
            StringBuilder sb = new StringBuilder();

            // Each byte becomes two lowercase hex digits, so the 16-byte digest gives 32
            // characters and leading zeros are kept; for example, 0x0a gives 0a.
            for (int i = 0; i < hashedBytes.Length; i++)
            {
                sb.Append(hashedBytes[i].ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses the same UTF-16 encoding and MD5 digest as GetMD5Hash and keeps the first 16 hex
        /// digits, which are the first 8 bytes of the digest.
        /// </summary>
        public static long GetMD5HashInt64(string word)
        {
            long md5Int64 = 0;          // Hash is a very large integer (good amount of entropy so no logic is needed to protect against collisions or check for zero)

            byte[] clearBytes = Encoding.Unicode.GetBytes(word);
            byte[] hashedBytes = new MD5CryptoServiceProvider().ComputeHash(clearBytes);

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hashedBytes.Length; i++)
                sb.Append(hashedBytes[i].ToString("x2"));

            string hash16 = sb.ToString().Substring(0, 16);        // limit the return to 64-bit hash

            // Convert.ToInt64 with base 16 reads the digits as a two's-complement value, so any
            // digit string that starts with 8 through f gives a negative number; for example,
            // ffffffffffffffff gives -1.
            md5Int64 = Convert.ToInt64(hash16, 16);

            return md5Int64;
        }

        /// <summary>
        /// Same digest as the other MD5 helpers, written as uppercase hex; the letter case does not
        /// affect the base-16 parse below.
        /// </summary>
        public static int GetMD5HashInt32(string word)
        {
            // This function was developed to be compatible with the legacy database tables
            // However, the 268-million possibilities is fairly small, and care should be used when using this function.
            // Collisions are entirely possible, as well as is the possibility of zero. In either case additional logic must be applied against generating this hash.
            int md5Int32 = 0;

            byte[] clearBytes = Encoding.Unicode.GetBytes(word);
            byte[] hashedBytes = new MD5CryptoServiceProvider().ComputeHash(clearBytes);

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < hashedBytes.Length; i++)
                sb.Append(hashedBytes[i].ToString("X2"));

            string hash07 = sb.ToString().Substring(0, 7);      // 7 hex digits = 268 Million possibilities

            // Seven hex digits never reach the sign bit, so the result ranges from 0 to
            // 0x0FFFFFFF, which is 268,435,455.
            md5Int32 = Convert.ToInt32(hash07, 16);

            return md5Int32;        // returns >= 0
        }
        #endregion

        #region XML Encryption and Decryption  Utility

        /// <summary>
        /// Loads the EncryptedData element, decrypts its cipher value with the given key, and
        /// replaces the element in its document with the decrypted XML.
        /// </summary>
        private static void DecryptElement(XmlDocument doc, XmlElement encryptedElem, SymmetricAlgorithm alg)
        {
            EncryptedData edElem = new EncryptedData();
            edElem.LoadXml(encryptedElem);

            EncryptedXml exml = new EncryptedXml();
            byte[] rgbOutput = exml.DecryptData(edElem, alg);
            exml.ReplaceData(encryptedElem, rgbOutput);
        }

        /// <summary>
        /// Loads the file with no XML resolver, so no external resources are fetched. Decrypts
        /// every EncryptedData element with the key from the key file and returns the result as a
        /// stream.
        /// </summary>
        public static MemoryStream DecryptXmlMemoryStream(string xmlPathName, string keyPathName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPathName);

            SymmetricAlgorithm alg = Encryption.ReadSymmetricKeyFromFile(keyPathName);

            var encryptedData = doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;

            // GetElementsByTagName is read again after each replacement, and indexing past its end
            // gives null. The loop therefore stops once no EncryptedData remains, including any
            // that appear only after an outer element is decrypted.
            while (encryptedData != null)
            {
                Encryption.DecryptElement(doc, encryptedData, alg);
                encryptedData = doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            }

            MemoryStream stream = new MemoryStream();
            doc.Save(stream);
            // Rewinds the stream so the caller reads from the first byte rather than from the end
            // left by Save.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Same decryption loop as DecryptXmlMemoryStream, but returns the document's markup as a
        /// string.
        /// </summary>
        public static String DecryptXmlFile(string xmlPathName, string keyPathName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPathName);

            SymmetricAlgorithm alg = Encryption.ReadSymmetricKeyFromFile(keyPathName);

            var encryptedData = doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;

            while (encryptedData != null)
            {
                Encryption.DecryptElement(doc, encryptedData, alg);
                encryptedData = doc.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            }

            return doc.InnerXml;
        }

        // EncryptionMethod factory maps the common algorithms to the xmlenc algorithm URL's for
        // the EncryptionMethod element. There are other methods/properties you could use for mapping/determining
        // this value. For instance, it might be appropriate to determine this value from SymmetricAlgorithm params.
        // PaddingMode, CipherMode, BlockSize, FeedBackSize, etc.
        private static EncryptionMethod GetEncryptionMethod(SymmetricAlgorithm alg)
        {
            // TripleDES is tested first, then DES, then Rijndael by key size. For example, a
            // 32-byte key line read by ReadSymmetricKeyFromFile gives RijndaelManaged with KeySize
            // 256, which maps to the AES-256 identifier.
            string URI = null;
            if (alg is TripleDES)
            {
                URI = EncryptedXml.XmlEncTripleDESUrl;
            }
            else if (alg is DESCryptoServiceProvider || alg is DES)
            {
                URI = EncryptedXml.XmlEncDESUrl;
            }
            else if (alg is Rijndael || alg is RijndaelManaged)
            {
                switch (alg.KeySize)
                {
                    case (128):
                        URI = EncryptedXml.XmlEncAES128Url;
                        break;
                    case (192):
                        URI = EncryptedXml.XmlEncAES192Url;
                        break;
                    case (256):
                        URI = EncryptedXml.XmlEncAES256Url;
                        break;
                }
            }
            else
            {
                // Any other algorithm type ends here with an exception, which CryptXmlFile catches
                // and logs.
                throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");
            }
            return new EncryptionMethod(URI);
        }

        /// <summary>
        /// Selects elements with an XPath that uses the given namespace prefix and encrypts each
        /// element's content with the key from keyPathName. Writes the result beside the source
        /// with a .bin extension and leaves the source file unchanged.
        /// </summary>
        public static void CryptXmlFile(string xmlPathName, string nameSpacePrefix, string nameSpaceUri, string rootNode, string keyPathName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlPathName);

                XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                nsManager.AddNamespace(nameSpacePrefix, nameSpaceUri);

                // rootNode is an XPath expression; any prefix in it must be the one registered
                // above, or SelectNodes throws.
                var nodes = doc.SelectNodes(rootNode, nsManager);

                if (nodes.Count > 0)
                {
                    // The key file is read only when something matched, so a missing key file goes
                    // unnoticed when the XPath selects nothing.
                    SymmetricAlgorithm alg = Encryption.ReadSymmetricKeyFromFile(keyPathName);

                    EncryptedXml exml = new EncryptedXml();

                    foreach (XmlElement element in nodes)
                    {
                        // Passing true encrypts only the element's children. ReplaceElement with
                        // true then puts the EncryptedData inside the element, so the outer tag
                        // stays readable.
                        byte[] encryptedElement = exml.EncryptData(element, alg, true);

                        var edElement = new EncryptedData();
                        edElement.CipherData.CipherValue = encryptedElement;
                        // Only the algorithm identifier is recorded and no key information is
                        // written, so decryption needs the same key file.
                        edElement.EncryptionMethod = Encryption.GetEncryptionMethod(alg);

                        EncryptedXml.ReplaceElement(element, edElement, true);
                    }
                    doc.Save(Path.ChangeExtension(xmlPathName, ".bin"));
                }
                else
                    log.Write(Log.MsgType.Info, "No elements were selected to encrypt. Check your XPath.");
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }
        }
        #endregion

        #region File Encryption and Decryption Utility

        /// <summary>
        /// Reads up to the first 2048 bytes. If the fifth byte equals maskByte, it XORs all 2048
        /// bytes with 0xff and writes them back over the start of the file; otherwise the file is
        /// untouched. A missing file does nothing, and failures are logged rather than thrown.
        /// </summary>
        public static void CryptDB(string databasePathName, byte maskByte)
        {
            // mask first 2k bytes of a database file, using an XOR function     [MS Jet](databsename.mdb = 43   databasename.bin = 42)
            //                                                                   [SQL CE]  (databsename.sdf = 4c   databasename.bin = 4b)
            try
            {
                if (File.Exists(databasePathName))
                {
                    byte[] buffer = new byte[2048];
                    bool decrypted = false;

                    // Prepare the buffer
                    using (FileStream stream = new FileStream(databasePathName, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            buffer = reader.ReadBytes(2048);
                            // ReadBytes returns fewer bytes for a short file; then this check or
                            // the 2048-step loop throws, the catch logs it, and the file is left
                            // unchanged.
                            if (buffer[4] == maskByte) //databsename = 43  databasename.bin = 42
                            {
                                decrypted = true;
                                for (int i = 0; i < 2048; i++)
                                {
                                    buffer[i] = (byte)(buffer[i] ^ 0xff);
                                }
                            }
                            reader.Close();
                        }
                        stream.Close();
                    }

                    // The file is reopened for writing without truncation, so only the first bytes
                    // are replaced and the rest of the file is kept.
                    if (decrypted)
                    {
                        using (FileStream stream = new FileStream(databasePathName, FileMode.Open, FileAccess.Write))
                        {
                            using (BinaryWriter writer = new BinaryWriter(stream))
                            {
                                writer.Write(buffer);
                                writer.Close();
                            }
                            stream.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }
        }

        /// <summary>
        /// XORs every byte with maskByte and writes the result under the same name with a .bin
        /// extension. The output overwrites the source if it already ends in .bin. XORing the
        /// output again with the same byte restores the input, and 0x00 leaves the bytes unchanged.
        /// </summary>
        public static void MaskFile(string filePathName, byte maskByte)
        {
            try
            {
                byte[] buffer = File.ReadAllBytes(filePathName);
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = (byte)(buffer[i] ^ maskByte);
                }
                File.WriteAllBytes(Path.ChangeExtension(filePathName, ".bin"), buffer);      // database 43  database.bin 42
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }
        }

        /// <summary>
        /// ToArray copies the whole stream regardless of Position, and the returned stream wraps
        /// the masked copy at position 0; the input stream is unchanged. For example, 0x5A masked
        /// with 0xFF becomes 0xA5.
        /// </summary>
        public static MemoryStream MaskFile(MemoryStream stream, byte maskByte)
        {
            byte[] buffer = stream.ToArray();

            try
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = (byte)(buffer[i] ^ maskByte);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }

            MemoryStream maskedStream = new MemoryStream(buffer);
            return maskedStream;
        }
        #endregion

        #region Data Encryption and Decryption Utility

        // Encrypt a string using dual encryption method. Return a encrypted cipher Text
        public static string EncryptString(string Message, string Passphrase)
        {
            // The key is the 16-byte MD5 of the passphrase's UTF-16 bytes, which TripleDES accepts
            // as a two-part key. ECB mode uses no IV, so the same message and passphrase always
            // give the same ciphertext.
            UnicodeEncoding sUE = new UnicodeEncoding();
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] sKey = md5.ComputeHash(sUE.GetBytes(Passphrase));

            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = sKey;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            byte[] Results;
            // Example: Hi is 4 UTF-16 bytes, PKCS7 pads it to one 8-byte block, and the Base64
            // result has 12 characters.
            byte[] sBytes = sUE.GetBytes(Message);
            try
            {
                ICryptoTransform ct = des.CreateEncryptor();
                Results = ct.TransformFinalBlock(sBytes, 0, sBytes.Length);
            }
            finally
            {
                // Clear releases the key material on every path, including when the transform
                // throws.
                des.Clear();
                md5.Clear();
            }
            return Convert.ToBase64String(Results);
        }

        // Decrypt a string using dual encryption method. Return a DecryptedText
        public static string DecryptString(string Message, string Passphrase)
        {
            // Derives the key exactly as EncryptString does, so only EncryptString output with the
            // same passphrase decrypts. A wrong passphrase usually fails the padding check and
            // throws CryptographicException.
            UnicodeEncoding sUE = new UnicodeEncoding();
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] sKey = md5.ComputeHash(sUE.GetBytes(Passphrase));

            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = sKey;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            byte[] Results;
            // Input that is not valid Base64 throws FormatException here, before any decryption.
            byte[] sBytes = Convert.FromBase64String(Message);
            try
            {
                ICryptoTransform ctDecrypt = des.CreateDecryptor();
                Results = ctDecrypt.TransformFinalBlock(sBytes, 0, sBytes.Length);
            }
            finally
            {
                des.Clear();
                md5.Clear();
            }
            return sUE.GetString(Results);
        }

        public static void CreateKeyFile(string sPathName)
        {
            try
            {
                // A new RijndaelManaged holds a freshly generated random key and IV at the default
                // 256-bit size. Both are written to sPathName, and errors are only logged.
                var key = new RijndaelManaged();
                Encryption.WriteSymmetricKeyToFile(key, sPathName);
                log.Write(Log.MsgType.Info, "Successfully generated {0}-bit AES key", key.KeySize.ToString());

            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Expects the file to hold an RSA key in the XML form FromXmlString reads. The returned
        /// provider holds whatever parameters the file contains, private ones included.
        /// </summary>
        public static RSACryptoServiceProvider ReadRsaKeyFromFile(string keyFile)
        {
            var xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(keyFile);

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(xml.OuterXml);

            return rsa;
        }

        /// <summary>
        /// Writes two lines, the Base64 key and then the Base64 IV, overwriting any existing file;
        /// ReadSymmetricKeyFromFile reads them back in that order.
        /// </summary>
        public static void WriteSymmetricKeyToFile(SymmetricAlgorithm key, string keyFile)
        {
            string base64Key = Convert.ToBase64String(key.Key);
            string base64IV = Convert.ToBase64String(key.IV);

            using (TextWriter tw = new StreamWriter(keyFile))
            {
                tw.WriteLine(base64Key);
                tw.WriteLine(base64IV);
                tw.Close();
            }

        }

        /// <summary>
        /// Always returns RijndaelManaged, with a key size that follows the decoded length of the
        /// first line; for example, 16 bytes gives 128 bits. A missing line passes null to
        /// FromBase64String, which throws.
        /// </summary>
        public static SymmetricAlgorithm ReadSymmetricKeyFromFile(string keyFile)
        {
            var key = new RijndaelManaged();

            using (TextReader tr = new StreamReader(keyFile))
            {
                key.Key = Convert.FromBase64String(tr.ReadLine());
                key.IV = Convert.FromBase64String(tr.ReadLine());
                tr.Close();
            }
            return key;
        }
        #endregion

        #region Digital Signature Certificate Utility

        // Get the private key for signing and encrypting/decrypting
        private static byte[] SignCertificate(string text)
        {
            // Get the private key for signing and encrypting/decrypting
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            // Opens the current user's personal certificate store read-only and looks for a
            // certificate whose subject contains a fixed name.
            store.Open(OpenFlags.ReadOnly);

            RSACryptoServiceProvider key = null;

            // The loop does not stop at the first match, so when several certificates match, the
            // last one enumerated supplies the key.
            foreach (var cert in store.Certificates)
            {
                if (cert.Subject.Contains("CN=EXAMPLEDOMAIN\\sampleuser"))
                {
                    key = (RSACryptoServiceProvider)cert.PrivateKey;
                }
            }

            // No matching certificate, or a match without an accessible private key, leaves key
            // null and ends in this exception.
            if (key == null)
                throw new Exception("Valid certificate was not found");

            /* Sign the message using the Private key and SHA1 hash algorithm. */
            SHA1Managed sha = new SHA1Managed();
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] buffer = ue.GetBytes(text);
            byte[] hash = sha.ComputeHash(buffer);

            // Signs the SHA1 hash of the text's UTF-16 bytes. VerifyCommand hashes the same way,
            // so the two must keep the same encoding and algorithm.
            var result = key.SignHash(hash, CryptoConfig.MapNameToOID("SHA1"));

            return result;
        }

        // Verify xml Document
        private static bool VerifyXml(XmlDocument Doc, RSA Key)
        {
            // Check arguments.
            if (Doc == null)
                throw new ArgumentException("Doc");
            if (Key == null)
                throw new ArgumentException("Key");

            // Create a new SignedXml object and pass it
            // the XML document class.
            SignedXml signedXml = new SignedXml(Doc);

            // Find the "Signature" node and create a new
            // XmlNodeList object.
            XmlNodeList nodeList = Doc.GetElementsByTagName("Signature");

            // Throw an exception if no signature was found.
            if (nodeList.Count <= 0)
            {
                throw new CryptographicException("Verification failed: No Signature was found in the document.");
            }

            // This example only supports one signature for
            // the entire XML document.  Throw an exception 
            // if more than one signature was found.
            if (nodeList.Count >= 2)
            {
                throw new CryptographicException("Verification failed: More that one signature was found for the document.");
            }

            // Load the first <signature> node.  
            signedXml.LoadXml((XmlElement)nodeList[0]);
            // Reached only with exactly one Signature element. CheckSignature validates the
            // signature against the given key and returns false on a mismatch.
            return signedXml.CheckSignature(Key);
        }

        // Verify Signature
        private static bool VerifyCommand(string text, byte[] signature, string certPath)
        {
            // Loads a certificate file and verifies with its public key. A signature from
            // SignCertificate verifies only when this certificate matches the signing one and the
            // text is byte-for-byte the same.
            X509Certificate2 cer = new X509Certificate2(certPath);
            RSACryptoServiceProvider key = (RSACryptoServiceProvider)cer.PublicKey.Key;

            /* Hash the message with SHA1 and verify it using the Public key. */
            SHA1Managed sha = new SHA1Managed();
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] buffer = ue.GetBytes(text);
            byte[] hash = sha.ComputeHash(buffer);

            return key.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA1"), signature);
        }
        #endregion

    }
}
