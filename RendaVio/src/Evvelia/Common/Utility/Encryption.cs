using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Types;

namespace Evvelia.Common.Utility
{
    /// <summary>
    /// Funtions necessary or useul for data & password encryption & decryption
    /// </summary>
    public static class Encryption
    {
        /// <summary>
        /// Creates a hash of the file being installed
        /// </summary>
        /// <param name="data">Binary image of the file that requires a hash</param>
        /// <param name="algorithm">Hash algorithm to use</param>
        /// <returns>Digest of the file as a string suitable for inclusion into XML</returns>
        public static string GenerateHashDigest(byte[] data, HashType algorithm)
        {
            HashAlgorithm digest = null;
            switch (algorithm)
            {
                case HashType.MD5:
                    digest = new MD5CryptoServiceProvider();
                    break;
                case HashType.SHA1:
                    digest = new SHA1CryptoServiceProvider();
                    break;
                case HashType.SHA384:
                    digest = new SHA384Managed();
                    break;
            }
            byte[] hash = digest.ComputeHash(data);
            return Convert.ToBase64String(hash);
        }

        /// <summary>
        /// Computes an MD5 hask of the string being submitted
        /// </summary>
        /// <param name="word">String that is to be coded</param>
        /// <returns>a GUID (128-bit)</returns>
        public static Guid GetMD5HashGuid(string word)
        {
            // encode a word as unicode bytes
            byte[] bytes = Encoding.Unicode.GetBytes(word);

            // produce a hash of the word, provides 32-hex characters
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(bytes);

            // convert hash to a GUID, provides a 128 bit GUID
            return new Guid(hash);
        }

        /// <summary>
        /// Computes an MD5 hask of the string being submitted
        /// </summary>
        /// <param name="word">String that is to be hashed</param>
        /// <returns>String composed of only a-f and 0-9 (ie hexadecimal)</returns>
        public static string GetMD5Hash(string word)
        {
            // encode a word as unicode bytes
            byte[] bytes = Encoding.Unicode.GetBytes(word);

            // produce a hash of the word, provides 32-hex characters
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(bytes);

            // convert hash to a string composed of hexadecimal characters only
            StringBuilder sbString = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sbString.Append(hash[i].ToString("x2"));
            }

            // return the hashed string
            return sbString.ToString();
        }

        /// <summary>
        /// Computes an 8-byte MD5 hask of the string being submitted
        /// </summary>
        /// <param name="word">String that is to be used for computing the hash</param>
        /// <returns>Int64 suitable for a primary key</returns>
        public static Int64 GetMD5HashInt64(string word)
        {
            // encode a word as unicode bytes
            byte[] bytes = Encoding.Unicode.GetBytes(word);

            // produce a hash of the word, provides 32-hex characters
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(bytes);

            // convert hash to a string composed of hexadecimal characters only
            StringBuilder sbString = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sbString.Append(hash[i].ToString("x2"));
            }

            // ensure that we only use 8 bytes for the string
            string shortString = sbString.ToString().Substring(0, 16);

