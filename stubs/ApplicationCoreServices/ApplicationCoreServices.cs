// Stand-in for the VEOS host program: the application core services (environment, information, XML signatures).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using torneTec.Veos.Components.ApplicationCoreServices;
using torneTec.Veos.Components.ApplicationCoreServices.CryptographyService;
using torneTec.Veos.Components.ApplicationCoreServices.Environment;
using torneTec.Veos.Components.ComponentFoundation.Attributes;
using torneTec.Veos.Components.ComponentFoundation.Base;
using torneTec.Veos.Libraries.VeosCore.FileSystem;

namespace torneTec.Veos.Components
{
    public interface IApplicationCoreServices
    {
        IApplicationEnvironment ApplicationEnvironment { get; }

        IApplicationInformation ApplicationInformation { get; }

        IApplicationServices ApplicationServices { get; }
    }
}

namespace torneTec.Veos.Components.ApplicationCoreServices.Environment
{
    public interface IApplicationEnvironment
    {
        ITemporaryDirectoryAccess TemporaryDirectory { get; }

        Version ProductVersion { get; }

        string GetApplicationName();

        string GetApplicationVersion();
    }
}

namespace torneTec.Veos.Components.ApplicationCoreServices.CryptographyService
{
    public interface ICryptographyServiceAccessor
    {
        IXmlCryptographyService GetXmlCryptographyService(string version);
    }

    public interface IXmlCryptographyService
    {
        bool SignXmlDocument(XmlDocument document);

        bool VerifyAndRemoveSignature(XmlDocument document);
    }

    /// <summary>
    /// Enveloped XML signatures (HMAC-SHA256) with a key of the stand-in's own per schema version.
    /// </summary>
    public sealed class XmlCryptographyService : IXmlCryptographyService
    {
        private readonly byte[] key;

        public XmlCryptographyService(string version)
        {
            key = SHA256.HashData(Encoding.UTF8.GetBytes("VEOS host stand-in XML signature key " + version));
        }

        public bool SignXmlDocument(XmlDocument document)
        {
            var signedXml = new SignedXml(document);
            var reference = new Reference(string.Empty);
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            using (var hmac = new HMACSHA256(key))
                signedXml.ComputeSignature(hmac);
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));
            return true;
        }

        public bool VerifyAndRemoveSignature(XmlDocument document)
        {
            var signatures = document.DocumentElement?.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (signatures == null || signatures.Count != 1 || signatures[0].ParentNode != document.DocumentElement)
                return false;
            var signature = (XmlElement)signatures[0];
            var signedXml = new SignedXml(document);
            try
            {
                signedXml.LoadXml(signature);
                using (var hmac = new HMACSHA256(key))
                    if (!signedXml.CheckSignature(hmac))
                        return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
            document.DocumentElement.RemoveChild(signature);
            return true;
        }
    }
}

namespace torneTec.Veos.Components.ApplicationCoreServices
{
    public interface IApplicationInformation
    {
        Version ApplicationVersion { get; }
    }

    public interface IApplicationServices
    {
        ICryptographyServiceAccessor CryptographyServiceAccessor { get; }
    }

    /// <summary>The host's application core services: name, versions, a temporary directory and the XML signatures.</summary>
    public sealed class ApplicationCoreServices : IApplicationCoreServices, IApplicationEnvironment, IApplicationInformation,
        IApplicationServices, ICryptographyServiceAccessor
    {
        public ApplicationCoreServices()
        {
            TemporaryDirectory = new TemporaryDirectoryAccess(Path.Combine(Path.GetTempPath(), "VeosHost", Guid.NewGuid().ToString()));
        }

        public IApplicationEnvironment ApplicationEnvironment => this;
        public IApplicationInformation ApplicationInformation => this;
        public IApplicationServices ApplicationServices => this;
        public ICryptographyServiceAccessor CryptographyServiceAccessor => this;
        public ITemporaryDirectoryAccess TemporaryDirectory { get; }
        public Version ProductVersion { get; } = new Version(5, 0, 0, 0);
        public Version ApplicationVersion => ProductVersion;

        public string GetApplicationName() => "VEOS";

        public string GetApplicationVersion() => ProductVersion.ToString(2);

        public IXmlCryptographyService GetXmlCryptographyService(string version) => new XmlCryptographyService(version);
    }

    [MultiPortProvider(typeof(IApplicationCoreServices))]
    public sealed class ApplicationCoreServicesComponent : ComponentBase
    {
        protected override void CreateParts() => CreateIncludedComponentPart<ApplicationCoreServices>();

        protected override void ConnectRequiredInternal()
        {
        }
    }
}
