using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using torneTec.Veos.Libraries.VeosCore.XmlValidation;
using torneTec.Veos.Components;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Represents a step to import an instance of the class <see cref="TObjectType"/> from an XML document of the package.
    /// </summary>
    /// <typeparam name="TObjectType">Represents a class that can be persisted.</typeparam>
    /// <typeparam name="TDomainType">Represents a class that maps the serialized structure to domain specific data classes.</typeparam>
    internal abstract class PackageXmlFileImportStep<TObjectType, TDomainType> : PackageXmlFileStepBase<TObjectType, TDomainType> where TObjectType : INamedSimulationEntity where TDomainType : new()
    {
        private readonly XmlDocument xml;
        private readonly XmlSchemaSet schemaSet;

        /// <summary>
        /// Initializes a new instance of class <see cref="PackageXmlFileImportStep{TObjectType,TDomainType}"/>.
        /// </summary>
        /// <param name="importData">Supports the import of instance of class<see cref="PackageXmlFileImportStep{TObjectType,TDomainType}"/>.</param>
        /// <param name="applicationCoreServices">Supports the import of instance of class<see cref="PackageXmlFileImportStep{TObjectType,TDomainType}"/>.</param>
        protected PackageXmlFileImportStep(ImportData<TObjectType> importData, IApplicationCoreServices applicationCoreServices)
            : base(importData.Object, importData.PackagePart, applicationCoreServices)
        {
            xml = importData.Xml;
            schemaSet = importData.SchemaSet;
        }

        /// <summary>
        /// Verifies the signature of the XML document and deserializes it into the <see cref="PackageXmlFileStepBase{TObjectType,TDomainType}.Domain"/>.
        /// </summary>
        protected void Import()
        {
            try
            {
                using (Stream memoryStream = new MemoryStream())
                {
                    // The signature is verified and removed before saving to memory, so validation
                    // and deserialization see the document without it. A failed check is reported
                    // as tampering and throws.
                    if (CryptoHelper.VerifyAndRemoveSignature(xml))
                    {
                        xml.Save(memoryStream);
                        memoryStream.Seek(0, SeekOrigin.Begin);
                    }
                    else
                    {
                        VeosMessageForwarder.Default.Submit(new TamperedFileDetectedMessage());
                        throw new PersistenceManagerException(Properties.Resources.VerificationFailed);
                    }

                    using (IXmlReadingValidator reader = XmlReadingValidator.CreateNew(memoryStream, schemaSet))
                    {
                        // Domain is assigned only here, after the XML has passed schema
                        // validation.
                        Domain = reader.DeserializeValidated<TDomainType>();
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
                VeosMessageForwarder.Default.Submit(new ImportErrorMessage());
                throw new PersistenceManagerException(e.Message, e);
            }
        }

        /// <summary>
        /// Converts a simple string with double values to a double array.
        /// </summary>
        /// <param name="list">the list with double values</param>
        /// <returns>a double array</returns>
        protected double[] Convert2DoubleArray(string list)
        {
            // The string is split on single spaces, so doubled spaces produce empty entries, e.g.
            // "1.5  2" gives {1.5, 0, 2}.
            var values = list.Split(' ');
            var numbers = new double[values.Length];

            for (var i = 0; i < values.Length; i++)
            {
                // Invariant culture is tried first, then the current culture. A value neither
                // accepts becomes 0 without any error.
                if (!double.TryParse(values[i],
                        NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingSign |
                        NumberStyles.AllowLeadingWhite |
                        NumberStyles.AllowThousands | NumberStyles.AllowTrailingWhite,
                        CultureInfo.InvariantCulture, out numbers[i]))
                    // fall back to the current culture for backward compatibility
                    if (!double.TryParse(values[i], out numbers[i]))
                        numbers[i] = 0;
            }

            return numbers;
        }

        /// <summary>
        /// Converts a simple string with uchar values to a byte array.
        /// </summary>
        /// <param name="list">the list with byte values</param>
        /// <returns>byte array</returns>
        protected byte[] Convert2ByteArray(string list)
        {
            // byte.Parse throws FormatException for non-numeric or empty entries and
            // OverflowException above 255, e.g. "256". An empty string yields {""} and therefore
            // throws.
            var values = list.Split(' ');
            var bytes = new byte[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                bytes[i] = byte.Parse(values[i]);
            }

            return bytes;
        }
    }
}
