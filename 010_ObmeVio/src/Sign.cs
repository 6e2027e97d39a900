using System;
using System.IO;
using System.Text;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Security;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

using ObmeVio.Xml;


namespace ObmeVio
{
    class Sign
    {
        public void SignFiles(int lastSignNum, DateTime reportDate, params string[] fileName)
        {
            string directoryName = "Подписанные файлы";

            // Загрузка сертификата
            X509Certificate2 signerCert = GetSignerCert();
            // A cancelled certificate choice ends the call before any file is read or written.
            if (signerCert == null)
            {
                return;
            }

            int i = lastSignNum + 1;
            foreach (string f in fileName)
            {
                // Чтение содержимого подписываемого файла
                byte[] msg = File.ReadAllBytes(f);
                // Подпись сообщения
                byte[] encodedSignature = Sign.SignMsgCMS(msg, signerCert);

                // The output folder sits next to each source file, so files from different folders
                // land in different "Подписанные файлы" folders.
                string directory = Path.Combine(Path.GetDirectoryName(f), directoryName);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                string fileNameWithoutExt = Path.GetFileNameWithoutExtension(f);
                

                // Every file in one call gets a distinct number, counting up from lastSignNum + 1,
                // so each archive name differs; with lastSignNum 4 and two files the names end in
                // _5 and _6. The report date is placed before that number, as format index 3.
                string name = string.Format("MKD_{0}{1}_{3}_{2}", Export2Xml112.INN, Export2Xml112.KPP, i, reportDate.ToString("yyyyMMdd"));

                string sigFile = Path.Combine(directory, name + ".xml.sig");
                string certFile = Path.Combine(directory, name + ".crt");
                string outArch = Path.Combine(directory, name +  ".zip");


                File.WriteAllBytes(sigFile, encodedSignature);
                // Only the public certificate is exported here (X509ContentType.Cert), never the
                // private key.
                File.WriteAllBytes(certFile, signerCert.Export(X509ContentType.Cert));


                // The signature and certificate are first written as loose files because ZipFiles
                // takes paths, and they are deleted once the archive holds them.
                ZipFiles(outArch, sigFile, certFile);

                File.Delete(sigFile);
                File.Delete(certFile);


                i++;
            }

            
        }


        /// <summary>
        /// Подписывает сообщение в формате CMS (присоединенная подпись, полная цепочка сертификатов)
        /// </summary>
        /// <param name="msg">Подписываемое сообщение</param>
        /// <param name="signerCert">Сертификат подписывающего</param>
        /// <returns>Закодированное подписанное сообщение CMS</returns>
        public static byte[] SignMsgCMS(byte[] msg, X509Certificate2 signerCert)
        {
            ContentInfo contentInfo = new ContentInfo(msg);
            SignedCms signedCms = new SignedCms(contentInfo, false);
            CmsSigner cmsSigner = new CmsSigner(signerCert);
            cmsSigner.IncludeOption = X509IncludeOption.WholeChain;
            signedCms.ComputeSignature(cmsSigner, false);
            return signedCms.Encode();
        }



        /// <summary>
        /// Загрузка сертификата из файла
        /// </summary>
        /// <param name="pfxFileName">Имя файла</param>
        /// <param name="password">Пароль</param>
        /// <returns>Сертификат</returns>
        public static X509Certificate2 LoadCertFromFile(string pfxFileName, string password)
        {
            X509Certificate2 cert = new X509Certificate2(pfxFileName, password);
            return cert;
        }

        public static X509Certificate2 LoadCertFromFile(string fileName)
        {
            X509Certificate2 cert = new X509Certificate2(fileName);
            return cert;
        }

        /// <summary>
        /// Получение сертификата подписывающего из хранилища сертификатов с диалогом выбора
        /// </summary>
        /// <returns>Сертификат подписывающего</returns>
        public static X509Certificate2 GetSignerCert()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            // OpenExistingOnly fails instead of creating a personal store when the current user
            // has none.
            store.Open(OpenFlags.OpenExistingOnly);