            // convert the string into an Int64
            return Convert.ToInt64(shortString, 16);
        }

        /// <summary>
        /// Computes a 4-byte MD5 hash of the string being submitted
        /// </summary>
        /// <param name="word">String that is to be used for computing the hash</param>
        /// <returns>Int32 suitable for a primary key</returns>
        public static Int32 GetMD5HashInt32(string word)
        {
            // encode a word as unicode bytes
            byte[] bytes = Encoding.Unicode.GetBytes(word);

            // produce a hash of the word, provides 32-hex characters
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(bytes);

            // convert hash to a string composed of hexadecimal characters only
            StringBuilder sbString = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sbString.Append(hash[i].ToString("X2"));
            }

            // ensure that we only use 4 bytes for the string,
            // take only 7 hex digits to be sure we have no overflow
            string shortString = sbString.ToString().Substring(0, 7);

            // convert the string into an Int32
            return Convert.ToInt32(shortString, 16);
        }

        #region encrypt / decrypt

        /// <summary>
        /// Decrypt a portion of an XML file
        /// </summary>
        /// <param name="doc">XmlDocument</param>
        /// <param name="encryptedElement">XmlElement that was selected to be decrypted</param>
        /// <param name="symmetricAlgorithm">Algorith used for decryption</param>
        private static void DecryptElement(XmlDocument doc, XmlElement encryptedElement, SymmetricAlgorithm symmetricAlgorithm)
        {
            // create an instance of an encrypted document
            EncryptedData encryptedData = new EncryptedData();

            // load the contents of the souce XmlElement into the EncryptedData container
            encryptedData.LoadXml(encryptedElement);

            // Create an EncryptedXml object.
            EncryptedXml encryptedXml = new EncryptedXml();

            // Decrypt the element using the symmetric key.
            byte[] decryptedElement = encryptedXml.DecryptData(encryptedData, symmetricAlgorithm);

            // Replace the encryptedData XML element with the decrypted data.
            encryptedXml.ReplaceData(encryptedElement, decryptedElement);
        }

        /// <summary>
        /// Decrypt an XML file using a symmetric key
        /// </summary>
        /// <param name="xmlPathName">File to decrypt</param>
        /// <param name="keyPathName">File to read key in from</param>
        /// <returns>MemoryStream containing decrypted result</returns>
        public static MemoryStream DecryptXmlMemoryStream(string xmlPathName, string keyPathName)
        {
            // decrypt a document containing selected elements encrypted using a password,public or private key
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            // load the document
            xmlDocument.Load(xmlPathName);

            // The key is a symmetric key that is encrypted for a particular recipient
            SymmetricAlgorithm symmetricAlgorithm = ReadSymmetricKeyFromFile(keyPathName);

            // gets element or null if not exists
            XmlElement encryptedElement = xmlDocument.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            while (encryptedElement != null)
            {
                // decrypt the element
                DecryptElement(xmlDocument, encryptedElement, symmetricAlgorithm);

                // check for another element
                encryptedElement = xmlDocument.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            }

            MemoryStream stream = new MemoryStream();
            xmlDocument.Save(stream);
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Decrypt an XML file using a symmetric key
        /// </summary>
        /// <param name="xmlPathName">File to decrypt</param>
        /// <param name="keyPathName">File to read key in from</param>
        /// <returns>String containing decrypted result</returns>
        public static string DecryptXmlFile(string xmlPathName, string keyPathName)
        {
            // decrypt a document containing selected elements encrypted using a password,public or private key
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            // load the document
            xmlDocument.Load(xmlPathName);

            // The key is a symmetric key that is encrypted for a particular recipient
            SymmetricAlgorithm symmetricAlgorithm = ReadSymmetricKeyFromFile(keyPathName);

            // gets element or null if not exists
            XmlElement encryptedElement = xmlDocument.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            while (encryptedElement != null)
            {
                // decrypt the element
                DecryptElement(xmlDocument, encryptedElement, symmetricAlgorithm);

                // check for another element
                encryptedElement = xmlDocument.GetElementsByTagName("EncryptedData")[0] as XmlElement;
            }

            return xmlDocument.InnerXml;
        }

        /// <summary>
        /// Provides the encryption method to use for encrypting XML elements
        /// </summary>
        /// <param name="alg">SymmetricAlgorithm to use for determining the encryption manifest</param>
        /// <returns>EncryptionMethod</returns>
        private static EncryptionMethod GetEncryptionMethod(SymmetricAlgorithm alg)
        {
            string encryptionMethod = null;

            if (alg is TripleDES)
                encryptionMethod = "http://www.w3.org/2001/04/xmlenc#tripledes-cbc";

            else if (alg is DES)
                encryptionMethod = "http://www.w3.org/2001/04/xmlenc#des-cbc";

            else if (alg is Rijndael)
            {
                switch (alg.KeySize)
                {
                    case 128:
                        encryptionMethod = "http://www.w3.org/2001/04/xmlenc#aes128-cbc";
                        break;
                    case 192:
                        encryptionMethod = "http://www.w3.org/2001/04/xmlenc#aes192-cbc";
                        break;
                    case 256:
                        encryptionMethod = "http://www.w3.org/2001/04/xmlenc#aes256-cbc";
                        break;
                }
            }
            else
                throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");

            return new EncryptionMethod(encryptionMethod);
        }

        /// <summary>
        /// Encrypts the selected XML elements in the file specified
        /// </summary>
        /// <param name="xmlPathName">File to encrypt</param>
        /// <param name="nameSpacePrefix">Namespace prefix</param>
        /// <param name="nameSpaceUri">Namespace URI</param>
        /// <param name="rootNode">XPath specifying the nodes to encrypt</param>
        /// <param name="keyPathName">File to read key in from</param>
        public static void CryptXmlFile(string xmlPathName, string nameSpacePrefix, string nameSpaceUri, string rootNode, string keyPathName)
        {
            try
            {
                // Find the element by name and type.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // This example assumes that the document does not have an XML DTD defined (an inline DTD is okay)
                doc.Load(xmlPathName);

                // Create an XmlNamespaceManager to resolve the default XML namespace.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace(nameSpacePrefix, nameSpaceUri);

                // Find the element.
                XmlNodeList productDescription = doc.SelectNodes(rootNode, nsmgr);

                // if an element was found, encrypt it
                if (productDescription.Count > 0)
                {
                    // The key is a symmetric key that is encrypted for a particular recipient
                    SymmetricAlgorithm symmetricAlgorithm = ReadSymmetricKeyFromFile(keyPathName);

                    // Create an EncryptedXml object, used when replacing this element with the encrypted element
                    EncryptedXml encryptedDocument = new EncryptedXml();

                    foreach (XmlElement element in productDescription)
                    {
                        // Encrypt the element after verifying that it exists.
                        byte[] encryptedElement = encryptedDocument.EncryptData(element, symmetricAlgorithm, true);

                        // Replace the productDescription element with an encrypted
                        // version consisting of an EncryptedData element.
                        EncryptedData ed = new EncryptedData();
                        ed.CipherData.CipherValue = encryptedElement;
                        ed.EncryptionMethod = GetEncryptionMethod(symmetricAlgorithm);

                        // replace a selected element with an encrypted element
                        EncryptedXml.ReplaceElement(element, ed, true);
                    }

                    // Save the encrypted document to a file somewhere on the computer.
                    doc.Save(Path.ChangeExtension(xmlPathName, ".bin"));
                }
                else
                {
                    log.Write(Log.MsgType.Information, "No elements were selected to encrypt. Check your XPath.");
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, ex.Message);
            }
        }

        #endregion

        #region Database encryption

        /// <summary>
        /// Encrypts / decrypts the header of a data file by XOR'ing the first 2048 bytes.
        /// Intruders find it difficult to detect whether the file is encrypted or not, unless
        /// they open the database file using a base editor.
        /// </summary>
        /// <param name="databasePathName">Path and name of the database file.  Does nothing if the file doesn't exist</param>
        public static void CryptDB(string databasePathName, byte maskByte)
        {
            try
            {
                if (File.Exists(databasePathName))
                {
                    byte[] block = new byte[2048];
                    bool reverse = false;
                    using (FileStream stream = new FileStream(databasePathName, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            block = reader.ReadBytes(2048);
                            if (block[4] == maskByte)
                            {
                                reverse = true;
                                for (int i = 0; i < 2048; i++)
                                {
                                    block[i] ^= 0xFF;
                                }
                            }
                            reader.Close();
                        }
                        stream.Close();
                    }
                    if (reverse)
                    {
                        using (FileStream stream = new FileStream(databasePathName, FileMode.Open, FileAccess.Write))
                        {
                            using (BinaryWriter writer = new BinaryWriter(stream))
                            {
                                writer.Write(block);
                                writer.Close();
                            }
                            stream.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, ex.Message);
            }
        }
        #endregion

        #region mask file

        public static void MaskFile(string filePathName, byte maskByte)
        {
            try
            {
                // read in the bytes of the file
                Byte[] bytes = File.ReadAllBytes(filePathName);

                // XOR each byte with the mask byte to mask it
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = (byte)(bytes[i] ^ maskByte);
                }

                // write the file with the same name but with a '.bin' extension.
                File.WriteAllBytes(Path.ChangeExtension(filePathName, ".bin"), bytes);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, ex.Message);
            }
        }

        public static MemoryStream MaskFile(MemoryStream stream, byte maskByte)
        {
            // read in the bytes of the stream
            Byte[] bytes = stream.ToArray();

            // XOR each byte with the mask byte to mask it
            try
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = (byte)(bytes[i] ^ maskByte);
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, ex.Message);
            }

            MemoryStream result = new MemoryStream(bytes);
            return result;
        }
        #endregion

        #region password encryption functions

        /// <summary>
        /// Encrypt a string using the TripleDES algorithm and a passphrase
        /// </summary>
        /// <param name="Message">Message to be encrypted</param>
        /// <param name="Passphrase">Passphrase to use to encrypt the message</param>
        /// <returns>String containing encrypted result that has been converted to Base64 format</returns>
        public static string EncryptString(string Message, string Passphrase)
        {
            UnicodeEncoding UTF8 = new UnicodeEncoding();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();

            byte[] key = hashmd5.ComputeHash(UTF8.GetBytes(Passphrase));

            TripleDESCryptoServiceProvider tdesCryptoProvider = new TripleDESCryptoServiceProvider();
            tdesCryptoProvider.Key = key;
            tdesCryptoProvider.Mode = CipherMode.ECB;
            tdesCryptoProvider.Padding = PaddingMode.PKCS7;

            byte[] DataToEncrypt = UTF8.GetBytes(Message);
            byte[] Results;

            try
            {
                ICryptoTransform Encryptor = tdesCryptoProvider.CreateEncryptor();
                Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally
            {
                //Clear the tdesCryptoProvider and hash objects
                tdesCryptoProvider.Clear();
                hashmd5.Clear();
            }
            //Return the encrypted bytea as a formated string
            return Convert.ToBase64String(Results);
        }

        /// <summary>
        /// Decrypt a string using the TripleDES algorithm and a passphrase
        /// </summary>
        /// <param name="Message">Message to be decrypted</param>
        /// <param name="Passphrase">Passphrase to use to decrypt the message</param>
        /// <returns>String containing decrypted result</returns>
        public static string DecryptString(string Message, string Passphrase)
        {
            UnicodeEncoding UTF8 = new UnicodeEncoding();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();

            byte[] key = hashmd5.ComputeHash(UTF8.GetBytes(Passphrase));

            TripleDESCryptoServiceProvider tdesCryptoProvider = new TripleDESCryptoServiceProvider();
            tdesCryptoProvider.Key = key;
            tdesCryptoProvider.Mode = CipherMode.ECB;
            tdesCryptoProvider.Padding = PaddingMode.PKCS7;

            byte[] DataToDecrypt = Convert.FromBase64String(Message);
            byte[] Results;

            try
            {
                ICryptoTransform Decryptor = tdesCryptoProvider.CreateDecryptor();
                Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }
            finally
            {
                //Clear the tdesCryptoProvider and hash objects
                tdesCryptoProvider.Clear();
                hashmd5.Clear();
            }
            // Return the decrypted byte as a formated string
            return UTF8.GetString(Results);
        }
        #endregion

        #region key file encryption functions

        /// <summary>
        /// Creates a Symmetric key and writes the key & intitialisation vector to a file
        /// </summary>
        /// <param name="sPathName">Path and name of the file to create</param>
        public static void CreateKeyFile(string sPathName)
        {
            try
            {
                // Create RijndaelManaged AES object with default key and IV.
                RijndaelManaged sa = new RijndaelManaged();
                WriteSymmetricKeyToFile(sa, sPathName);
                log.Write(Log.MsgType.Information, "Successfully generated {0}-bit AES key", sa.KeySize.ToString());
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, ex.Message);
            }
        }

        /// <summary>
        /// Read an RSA key, public or private, from a file and returns it as an RSACryptoServiceProvider object
        /// </summary>
        /// <param name="keyFile">Path and name of the keyfile.  Does not exists result is undefined</param>
        /// <returns>An RSA key as an RSACryptoServiceProvider</returns>
        public static RSACryptoServiceProvider ReadRsaKeyFromFile(string keyFile)
        {
            XmlDocument xmlPrivateKey = new XmlDocument();
            xmlPrivateKey.XmlResolver = null;
            xmlPrivateKey.Load(keyFile);

            RSACryptoServiceProvider rcsp = new RSACryptoServiceProvider();
            rcsp.FromXmlString(xmlPrivateKey.OuterXml);

            return rcsp;
        }

        /// <summary>
        /// Write a symmetric key to a file
        /// </summary>
        /// <param name="key">Key to write to file</param>
        /// <param name="keyFile">File to write the key to</param>
        public static void WriteSymmetricKeyToFile(SymmetricAlgorithm key, string keyFile)
        {
            // generate the Key and IV
            string strKey = Convert.ToBase64String(key.Key);
            string strIV = Convert.ToBase64String(key.IV);

            // Write the Key and IV to a file
            using (TextWriter tw = new StreamWriter(keyFile))
            {
                tw.WriteLine(strKey);
                tw.WriteLine(strIV);
                tw.Close();
            }
        }

        /// <summary>
        /// Read a symmetric key from a file
        /// </summary>
        /// <param name="keyFile">File to read key from</param>
        /// <returns>SymmetricAlgorithm holding the key and IV read from the file</returns>
        public static SymmetricAlgorithm ReadSymmetricKeyFromFile(string keyFile)
        {
            // create an algorithm to read the key into
            RijndaelManaged sa = new RijndaelManaged();

            using (TextReader tr = new StreamReader(keyFile))
            {
                sa.Key = Convert.FromBase64String(tr.ReadLine());
                sa.IV = Convert.FromBase64String(tr.ReadLine());
                tr.Close();
            }

            return sa;
        }
        #endregion

        /// <summary>
        /// Signs text using the private key of the matching certificate in the current user's store
        /// </summary>
        private static byte[] SignCertificate(string text)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            RSACryptoServiceProvider key = null;
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (cert.Subject.Contains("CN=SAMPLEDOMAIN\\jsample"))
                {
                    key = (RSACryptoServiceProvider)cert.PrivateKey;
                }
            }
            if (key == null)
            {
                throw new Exception("Valid certificate was not found");
            }
            SHA1Managed sha1 = new SHA1Managed();
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] data = encoding.GetBytes(text);
            byte[] hash = sha1.ComputeHash(data);
            return key.SignHash(hash, CryptoConfig.MapNameToOID("SHA1"));
        }

        /// <summary>
        /// Verifies the signature of the prescribed XML document
        /// </summary>
        private static bool VerifyXml(XmlDocument Doc, RSA Key)
        {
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
                throw new CryptographicException
                    ("Verification failed: No Signature was found in the document.");
            }

            // This example only supports one signature for
            // the entire XML document.  Throw an exception 
            // if more than one signature was found.
            if (nodeList.Count >= 2)
            {
                throw new CryptographicException
                    ("Verification failed: More that one signature was found for the document.");
            }

            // Load the first <signature> node.  
            signedXml.LoadXml((XmlElement)nodeList[0]);

            // Check the signature and return the result.
            return signedXml.CheckSignature((AsymmetricAlgorithm)Key);
        }

        /// <summary>
        /// Verifies the signature of a text parameter using the public key of the certificate
        /// found at the given path.
        /// </summary>
        private static bool VerifyCommand(string text, byte[] signature, string certPath)
        {
            X509Certificate2 cert = new X509Certificate2(certPath);
            RSACryptoServiceProvider publicKey = (RSACryptoServiceProvider)cert.PublicKey.Key;
            SHA1Managed sha1 = new SHA1Managed();
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] data = encoding.GetBytes(text);
            byte[] hash = sha1.ComputeHash(data);
            return publicKey.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA1"), signature);
        }

        /// <summary>
        /// Common logging service to log errors / information
        /// </summary>
        private static Log log = Log.Instance;
    }
}
