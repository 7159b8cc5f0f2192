/*
 * Checks that the persistence manager refuses bad input: empty paths, an unknown schema namespace,
 * edited content under its old signature, a re-signed document that breaks the schema, an overlong
 * save path and duplicate variable description names. Most cases save a fresh "Demo" archive and
 * rewrite its .ssd part with SaveAndChangeSsd. Each case then asserts the thrown exception
 * together with the last message of a given type recorded by the host.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using torneTec.Veos.Components.ApplicationCoreServices.CryptographyService;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class RefusalTests
    {
        /// <summary>Saves an application "Demo" through the component and rewrites the text of its .ssd part.</summary>
        private static string SaveAndChangeSsd(TestHost host, Func<string, string> change)
        {
            var path = host.PathOf("Demo.osa");
            host.PersistenceManager.SaveArchive(path, host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), "Demo"));
            using (var package = Package.Open(path, FileMode.Open, FileAccess.ReadWrite))
            {
                // Single throws unless the archive holds exactly one part whose URI ends in
                // ".ssd".
                var part = package.GetParts().Single(p => p.Uri.OriginalString.EndsWith(".ssd"));
                string text;
                using (var reader = new StreamReader(part.GetStream(FileMode.Open, FileAccess.Read)))
                    text = reader.ReadToEnd();
                // FileMode.Create truncates the part, so the changed text fully replaces the old
                // text and no bytes remain when the new text is shorter.
                using (var writer = new StreamWriter(part.GetStream(FileMode.Create, FileAccess.Write)))
                    writer.Write(change(text));
            }

            // Clears the messages from saving, so later message checks see only those raised by
            // the load under test.
            VeosMessageForwarder.Default.Clear();
            return path;
        }

        [Fact]
        public void EmptyPath_IsRefusedWithArgumentNullException()
        {
            using (var host = new TestHost())
            {
                var application = host.PersistenceManager.CreateNewSimulationApplication();

                // An empty string, not only null, is expected to raise ArgumentNullException
                // naming "osaFilePath", for both load and save, without recording any message.
                Assert.Equal("osaFilePath", Assert.Throws<ArgumentNullException>(() => host.PersistenceManager.LoadArchive("")).ParamName);
                Assert.Equal("osaFilePath", Assert.Throws<ArgumentNullException>(() => host.PersistenceManager.SaveArchive("", application)).ParamName);
                Assert.Empty(VeosMessageForwarder.Default.Messages);
            }
        }

        [Fact]
        public void UnknownSsdNamespace_IsRefusedAsVersionNotSupported()
        {
            using (var host = new TestHost())
            {
                // Only the version inside the namespace changes. The exception then names the full
                // namespace, and the message parameters carry "9.1" and the document kind.
                var path = SaveAndChangeSsd(host, text => text.Replace("VEOS5.0/SSD", "VEOS9.1/SSD"));

                var exception = Assert.Throws<PersistVersionNotSupportedException>(() => host.PersistenceManager.LoadArchive(path));

                Assert.Equal("The schema namespace 'http://www.tornetec.de/VEOS9.1/SSD' is not supported.", exception.Message);
                Assert.Equal(new[] { "9.1", "SSD xml" }, host.LastMessage<FileVersionNotSupportedMessage>().Parameters);
            }
        }

        [Fact]
        public void ChangedContent_IsRefusedAsTampered()
        {
            using (var host = new TestHost())
            {
                // Changes element text without re-signing, so the signature no longer matches the
                // content and no loaded message may follow.
                var path = SaveAndChangeSsd(host, text => text.Replace(">Demo<", ">Demx<"));

                var exception = Assert.Throws<PersistenceManagerException>(() => host.PersistenceManager.LoadArchive(path));

                Assert.StartsWith("The signature of the XML document does not match its content", exception.Message);
                Assert.NotNull(host.LastMessage<TamperedFileDetectedMessage>());
                Assert.Null(host.LastMessage<SimulationSystemLoadedMessage>());
            }
        }

        [Fact]
        public void SignedDocumentThatBreaksItsSchema_IsRefusedWithValidationError()
        {
            using (var host = new TestHost())
            {
                var path = SaveAndChangeSsd(host, text =>
                {
                    var document = new XmlDocument();
                    // Strips a leading byte order mark so that the part's text parses as XML.
                    document.LoadXml(text.TrimStart('\uFEFF'));
                    var root = document.DocumentElement;
                    // Removes the old signature before adding an element the schema does not allow
                    // and re-signing. The document therefore passes the signature check and fails
                    // validation instead, which is why no tampered message is expected.
                    root.RemoveChild(root.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                    root.AppendChild(document.CreateElement("Unknown", root.NamespaceURI));
                    new XmlCryptographyService("5.0").SignXmlDocument(document);
                    return document.OuterXml;
                });

                var exception = Assert.Throws<PersistenceManagerException>(() => host.PersistenceManager.LoadArchive(path));

                Assert.Contains("invalid child element 'Unknown'", exception.Message);
                Assert.Equal(exception.Message, host.LastMessage<XmlValidationErrorMessage>().Parameters.Single());
                Assert.Null(host.LastMessage<TamperedFileDetectedMessage>());
            }
        }

        [Fact]
        public void SavePathOf248CharactersOrMore_IsRefusedAsTooLong()
        {
            using (var host = new TestHost())
            {
                // The filler length makes the whole path exactly 248 characters: directory, one
                // separator, the 'a's and ".osa". For example, a 100-character directory gives 143
                // 'a's, and 100 + 1 + 143 + 4 = 248.
                var path = host.PathOf(new string('a', 248 - host.Directory.Length - 5) + ".osa");
                Assert.Equal(248, path.Length);

                var exception = Assert.Throws<PersistenceManagerException>(() =>
                    host.PersistenceManager.SaveArchive(path, host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), "Demo")));

                // The path error is wrapped as the inner exception, and no partial archive may be
                // left at the path.
                Assert.IsType<PathTooLongException>(exception.InnerException);
                Assert.Equal(path, host.LastMessage<FileSaveErrorMessage>().Parameters.Single());
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public void TwoVariableDescriptionsOfOneName_AreRefusedWhenCopiedBesideTheArchive()
        {
            using (var host = new TestHost())
            {
                // Brake's file references are replaced with its download file plus one variable
                // description named "Engine.sdf". That name collides with Engine's own variable
                // description.
                var application = SampleApplication.Build(host);
                var brake = application.ApplicationProcesses.Single(p => p.Name == "Brake");
                var values = host.ModelController.ImmutableFactory;
                using (var transaction = host.ModelController.ServiceFactory.GetTransaction(application, false, "duplicate", false))
                    transaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(brake).SetFileReferences(values.CreateApplicationProcessFileReferences(
                        brake.FileReferences.DownloadFile, null, null, null, new IFileReference[0], new IFileReference[0], new IFileReference[0],
                        new[] { values.CreateFileReference(host.WriteFile("Engine.sdf", "other variables"), new string[0]) }));

                Assert.Throws<PersistenceManagerException>(() => host.PersistenceManager.SaveArchive(host.PathOf("out", "Sample.osa"), application));

                // The first message parameter starts with the duplicated file name, followed by a
                // space.
                Assert.Equal("Engine.sdf", host.LastMessage<DuplicatedVariableDescriptionFoundMessage>().Parameters[0].Split(' ')[0]);
                Assert.NotNull(host.LastMessage<VariableDescriptionExportErrorMessage>());
            }
        }
    }
}
