/*
 * Stores objects as XML files. The service Configuration is serialized, encrypted with EncDec and
 * kept as configService.xml in a folder. XML<T> reads and writes plain files, and EncryptedXML<T>
 * goes through EncryptedStream or through EncDec with a caller's passphrase. Reads clear external
 * resolution and check the root element with CanDeserialize before deserializing. Every public
 * method logs and swallows exceptions, so readers signal failure with null or default(T) and
 * writers signal nothing.
 */
using System;
using System.Xml.Serialization;
using Lanrorel.Security;
using Lanrorel.Utils;

namespace Lanrorel.ContractsWCF
{
    public class XML
    {
        public static void Write(Configuration config, string folder)
        {
            // Paths are joined with a backslash; the encrypted copy is written next to the plain
            // file as configService.xml2.
            var file = folder + "\\configService.xml";
            var encryptedFile = file + "2";
            var back = folder + "\\backup.xml";
        
            try
            {
                // First writes plaintext XML over configService.xml; the steps below replace it
                // with the encrypted version, so the plaintext only lasts until then.
                var streamWriter = new System.IO.StreamWriter(file);
                var xmlSerializer = new XmlSerializer(typeof(Configuration));
                xmlSerializer.Serialize(streamWriter, config);
                streamWriter.Close();

                // A leftover configService.xml2 is removed before EncDec.Encrypt writes the new
                // one; Read decrypts with the same passphrase, so the two literals must match.
                if( System.IO.File.Exists(encryptedFile) )
                {
                    System.IO.File.Delete(encryptedFile);
                }

                EncDec.Encrypt(file, encryptedFile, "CONFIG_ENCRYPTION_PASSWORD");
                // File.Replace puts the encrypted copy into configService.xml, removes
                // configService.xml2 and keeps the old plain file as backup.xml, which is then
                // deleted. The other branch only runs if configService.xml is gone after
                // encryption, and it moves the encrypted copy into place.
                if( !System.IO.File.Exists(file) )
                {
                    System.IO.File.Move(encryptedFile, file);                    
                    System.IO.File.Delete(encryptedFile);
                }
                else
                {
                    System.IO.File.Replace(encryptedFile, file, back);
                    System.IO.File.Delete(back);
                }
            }                            
            catch (Exception e)
            {
                // Failures are only logged, so the caller cannot tell whether the file on disk was
                // updated.
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Returns null when configService.xml is missing, when its root is not a Configuration, or
        /// when decrypting or parsing throws.
        /// </summary>
        public static Configuration Read( string folder )
        {
            try
            {
                var file = folder + "\\configService.xml";
                var decryptedFile = file + "2";

                if (!System.IO.File.Exists(file))
                    return null;

                var retorno = default(Configuration);

                // Decrypts into the temporary configService.xml2, dropping any stale one first;
                // the finally block deletes it so no plaintext stays on disk after the read.
                if (System.IO.File.Exists(decryptedFile))
                {
                    System.IO.File.Delete(decryptedFile);
                }

                EncDec.Decrypt(file, decryptedFile, "CONFIG_ENCRYPTION_PASSWORD");

                // Rewrites one Server element value to another in the decrypted copy only; the
                // encrypted file keeps the old text until the next Write saves the loaded value.
                ReplaceString(decryptedFile, "<Server>Zenviren</Server>", "<Server>Vertele</Server>");

                var serializer = new XmlSerializer(typeof(Configuration));
                var reader = new System.Xml.XmlTextReader(decryptedFile);
                // With XmlResolver null, the reader does not fetch external DTDs or entities the
                // file refers to.
                reader.XmlResolver = null;

                try
                {
                    // CanDeserialize only checks that the root element matches Configuration; if
                    // it does not, retorno stays null.
                    if( serializer.CanDeserialize(reader))
                    {
                        var obj = serializer.Deserialize(reader);
                        if( obj != null )
                            retorno = (Configuration)obj;
                    }
                }
                finally
                {
                    reader.Close();

                    System.IO.File.Delete( decryptedFile );
                }
                
                return retorno;
            }            
            catch (Exception e) 
            {
                Logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Rewrites file through a sibling named with "2" appended (configService.xml22 when called
        /// from Read), then deletes the original and moves the sibling in. Matching is per line, so
        /// a tag split across lines is not replaced, and line endings become Environment.NewLine.
        /// Any exception is dropped without logging, and Read goes on with whatever file is there.
        /// </summary>
        private static void ReplaceString( string file, string original, string rep )
        {
            try
            {
                var reader = new System.IO.StreamReader(file);
                var list = new System.Collections.Generic.List<string>();
                var str = "";
                while( (str = reader.ReadLine()) != null )
                {
                    if( str.Contains(original))
                    {
                        str = str.Replace(original, rep);
                    }
                    list.Add(str);
                }
                reader.Close();
                var aux = file + "2";
                var writer = new System.IO.StreamWriter(aux);
                foreach (var s in list)
                {
                    writer.WriteLine(s);
                }
                writer.Close();
                System.IO.File.Delete(file);
                System.IO.File.Move(aux, file);
            }
            catch (Exception)
            {
                
            }
        }
    }

    public class XML<T>
    {
        /// <summary>
        /// Serializes obj as plain XML, truncating an existing file; a FileNotFoundException is
        /// ignored silently, and other exceptions are logged.
        /// </summary>
        public static void Write( string path, T obj )
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                var writter = new System.IO.StreamWriter(path);
                serializer.Serialize(writter, obj);
                writter.Close();
            }
            catch (System.IO.FileNotFoundException) { }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// A missing file returns default(T) without logging.
        /// </summary>
        public static T Read(string path)
        {
            try
            {
                // obj starts as a bare object, so when CanDeserialize rejects the root, the (T)
                // cast below throws for any T other than object, and the catch logs and returns
                // default(T).
                var obj = new object();

                var serializer = new XmlSerializer(typeof(T));
                var reader = new System.Xml.XmlTextReader(path);
                reader.XmlResolver = null;

                if (serializer.CanDeserialize(reader))
                {
                    var temp = serializer.Deserialize(reader);
                    if (temp != null)
                        obj = (T)temp;
                }

                reader.Close();

                return (T)obj;
            }
            catch (System.IO.FileNotFoundException) { return default(T); }
            catch (Exception e)
            {
                Logger.Error(e);

                return default(T);
            }
        }

        /// <summary>
        /// Writes the same plain XML as the two-argument Write, except that a FileNotFoundException
        /// is logged as well.
        /// </summary>
        public static void Write(string path, T obj, string pass)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                var writter = new System.IO.StreamWriter(path);
                serializer.Serialize(writter, obj);
                writter.Close();
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Reads plain XML the same way as the one-argument Read, except that a missing file is
        /// logged before default(T) is returned.
        /// </summary>
        public static T Read(string path, string pass)
        {
            try
            {
                var obj = new object();

                var serializer = new XmlSerializer(typeof(T));
                var reader = new System.Xml.XmlTextReader(path);
                reader.XmlResolver = null;

                if (serializer.CanDeserialize(reader))
                {
                    var temp = serializer.Deserialize(reader);
                    if (temp != null)
                        obj = (T)temp;
                }

                reader.Close();
                
                return (T)obj;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return default(T);
            }
        }
    }

    public class EncryptedXML<T>
    {
        /// <summary>
        /// Serializes through an EncryptedStream over a FileStream opened with FileMode.Create,
        /// which creates or truncates the file; closing the writer flushes and closes the
        /// EncryptedStream.
        /// </summary>
        public static void Write(string path, T obj)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                var writter = new System.IO.StreamWriter(new EncryptedStream(new System.IO.FileStream(path, System.IO.FileMode.Create)));                
                serializer.Serialize(writter, obj);
                writter.Close();
            }
            catch (System.IO.FileNotFoundException) {}
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// FileMode.Open raises FileNotFoundException for a missing file, which returns default(T)
        /// without logging; otherwise the XML is read back through EncryptedStream.
        /// </summary>
        public static T Read(string path)
        {
            try
            {
                var obj = new object();

                var serializer = new XmlSerializer(typeof(T));
                var reader = new System.Xml.XmlTextReader(new EncryptedStream(new System.IO.FileStream(path, System.IO.FileMode.Open)));
                reader.XmlResolver = null;

                if (serializer.CanDeserialize(reader))
                {
                    var temp = serializer.Deserialize(reader);
                    if (temp != null)
                        obj = (T)temp;
                }

                reader.Close();

                return (T)obj;
            }
            catch (System.IO.FileNotFoundException) { return default(T); }
            catch (Exception e)
            {
                Logger.Error(e);

                return default(T);
            }
        }

        /// <summary>
        /// Serializes into memory first; ToArray still works after the MemoryStream is closed, and
        /// EncDec.Encrypt with pass turns those bytes into the file content, overwriting path.
        /// </summary>
        public static void Write(string path, T obj, string pass)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                var writter = new System.IO.MemoryStream();
                serializer.Serialize(writter, obj);
                writter.Close();
                System.IO.File.WriteAllBytes(path, EncDec.Encrypt(writter.ToArray(), pass));
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }

        /// <summary>
        /// Reads and decrypts the whole file in memory with pass before parsing, so no decrypted
        /// text touches disk; any failure, a missing file included, is logged and yields
        /// default(T).
        /// </summary>
        public static T Read(string path, string pass)
        {
            try
            {
                var obj = new object();

                var serializer = new XmlSerializer(typeof(T));
                var reader = new System.Xml.XmlTextReader(new System.IO.MemoryStream(EncDec.Decrypt(System.IO.File.ReadAllBytes(path), pass)));
                reader.XmlResolver = null;
                
                if (serializer.CanDeserialize(reader))
                {
                    var temp = serializer.Deserialize(reader);
                    if (temp != null)
                        obj = (T)temp;
                }

                reader.Close();

                return (T)obj;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return default(T);
            }
        }
    }
}