            // Выбор сертификата из тех, что имеют ссылку на закрытый ключ в этом
            // контейнере.
            X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(
                store.Certificates,
                "Выбор секретного ключа по сертификату",
                "Выберите сертификат соответствующий Вашему секретному ключу.",
                X509SelectionFlag.SingleSelection);

            // An empty selection returns null and callers must handle it; this path returns before
            // store.Close().
            if (scollection.Count == 0)
            {
                Console.WriteLine("Не выбран ни один сертификат.");
                return null;
            }

            X509Certificate2 signerCert = scollection[0];
            store.Close();
            return signerCert;
        }

        /// <summary>
        /// Подписывает сообщение в формате PKCS #7 и возвращает подпись
        /// </summary>
        /// <param name="msg">Подписываемое сообщение</param>
        /// <param name="signerCert">Сертификат подписывающего</param>
        /// <returns>Подпись PKCS #7</returns>
        private static byte[] SignMsg(byte[] msg, X509Certificate2 signerCert)
        {
            ContentInfo contentInfo = new ContentInfo(msg);
            // A detached signature holds no content, so VerifyMsg must be given the same message
            // bytes that were signed.
            SignedCms signedCms = new SignedCms(contentInfo, detached: true);
            CmsSigner cmsSigner = new CmsSigner(signerCert);
            signedCms.ComputeSignature(cmsSigner, silent:false);
            return signedCms.Encode();
        }


        /// <summary>
        /// Проверяет расширенное сообщение PKCS #7 и возвращает состояние, где:
        /// строка 0 (ноль) - отсутствие сообщения PKCS;
        /// строка 1 - удачная проверка подлинности.
        /// Ошибочный отчет:
        /// CRYPT_E_ASN1_BADTAG Недопустимый тег встречается при разборе данных ASN.1.
        /// TRUST_E_BAD_DIGEST хэш значения контента не соответствует значениям в подписанном объекте PKCS #7, указывая на то, что контент сообщения был модифицирован.
        /// CERT_E_EXPIRED срок действия одного или нескольких сертификатов в цепи сертификации истек.
        /// CERT_E_VALIDITYPERIODNESTING сроки действия сертификатов в цепи не вложены надлежащим образом.
        /// TRUST_E_CERT_SIGNATURE проверка подлинности сертификата подписывающего не удалась.
        /// CERT_E_UNTRUSTEDROOT цепь сертификации завершилась сертификатом, неизвестным для доверяющих владельцев.
        /// CERT_E_CHAINING цепь сертификации не построена.              
        /// </summary>
        /// <param name="msg">Принятое сообщение</param>
        /// <param name="encodedSignature">подпись</param>
        /// <returns>false = сообщение было модифицировано, или подПись не соответствует подписанному сообщени</returns>
        public static bool VerifyMsg(byte[] msg, byte[] encodedSignature)
        {
            ContentInfo contentInfo = new ContentInfo(msg);
            SignedCms signedCms = new SignedCms(contentInfo, detached: true);
            // Декодирование принятуой подписи
            signedCms.Decode(encodedSignature);
            // Проверка подлинности подписи. 
            try
            {
                // The argument false checks the signature value and also validates the signer's
                // certificate chain.
                signedCms.CheckSignature(false);
            }
            catch (CryptographicException e)
            {
                MessageBox.Show(string.Format("Функция VerifyMsg возбудила исключение:  {0}", e.Message));
                MessageBox.Show("Проверка PKCS #7 сообщения завершилась неудачно. Возможно сообщене, подпись, или соподписи модифицированы в процессе передачи или хранения. Подписавший или соподписавшие возможно не те за кого себя выдают. Достоверность и/или целостность сообщения не гарантируется. ");
                return false;
            }
            return true;
        }


        /// <summary>
        /// писатель ZIP-файлов
        /// </summary>
        /// <param name="outPathname">Имя исходящего ZIP-файла</param>
        /// <param name="files">Файлы для записи в архив</param>
        public static void ZipFiles(string outPathname, params string[] files)
        {

            FileStream fsOut = File.Create(outPathname);
            ZipOutputStream zipStream = new ZipOutputStream(fsOut);


            // Level 3 trades compression ratio for speed; the valid range is 0 to 9.
            zipStream.SetLevel(3); //0-9, 9 being the highest level of compression


            zipStream.Password = null;  
            // Optional. Null is the same as not setting. Required if using AES.

            CompressFolder(zipStream, files);


            // Without IsStreamOwner the Close below would leave the FileStream open and the zip
            // file locked.
            zipStream.IsStreamOwner = true; 
            // Makes the Close also Close the underlying stream.

            zipStream.Close();
        }


