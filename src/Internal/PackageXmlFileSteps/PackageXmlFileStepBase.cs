using System;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Serialization;
using torneTec.Veos.Components.ApplicationCoreServices.CryptographyService;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Components;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Represents a step to <see cref="Object"/> as XML document instance, that can be saved as XML file to the file system and package object.
    /// </summary>
    /// <typeparam name="TObjectType">Represents a class that can be persisted.</typeparam>
    /// <typeparam name="TDomainType">The intermediate domain of <see cref="TObjectType"/> that can be serialized.</typeparam>
    internal abstract class PackageXmlFileStepBase<TObjectType, TDomainType> : PackageFileStepBase<TObjectType> where TObjectType : INamedSimulationEntity where TDomainType : new()
    {
        /// <summary>
        /// Supports the signing of the XML document. 
        /// </summary>
        protected readonly IXmlCryptographyService CryptoHelper;

        /// <summary>
        /// Initializes a new instance of the class <see cref="PackageXmlFileStepBase{TObjectType,TDomainType}"/>
        /// </summary>
        /// <param name="obj"><typeparamref name="TObjectType"/> to persist.</param>
        /// <param name="packagePart">The package part of persist <typeparamref name="TObjectType"/>.</param>
        /// <param name="applicationCoreServices">Supports the import of instance of class<see cref="PackageXmlFileStepBase{TObjectType,TDomainType}"/>.</param>
        protected PackageXmlFileStepBase(TObjectType obj, PackagePart packagePart, IApplicationCoreServices applicationCoreServices) : base(obj, packagePart)
        {
            StepWeightFactor = 10.0f;
            // The new() constraint allows a default instance; derived steps may replace it through
            // the protected setter.
            Domain = new TDomainType();
            // The version comes from the XmlRoot namespace of TDomainType, not from the Domain
            // instance, so every step of one domain type asks for the same XML cryptography
            // service.
            var version = DetermineVersionFromText(SchemaNamespace);
            CryptoHelper = applicationCoreServices.ApplicationServices.CryptographyServiceAccessor.GetXmlCryptographyService(version);
        }

        /// <summary>
        /// Gets the namespace defined in the <see cref="Domain"/> attributes.
        /// </summary>
        public static string SchemaNamespace
        {
            get
            {
                // Passing false ignores XmlRoot declared only on base classes of TDomainType;
                // XmlRoot allows one use per type, so First is the only one.
                object[] attributes = typeof (TDomainType).GetCustomAttributes(typeof (XmlRootAttribute), false);
                if (attributes.Any())
                {
                    var attribute = (XmlRootAttribute) attributes.First();
                    // Namespace is null when the XmlRoot attribute sets none.
                    return attribute.Namespace;
                }
                // Types without XmlRoot still reach DetermineVersionFromText, with an empty
                // string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the serializable domain representation of the <see cref="TObjectType"/> to persist.
        /// </summary>
        public TDomainType Domain { get; protected set; }
    }
}
