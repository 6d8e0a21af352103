using System.Xml;
using System.Xml.Serialization;

namespace Common
{
    public static class XmlReaderSafe
    {
        /// <summary>
        /// Deserializes a file with a reader that refuses DTDs and resolves no external entities.
        /// </summary>
        public static T ReadFromXmlFile<T>(string path)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