        private static void CompressFolder(ZipOutputStream zipStream, params string[] files)
        {
            foreach (string f in files)
            {
                FileInfo fi = new FileInfo(f);

                // Entries keep only the file name, so two paths with the same file name give
                // duplicate entry names in one archive.
                ZipEntry entry = new ZipEntry(ZipEntry.CleanName(Path.GetFileName(f)));
                entry.DateTime = fi.LastWriteTime; // Note the zip format stores 2 second granularity
                // The size is set before PutNextEntry so the library can write it in the entry
                // header.
                entry.Size = fi.Length;

                zipStream.PutNextEntry(entry);

                byte[] buffer = new byte[4096];
                using (FileStream streamReader = File.OpenRead(f))
                {
                    // Using a fixed size buffer here makes no noticeable difference for output
                    // but keeps a lid on memory usage.
                    StreamUtils.Copy(streamReader, zipStream, buffer);
                }
                zipStream.CloseEntry();
            }
        }


        



        public static string GetTestXML()
        {
            return
            "<root>\r\n    <creditcard>\r\n        <number>19834209</number>\r\n        <expiry>02/02/2002</expiry>\r\n    </creditcard>\r\n</root>";
        }
        /// <summary>
        ///  Создает XMLDocument с данными примера
        /// </summary>
        /// <returns> XMLDocument с данными примера</returns>
        public static XmlDocument GetTestXMLDoc()
        {
            return GetXMLDoc(GetTestXML());
        }

        /// <summary>
        ///  Создает XMLDocument с указанными данненными
        /// </summary>
        /// <returns> XMLDocument с указанными данненными</returns>
        public static XmlDocument GetXMLDoc(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // PreserveWhitespace must match between signing and verifying, or the canonical form
            // and digest change.
            doc.PreserveWhitespace = true;
            doc.InnerXml = xml;
            return doc;
        }

        /// <summary>
        ///  Подписывает SignedXml
        /// </summary>
        public static void SignXmlFile(string FileName, string SignedFileName, X509Certificate2 Certificate)
        {
            //Создаем новый XML-документ. 
            XmlDocument doc = new XmlDocument();
            // Format the document to preserve white spaces.
            doc.PreserveWhitespace = true;

            // Load the passed XML file using it's name.
            doc.Load(new XmlTextReader(FileName));


            // Sign the XML document.
            SignXmlDoc(Certificate, doc);


            // The writer uses UTF-8 with no byte order mark, which matches the reader in
            // VerifyXmlFile.
            using (XmlTextWriter xtw = new XmlTextWriter(SignedFileName, new System.Text.UTF8Encoding(false)))
            {
                // WriteStartDocument writes a fresh XML declaration, because SignXmlDoc removes
                // the one the document had.
                xtw.WriteStartDocument();
                doc.WriteTo(xtw);
            }
        }

