/*
 * Creates an executable application through a freshly started host and checks that it keeps the
 * given id and name and uses the name as its file-system identifier.
 */
using System;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class StartTests
    {
        [Fact]
        public void HostStartsComponentThatProvidesPersistenceManager()
        {
            using (var host = new TestHost())
            {
                var id = Guid.NewGuid();

                var application = host.PersistenceManager.CreateExecutableApplication(id, "Name");

                Assert.Equal(id, application.Id);
                Assert.Equal("Name", application.Name);
                Assert.Equal("Name", application.FileSystemIdentifier);
            }
        }
    }
}
