using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace TELRAVIK.Wia.Toolbox
{
    /// <summary>
    /// Configuration files as DataContract XML, written atomically.
    /// </summary>
    public static class MetaXmlConfigurationFile
    {
        /// <summary>
        /// Recovers the file after an interrupted write, then deserializes it. Throws when it is missing or corrupt.
        /// </summary>
        public static T ConstructObjectFromDataContractSerializedXml<T>(MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover file)
        {
            file.Recover();
            using (FileStream stream = File.OpenRead(file.DestinationFileFullPath))
            {
                object result = new DataContractSerializer(typeof(T)).ReadObject(stream);
                if (result == null)
                {
                    throw new InvalidDataException("The configuration file holds no object: " + file.DestinationFileFullPath);
                }

                return (T)result;
            }
        }

        /// <summary>
        /// Serializes the object as indented UTF-8 XML and replaces the file atomically. False on failure; never throws.
        /// </summary>
        public static bool AtomicWriteToDataContractSerializedXml<T>(T objectToSerialize, MetaAtomicFileOperations.MetaAtomicFileWriteAndRecover file)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            return file.Write(stream =>
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    new DataContractSerializer(typeof(T)).WriteObject(writer, objectToSerialize);
                }
            });
        }
    }
}