        /// <summary>
        ///  Подписывает SignedXml
        /// </summary>
        public static void SignXmlDoc(X509Certificate2 Certificate, XmlDocument doc)
        {
            doc.PreserveWhitespace = true;


            SignedXml signedXml = CreateSignedXml(Certificate, doc);

            // Calculate the signature.
            signedXml.ComputeSignature();
            // Get the XML representation of the signature and save
            // it to an XmlElement object.
            XmlElement xmlDigitalSignature = signedXml.GetXml();


            // Append the element to the XML document.
            
            doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));

            // Only a declaration in first position is removed; a comment or processing instruction
            // before it leaves the declaration in place.
            if (doc.FirstChild is XmlDeclaration)
            {
                doc.RemoveChild(doc.FirstChild);
            }
        }

        /// <summary>
        ///  Создает SignedXml по документу-подписи. 
        /// </summary>
        /// <param name="Certificate">Сертификат для подписи</param>
        /// <param name="doc">Документ для подписи</param>
        private static SignedXml CreateSignedXml(X509Certificate2 Certificate, XmlDocument doc)
        {
            SignedXml signedXml = new SignedXml(doc);

            // Certificate.PrivateKey is read here even when this method is called for
            // verification, where only the public key is used.
            signedXml.SigningKey = Certificate.PrivateKey;

            Reference reference = new Reference();

            // An empty Uri references the whole document, so any change anywhere in it breaks the
            // digest.
            reference.Uri = "";
            reference.DigestMethod = "SHA512";

            // The enveloped transform comes before canonicalization so the Signature element is
            // removed before the digest is computed.
            XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(env);

            XmlDsigC14NTransform canonicalizer = new XmlDsigC14NTransform();
            reference.AddTransform(canonicalizer);

            signedXml.AddReference(reference);

            KeyInfo keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(Certificate));
            signedXml.KeyInfo = keyInfo;
            return signedXml;
        }

        /// <summary>
        /// Шифрование указанного элемента документа.
        /// </summary>
        /// <param name="Doc">Документ XMLDocument</param>
        /// <param name="ElementToEncrypt">Имя элемента для шифрования</param>
        /// <param name="Cert">Сертификат EncryptedXml</param>
        public static void Encrypt(XmlDocument Doc, string ElementToEncrypt, X509Certificate2 Cert)
        {
            // Проверка входных параметров с аргументами для методов System.ArgumentException.
            if (Doc == null)
            {
                throw new ArgumentNullException("Doc");
            }
            if (ElementToEncrypt == null)
            {
                throw new ArgumentNullException("ElementToEncrypt");
            }
            if (Cert == null)
            {
                throw new ArgumentNullException("Cert");
            }

            //Найдите шифрованный элемент.
            XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementToEncrypt)[0] as XmlElement;

            // Выброс исключения, если элемент не найден.
            if (elementToEncrypt == null)
            {
                throw new XmlException("The specified element was not found");
            }

            //////////////////////////////////////////////
            // Создание объекта класса EncryptedXml.
            //////////////////////////////////////////////

            EncryptedXml eXml = new EncryptedXml();

            // Зашифровка элемента.

            EncryptedData edElement = eXml.Encrypt(elementToEncrypt, Cert);

            // Замена открытого элемента на элемент шифрованного XmlElement.
            // Заменяет данные контента элемента.
            EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);
        }



        /// <summary>
        ///  Проверяет подпись на файле
        /// </summary>
        public static bool VerifyXmlFile(String Name, X509Certificate2 cert)
        {
            // Create a new XML document.
            XmlDocument xmlDocument = new XmlDocument();

            // Format using white spaces.
            xmlDocument.PreserveWhitespace = true;

            using (StreamReader sr = new StreamReader(Name, new System.Text.UTF8Encoding(false)))
            {
                xmlDocument.Load(sr);
            }
            return VerifyXmlDoc(xmlDocument, cert);
        }

        /// <summary>
        ///  Проверяет подпись на документе
        /// </summary>
        public static bool VerifyXmlDoc(XmlDocument xmlDocument, X509Certificate2 cert)
        {
            xmlDocument.PreserveWhitespace = true;

            // Create a new SignedXml object and pass it
            // the XML document class.
            SignedXml signedXml = CreateSignedXml(cert, xmlDocument);

            // Retrieve the value of the "Signature" element in the XML document.
            // Получение значения элемента "Signature" из XML документа.
            XmlNodeList nodeList = xmlDocument.GetElementsByTagName("Signature");
            if (nodeList.Count == 0)
            {
                return false;
            }

            // Load the Signature node.
            // Загрузка Signature узла.
            signedXml.LoadXml((XmlElement)nodeList[0]);

            // Check the signature and return the result.
            try
            {
                // True skips certificate chain validation, so only the signature value is checked
                // against the given certificate's key.
                return signedXml.CheckSignature(cert, true);
            }
            catch
            {
                return false;
            }
        }
    }
}
