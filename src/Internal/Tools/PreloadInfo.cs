using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using System.Xml.Schema;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools
{
    /// <summary>
    /// Reads identification values from the header of an SSD or SX file
    /// </summary>
    internal sealed class PreloadInfo
    {
        private PreloadInfo(string ns, Guid id)
        {
            Namespace = ns;
            Id = id;
        }

        /// <summary>
        /// Gets the namespace of a given xml file
        /// </summary>
        public string Namespace { get; private set; }

        /// <summary>
        /// Gets the id of a given xml file
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Reads the preload info from a given ssd file
        /// </summary>
        /// <param name="packagePart">The package part holding the file</param>
        /// <returns><see cref="PreloadInfo"/></returns>
        /// <exception cref="XmlSchemaException">If the opend file doesn't push the needed information</exception>
        public static PreloadInfo Read(PackagePart packagePart)
        {
            // This overload discards the parsed document.
            XmlDocument xml;

            return Read(packagePart, out xml);
        }

        /// <summary>
        /// Reads the preload info from a given ssd file
        /// </summary>
        /// <param name="packagePart">The package part holding the file</param>
        /// <param name="xml">The resulting xml file</param>
        /// <returns><see cref="PreloadInfo"/></returns>
        /// <exception cref="XmlSchemaException">If the opend file doesn't push the needed information</exception>
        public static PreloadInfo Read(PackagePart packagePart, out XmlDocument xml)
        {
            // The package is not thread-safe, so every read of its parts goes through this shared
            // lock.
            lock (PersistenceManagerPart.packageSynchronizer)
            {
                using (Stream stream = packagePart.GetStream(FileMode.Open, FileAccess.Read))
                {
                    xml = new XmlDocument();
                    // With no resolver, no external DTDs or entities are fetched while loading.
                    xml.XmlResolver = null;
                    // Malformed content throws XmlException here, not the XmlSchemaException
                    // documented above.
                    xml.Load(stream);

                    XmlElement rootElement = xml.DocumentElement;

                    // The root element's namespace is what identifies the file's schema, so it
                    // must not be empty.
                    if (rootElement == null || string.IsNullOrEmpty(rootElement.NamespaceURI))
                    {
                        throw new XmlSchemaException("Namespace or GUID node not found or invalid.");
                    }
                    Guid id;
                    // The "guid" attribute wins over "Id". If "guid" is present but does not
                    // parse, "Id" is not tried. Both names are case-sensitive.
                    XmlNode node = rootElement.Attributes.GetNamedItem("guid") ?? rootElement.Attributes.GetNamedItem("Id");
                    if (node == null || !Guid.TryParse(node.InnerText, out id))
                    {
                        throw new XmlSchemaException("Namespace or GUID node not found or invalid.");
                    }
                    // The document is returned through the out parameter, already loaded, even
                    // though the stream is disposed here.
                    return new PreloadInfo(rootElement.NamespaceURI, id);
                }
            }
        }
    }
}
