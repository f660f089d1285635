/*
 * Static helpers that turn an XmlSerializer-compatible object into XML and back, either as a
 * string or as a file. The string pair must be used together. XmlSerialize_ToStr serializes into
 * memory, reads the bytes as UTF-8 and passes the text through Utils.Base64.encode.
 * XmlDeserialize_FromStr applies Utils.Base64.decode before parsing. Every failure is rethrown as
 * a plain Exception whose message is a fixed prefix followed by the original message.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DataHelper.Serialization
{
    public class TXmlSerialization
    {
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private TXmlSerialization() { }


        /// <summary>
        /// 对象序列化成 XML String
        /// </summary>
        public static String XmlSerialize_ToStr<T>(T obj)
        {
            String xml_Str = null;
            Byte[] xml_ByteArr = null;
            XmlSerializer xmlSerializer = null;
            try
            {
                using (MemoryStream mem_Stream = new MemoryStream())
                {
                    xmlSerializer = new XmlSerializer(typeof(T));
                    xmlSerializer.Serialize(mem_Stream, obj);
                    // ToArray returns every written byte whatever the stream position, so no
                    // rewind is needed before reading them.
                    xml_ByteArr = mem_Stream.ToArray();
                    xml_Str =  Utils.Base64.encode(System.Text.Encoding.UTF8.GetString(xml_ByteArr, 0, xml_ByteArr.Length));
                    mem_Stream.Close();
                    mem_Stream.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("对象序列化成 XML String失败;" + ex.Message);
            }
            finally
            {
                xmlSerializer = null;
                xml_ByteArr = null;
            }

            return xml_Str;
        }


        /// <summary>
        /// 对象序列化成 XML File
        /// </summary>
        public static Boolean XmlSerialize_ToFile<T>(T obj, String aXmlFileName)
        {
            Boolean b_Result = false;
            try
            {
                // FileMode.Create replaces any existing file, and the using block closes the file
                // even when Serialize throws.
                using (FileStream fs = new FileStream(aXmlFileName, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    xmlSerializer.Serialize(fs, obj);
                    // This is set only after Serialize completes, so a failure throws rather than
                    // returning false.
                    b_Result = true;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("对象序列化成 XML File失败;" + ex.Message);
            }

            return b_Result;
        }


        /// <summary>
        /// XML String 反序列化成对象
        /// </summary>
        public static T XmlDeserialize_FromStr<T>(String xmlString)
        {
            T obj = default(T);

            XmlSerializer xmlSerializer = null;
            try
            {
                // This reverses the encode step of XmlSerialize_ToStr, and the decoded text is
                // turned back into UTF-8 bytes for the reader.
                xmlString = Utils.Base64.decode(xmlString);
                using (Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlString)))
                {
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        xmlSerializer = new XmlSerializer(typeof(T));
                        // T must match the type the string was serialized from, otherwise
                        // Deserialize fails and the error is rethrown.
                        obj = (T)xmlSerializer.Deserialize(reader);
                    }
                    stream.Close();
                    stream.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("XML String 反序列化成对象失败;" + ex.Message);
            }
            finally
            {
                xmlSerializer = null;
            }

            return obj;
        }


        /// <summary>
        /// XML File 反序列化成对象
        /// </summary>
        public static T XmlDeserialize_FromFile<T>(String aXmlFileName)
        {
            T obj = default(T);

            try
            {
                // FileMode.Open needs the file to exist, so a missing file surfaces as the wrapped
                // exception.
                using (FileStream fs = new FileStream(aXmlFileName, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    obj = (T)xmlSerializer.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("XML File 反序列化成对象失败;" + ex.Message);
            }

            return obj;
        }

    }
}
