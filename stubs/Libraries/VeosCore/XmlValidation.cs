// Stand-in for the VEOS host program: schema-validating XML reading of the VeosCore library.
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace torneTec.Veos.Libraries.VeosCore.XmlValidation
{
    public interface IXmlReadingValidator : IDisposable
    {
        T DeserializeValidated<T>();
    }

    /// <summary>Deserializes a document while validating it against a schema set; a validation error throws.</summary>
    public sealed class XmlReadingValidator : IXmlReadingValidator
    {
        private readonly XmlReader reader;

        private XmlReadingValidator(Stream stream, XmlSchemaSet schemaSet)
        {
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = schemaSet };
            settings.ValidationEventHandler += (sender, e) =>
            {
                if (e.Severity == XmlSeverityType.Error)
                    throw new XmlException(e.Message, e.Exception, e.Exception.LineNumber, e.Exception.LinePosition);
            };
            reader = XmlReader.Create(stream, settings);
        }

        public static IXmlReadingValidator CreateNew(Stream stream, XmlSchemaSet schemaSet) => new XmlReadingValidator(stream, schemaSet);

        public T DeserializeValidated<T>()
        {
            try
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (InvalidOperationException e) when (e.InnerException is XmlException)
            {
                throw e.InnerException;
            }
        }

        public void Dispose() => reader.Dispose();
    }
}
