/*
 * Builds each output as one XML document through Write, which creates an indented writer on the
 * caller's stream, opens a root element with a Name attribute, lets a delegate fill it and then
 * closes it. The application and .sdf documents differ only in their root and child element names
 * and the .sdf's ApplicationFile attribute. Both use WriteModes for the mode attributes and
 * WriteParts for the parts. The build-info document adds a leading comment, id, creator and
 * version attributes, and one empty element per process and per target machine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO
{
    /// <summary>
    /// Writes the application file inside the archive and the .sdf and .dsbuild files beside it as small XML documents.
    /// </summary>
    internal static class FormattedFileExporter
    {
        public static void ExportApplicationFile(ApplicationDescription application, Stream stream)
        {
            // Attributes must come before any child element, which is why WriteModes runs before
            // WriteParts. XmlWriter rejects an attribute once content has closed the start tag.
            Write(stream, null, "Application", application.Name, writer =>
            {
                WriteModes(writer, application);
                WriteParts(writer, "ApplicationPart", application.ContainedParts);
            });
        }

        public static void ExportSdfFile(ApplicationDescription application, Stream stream)
        {
            Write(stream, null, "SystemDescription", application.Name, writer =>
            {
                writer.WriteAttributeString("ApplicationFile", application.ApplicationFileName);
                WriteModes(writer, application);
                WriteParts(writer, "Processor", application.ContainedParts);
            });
        }

        public static void ExportDsBuildInfoFile(IExecutableApplication application, Stream stream)
        {
            Write(stream, Resources.FormattedFileExporter_ExportDsBuildInfoFile_XmlFileComment, "BuildInfo", application.Name, writer =>
            {
                // XmlConvert formats the Guid as 36 lower-case hexadecimal digits and hyphens,
                // without braces.
                writer.WriteAttributeString("Id", XmlConvert.ToString(application.Id));
                writer.WriteAttributeString("CreatedWith", PersistenceManagerComponent.ApplicationName);
                writer.WriteAttributeString("Version", PersistenceManagerComponent.ApplicationVersion.ToString());
                foreach (var process in application.ApplicationProcesses)
                {
                    // WriteStartEntity leaves the element open, so each call needs its own
                    // WriteEndElement before the next entity starts.
                    WriteStartEntity(writer, "ApplicationProcess", process.Name, process.Id);
                    writer.WriteEndElement();
                }
                foreach (var machine in application.TargetMachines)
                {
                    WriteStartEntity(writer, "TargetMachine", machine.Name, machine.Id);
                    writer.WriteEndElement();
                }
            });
        }

        /// <summary>
        /// Writes an XML document (after an optional comment) whose root element names the application; the stream stays open.
        /// </summary>
        internal static void Write(Stream stream, string comment, string rootElement, string name, Action<XmlWriter> writeContent)
        {
            // Disposing the writer flushes its buffered output into the stream. By default,
            // XmlWriter.Create also starts the document with an XML declaration.
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                // The comment can only go here, ahead of the root element, because everything the
                // delegate writes lands inside the root.
                if (comment != null) writer.WriteComment(comment);
                writer.WriteStartElement(rootElement);
                writer.WriteAttributeString("Name", name);
                writeContent(writer);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one element per part: its name, its id and the names of its variable-description files.
        /// </summary>
        internal static void WriteParts(XmlWriter writer, string element, IEnumerable<ApplicationPartDescription> parts)
        {
            foreach (var part in parts)
            {
                WriteStartEntity(writer, element, part.Name, part.Id);
                // For a part named P with files a and b, this writes an element with Name="P" and
                // its Id, holding two VariableDescription elements with the texts a and b. A part
                // with no files closes as an empty tag.
                foreach (var file in part.VariableDescriptionFiles) writer.WriteElementString("VariableDescription", file);
                writer.WriteEndElement();
            }
        }

        private static void WriteStartEntity(XmlWriter writer, string element, string name, Guid id)
        {
            writer.WriteStartElement(element);
            writer.WriteAttributeString("Name", name);
            writer.WriteAttributeString("Id", XmlConvert.ToString(id));
        }

        private static void WriteModes(XmlWriter writer, ApplicationDescription application)
        {
            writer.WriteAttributeString("IsMultiProcessorSystem", XmlConvert.ToString(application.IsMultiProcessorSystem));
            writer.WriteAttributeString("ApplicationMode", XmlConvert.ToString(application.ApplicationMode));
        }
    }
}
