using System;
using System.IO;
using System.Linq;
using torneTec.Veos.Libraries.DataModel;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class CreateDestroyTests
    {
        /// <summary>Adds one process "Vpu" (a download file and the given variable-description files) to a new application of the given name.</summary>
        internal static IExecutableApplication CreateApplicationWithProcess(TestHost host, string name, params string[] variableDescriptions)
        {
            var application = host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), name);
            var factory = host.ModelController.ImmutableFactory;
            var process = host.ModelController.EntityFactory.CreateApplicationProcess(Guid.NewGuid());
            using (var transaction = host.ModelController.ServiceFactory.GetTransaction(application, false, "build", false))
            {
                var provider = transaction.PersistenceManagerServiceProvider;
                provider.GetExecutableApplicationServices().AddApplicationProcess(process);
                var services = provider.GetApplicationProcessServices(process);
                services.SetName("Vpu");
                services.SetFileSystemIdentifier("Vpu");
                services.SetMetaData(factory.CreateProcessMetaData(DateTime.UtcNow, "author", "", "tool", DateTime.UtcNow, "source", "1.0", new string[0], new string[0]));
                services.SetTargetSimulationModule(factory.CreateTargetSimulationModule("module", "gcc", false, "board", OsType.Windows,
                    factory.CreateTargetSimulationFileSettings(".map", ".pdb", ".dll"), InstructionSetArchitecture.x64));
                services.SetTargetSoftware(factory.CreateTargetSoftware(0.001));
                services.SetExperimentationConfiguration(factory.CreateExperimentationConfiguration(null, null, null, null, null, null));
                services.SetFileReferences(factory.CreateApplicationProcessFileReferences(
                    factory.CreateFileReference(host.WriteFile("Vpu.dll", "binary"), new string[0]), null, null, null,
                    new IFileReference[0], new IFileReference[0], new IFileReference[0],
                    variableDescriptions.Select(file => factory.CreateFileReference(host.WriteFile(file, "variables"), new string[0])).ToArray()));
                transaction.Commit();
            }

            return application;
        }

        [Fact]
        public void CreateNewSimulationApplication_CreatesAnEmptyApplicationWithNewOrGivenId()
        {
            using (var host = new TestHost())
            {
                var id = Guid.NewGuid();

                var first = host.PersistenceManager.CreateNewSimulationApplication();
                var second = host.PersistenceManager.CreateNewSimulationApplication();
                var given = host.PersistenceManager.CreateNewSimulationApplication(id);

                Assert.NotEqual(first.Id, second.Id);
                Assert.Equal(id, given.Id);
                Assert.Empty(given.ApplicationProcesses);
            }
        }

        [Fact]
        public void DestroyExecutableApplication_EmptiesTheApplicationAndDeletesItsFiles()
        {
            using (var host = new TestHost())
            {
                var application = CreateApplicationWithProcess(host, "Demo");
                var downloadFile = application.ApplicationProcesses.Single().FileReferences.DownloadFile.FullName;

                host.PersistenceManager.DestroyExecutableApplication(application);

                Assert.Empty(application.ApplicationProcesses);
                Assert.False(File.Exists(downloadFile));
            }
        }
    }
}
