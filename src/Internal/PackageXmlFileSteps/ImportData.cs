using System.IO.Packaging;
using System.Xml;
using System.Xml.Schema;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using System;
using System.IO;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Data class to pass data to an import step.
    /// </summary>
    internal class ImportData<TObjectType> where TObjectType : INamedSimulationEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportData{TObjectType}"/> class.
        /// </summary>
        /// <param name="obj">
        /// The simulation entity to import the data to.
        /// </param>
        /// <param name="packagePart">
        /// Package part given by file format.
        /// </param>
        /// <param name="xml">
        /// The xml containing information about the entity.
        /// </param>
        /// <param name="schemaTexts">
        /// The schema definition.
        /// </param>
        public ImportData(TObjectType obj, PackagePart packagePart, XmlDocument xml, params string[] schemaTexts)
        {
            
            // Each schema text is parsed and added to the set. With no texts the set stays empty.
            Object = obj;
            PackagePart = packagePart;
            Xml = xml;

            SchemaSet = new XmlSchemaSet();

            foreach (var schemaText in schemaTexts)
            {
                SchemaSet.Add(ReadSchemaFromResources(schemaText));
            }
        }
        
        /// <summary>
        /// Read ObjectSchema form Resources.
        /// </summary>
        private static XmlSchema ReadSchemaFromResources(string schemaText)
        {
            // An empty or null schema text is reported to the message forwarder and then raised as
            // a PersistenceManagerException.
            if (string.IsNullOrEmpty(schemaText))
            {
                VeosMessageForwarder.Default.Submit(new XmlValidationErrorMessage(Resources.ParsingFailed));
                throw new PersistenceManagerException(Resources.ParsingFailed);
            }

            using (var stream = new StringReader(schemaText))
            {
                // Because a handler is passed, schema problems are reported through
                // OnValidationEvent and not thrown by XmlSchema.Read.
                return XmlSchema.Read(stream, OnValidationEvent);                   
            }
        }

        private static void OnValidationEvent(object sender, ValidationEventArgs validationEventArgs)
        {
            // Both warnings and errors are only forwarded as messages; neither throws here.
            if (validationEventArgs.Severity == XmlSeverityType.Warning)
            {
                VeosMessageForwarder.Default.Submit(new XmlValidationWarningMessage(validationEventArgs.Message));
            }
            else
            {
                VeosMessageForwarder.Default.Submit(new XmlValidationErrorMessage(validationEventArgs.Message));
            }
        }
        
        /// <summary>
        /// Gets the simulation entity that was imported.
        /// </summary>
        public TObjectType Object { get; }

        /// <summary>
        /// Gets the file package part.
        /// </summary>
        public PackagePart PackagePart { get; }

        /// <summary>
        /// Gets the xml document.
        /// </summary>
        public XmlDocument Xml { get; }

        /// <summary>
        /// Gets the schemas that the XML is validated against during import.
        /// </summary>
        public XmlSchemaSet SchemaSet { get; }
    }
}
