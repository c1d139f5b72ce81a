/*
 * Reads and writes a DbMapXml as an XML file through XmlSerializer, creating a new serializer on
 * each call.
 */
using System.IO;
using System.Xml.Serialization;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize
{
    public static class DbMapXmlSerializer
    {
        public static DbMapXml Load(string fileName)
        {
            var reader = new StreamReader(fileName);
            var xmlSerializer = new XmlSerializer(typeof(DbMapXml));
            var dbMapXml = (DbMapXml)xmlSerializer.Deserialize(reader);
            reader.Close();
            return dbMapXml;
        }

        public static void Save(DbMapXml dbMapXml, string fileName)
        {
            // A StreamWriter opened on a path overwrites any existing file there.
            var writer = new StreamWriter(fileName);
            var xmlSerializer = new XmlSerializer(typeof(DbMapXml));
            xmlSerializer.Serialize(writer, dbMapXml);
            writer.Close();
        }
    }
}
