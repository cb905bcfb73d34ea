/*
 * Reads a UTF-8 XML file and deserializes it into an object of the requested type with
 * XmlSerializer.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;


namespace SwsRulesUI.Tools
{
    internal class LoaderFromXml
    {
        public static T LoadFromFile<T>(string filePath) where T : class
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (StreamReader stream = new StreamReader(filePath, Encoding.UTF8))
            using (XmlReader xr = XmlReader.Create(stream))
            {
                // The as-cast gives null instead of an exception if the deserialized object is not
                // a T.
                return serializer.Deserialize(xr) as T;
            };
        }
    }
}
