using System;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using torneTec.Veos.Components;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Represents a step to export an instance of the class <see cref="TObjectType"/> as XML document to the package.
    /// </summary>
    /// <typeparam name="TObjectType">Represents a class that can be persisted.</typeparam>
    /// <typeparam name="TDomainType">Represents a class that maps the serialized structure to domain specific data classes.</typeparam>
    internal abstract class PackageXmlFileExportStep<TObjectType, TDomainType> : PackageXmlFileStepBase<TObjectType, TDomainType>
        where TObjectType : INamedSimulationEntity, IFileSystemObject where TDomainType : new()
    {
        private readonly XmlWriterSettings xmlWriterSettings;

        /// <summary>
        /// Initializes a new instance of class <see cref="PackageXmlFileExportStep{TObjectType,TDomainType}"/>.
        /// </summary>
        /// <param name="obj"><typeparamref name="TObjectType"/> to export.</param>
        /// <param name="packagePart">The package part that includes the <typeparamref name="TObjectType"/> instance.</param>
        /// <param name="applicationCoreServices">Supports the export of instance of class<see cref="PackageXmlFileExportStep{TObjectType,TDomainType}"/>.</param>
        protected PackageXmlFileExportStep(TObjectType obj, PackagePart packagePart, IApplicationCoreServices applicationCoreServices)
            : base(obj, packagePart, applicationCoreServices)
        {
            // The export writes a whole document with an XML declaration, UTF-8 encoding and
            // indentation.
            xmlWriterSettings = new XmlWriterSettings
            {
                ConformanceLevel = ConformanceLevel.Document,
                Encoding = System.Text.Encoding.UTF8,
                Indent = true
            };
        }

        /// <summary>
        /// Exports the instance of the class <see cref="TObjectType"/> as xml document to the package.
        /// </summary>
        protected void Export()
        {
            try
            {
                // FileMode.Create discards any earlier content of the part. ReadWrite is needed
                // because the written XML is read back for signing.
                using (var stream = PackagePart.GetStream(FileMode.Create, FileAccess.ReadWrite))
                {
                    var xmlSerializer = new XmlSerializer(typeof (TDomainType));

                    using (var xmlWriter = XmlWriter.Create(stream, xmlWriterSettings))
                    {
                        xmlWriter.WriteStartDocument();
                        xmlWriter.WriteComment("Created with PersistenceManager " + PersistenceManagerComponent.ApplicationVersion);

                        xmlSerializer.Serialize(xmlWriter, Domain);

                        xmlWriter.WriteEndDocument();
                        // Flush pushes the serialized bytes into the stream before it is rewound
                        // and reloaded.
                        xmlWriter.Flush();

                        var document = new XmlDocument();
                        stream.Seek(0, SeekOrigin.Begin);
                        document.Load(stream);
                        // The part must end up holding the signed document. A signing failure is
                        // reported and throws, so no unsigned document is kept silently.
                        if (!CryptoHelper.SignXmlDocument(document))
                        {
                            VeosMessageForwarder.Default.Submit(new XmlSigningErrorMessage());
                            throw new PersistenceManagerException(Properties.Resources.SigningFailed);
                        }
                        // SetLength(0) truncates before the signed document is saved. Otherwise,
                        // if the signed form is shorter, bytes of the unsigned version would
                        // remain after it.
                        stream.Seek(0, SeekOrigin.Begin);
                        stream.SetLength(0);
                        document.Save(stream);
                    }
                }
            }
            catch (XmlException xmlException)
            {
                VeosMessageForwarder.Default.Submit(new XmlValidationErrorMessage(xmlException.Message));
                throw new PersistenceManagerException(xmlException.Message, xmlException);
            }
            catch (SystemException e)
            {
                VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(e.Message));
                VeosMessageForwarder.Default.Submit(new ExportErrorMessage());
                throw new PersistenceManagerException(e.Message, e);
            }
        }

        /// <summary>
        /// Converts a given byte array to a simple string.
        /// </summary>
        /// <param name="arr">the array with bytes</param>
        /// <returns>a simple string</returns>
        protected string ConvertBytes2String(byte[] arr)
        {
            // Null yields "". Bytes are written as invariant-culture decimals separated by single
            // spaces, e.g. {0, 21, 255} gives "0 21 255", the format Convert2ByteArray reads back.
            if (arr != null)
            {
                return string.Join(" ",
                                   arr.Select(
                                       v => v.ToString(CultureInfo.InvariantCulture)));
            }
            return "";
        }

        /// <summary>
        /// Converts a given double array to a simple string.
        /// </summary>
        /// <param name="arr">the array with double values</param>
        /// <returns>a simple string</returns>
        protected string ConvertDoubles2String(double[] arr)
        {
            // Null yields "". Values use invariant culture, so {1.5, -2} gives "1.5 -2" whatever
            // the current culture is.
            if (arr != null)
            {
                return string.Join(" ",
                                   arr.Select(
                                       v => v.ToString(CultureInfo.InvariantCulture)));
            }
            return "";
        }

        /// <summary>
        /// Adds the file of the given file reference to the package and creates its serializable representation.
        /// </summary>
        /// <param name="fileReference">the file reference object</param>
        /// <param name="contentMimeType">additional metadata defining content mime type</param>
        protected FileReferenceSerializable PersistFileReference(IFileReference fileReference, string contentMimeType)
        {
            string relativePath;

            // Path segments are folded with Path.Combine. An empty result puts the file directly
            // under FileSystemIdentifier, e.g. "M1\app.so" rather than "M1\bin\app.so".
            var preferredRelativePath = fileReference.PreferredRelativePath.Aggregate("", Path.Combine);
            if (string.IsNullOrEmpty(preferredRelativePath))
            {
                relativePath = Path.Combine(Object.FileSystemIdentifier, fileReference.Name);
            }
            else
            {
                relativePath = Path.Combine(Object.FileSystemIdentifier, preferredRelativePath, fileReference.Name);
            }

            // The path is escaped without escaping its separators, so that CreatePartUri receives
            // a valid relative URI.
            var relativeUri = new Uri(OsaExportStep.EscapeFilePathWithoutDirectorySeparator(relativePath),
                UriKind.Relative);

            var partUri = PackUriHelper.CreatePartUri(relativeUri);
            var packagePart = CreateNewPackagePart(partUri, contentMimeType);

            // Only the part is created here. The file content is written later by the post step.
            var step = new FileReferenceExportStep(fileReference, packagePart) {Parent = this};
            PostSteps.Add(step);

            ChecksumAlgorithmEnum xmlAlgorithm;
            // Only SHA256, SHA384 and SHA512 are supported; this mapping must match the one used
            // on import.
            switch (fileReference.Checksum.Algorithm)
            {
                case ChecksumAlgorithm.SHA256:
                    xmlAlgorithm = ChecksumAlgorithmEnum.SHA256;
                    break;
                case ChecksumAlgorithm.SHA384:
                    xmlAlgorithm = ChecksumAlgorithmEnum.SHA384;
                    break;
                case ChecksumAlgorithm.SHA512:
                    xmlAlgorithm = ChecksumAlgorithmEnum.SHA512;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            var xmlFileChecksum = new ChecksumSerializable
            {
                Value = fileReference.Checksum.Value,
                Algorithm = xmlAlgorithm
            };

            // Name and path segments are stored escaped. The import joins them and unescapes the
            // combined path.
            var escapedFileName = Uri.EscapeDataString(fileReference.Name);
            return new FileReferenceSerializable
            {
                Name = escapedFileName,
                Checksum = xmlFileChecksum,
                PreferredRelativePath =
                    fileReference.PreferredRelativePath.Select(Uri.EscapeDataString)
                        .ToArray()
            };
        }
    }
}
