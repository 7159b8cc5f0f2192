/*
 * Checks that new simulation applications get distinct generated ids, or the id passed in, and
 * start with no processes. It also checks that destroying an application empties it and deletes
 * its download file. Each test runs against its own disposable TestHost.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PersistenceManager.Tests
{
    /// <summary>
    /// xUnit runs the test classes of one named collection one after another, so classes that share
    /// the "Host" collection do not run their tests in parallel.
    /// </summary>
    [Collection("Host")]
    public class CreateDestroyTests
    {
        [Fact]
        public void CreateNewSimulationApplication_CreatesAnEmptyApplicationWithNewOrGivenId()
        {
            using (var host = new TestHost())
            {
                var id = Guid.NewGuid();

                var first = host.PersistenceManager.CreateNewSimulationApplication();
                var second = host.PersistenceManager.CreateNewSimulationApplication();
                var given = host.PersistenceManager.CreateNewSimulationApplication(id);

                // The two calls without an id must give different ids, and the third shows that a
                // given id is kept as is.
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
                var application = SampleApplication.Build(host);
                // The path is read before destroying, since afterwards the application has no
                // process left to read it from.
                var downloadFile = application.ApplicationProcesses.First().FileReferences.DownloadFile.FullName;

                host.PersistenceManager.DestroyExecutableApplication(application);

                Assert.Empty(application.ApplicationProcesses);
                Assert.False(File.Exists(downloadFile));
            }
        }
    }
}
