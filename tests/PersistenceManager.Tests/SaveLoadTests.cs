/*
 * Two save-and-load round trips of a sample application through a fresh host per test. The first
 * saves the archive, loads it back with a progress callback, and checks both the loaded model and
 * the side files that appear next to the archive. The second edits one part inside the saved
 * package and expects the load to fail with a checksum error trace.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Libraries.DataModel;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class SaveLoadTests
    {
        [Fact]
        public void SavedApplicationLoadsBackPartByPartWithItsFilesBesideTheArchive()
        {
            // Disposing the host deletes its temporary folder, so every file written below is gone
            // after the test.
            using (var host = new TestHost())
            {
                var application = SampleApplication.Build(host);
                var osa = host.PathOf("out", "Sample.osa");

                host.PersistenceManager.SaveArchive(osa, application);
                var progress = new List<int>();
                // The callback records each reported percentage, which the checks below use.
                var loaded = host.PersistenceManager.LoadArchive(osa, (sender, e) => progress.Add(e.ProgressPercentage));

                // a 5.0 load keeps the compressed-trace variable descriptions only
                Assert.Equal(SampleApplication.Describe(application, f => f.FileType != FileType.sdf && f.FileType != FileType.DAQ), SampleApplication.Describe(loaded));
                // The download file of the first process must point to a real file on disk that
                // holds the saved content.
                Assert.Equal("binary of Engine", File.ReadAllText(loaded.ApplicationProcesses.First().FileReferences.DownloadFile.FullName));
                Assert.NotEmpty(progress);
                Assert.All(progress, p => Assert.InRange(p, 1, 99)); // no step claims the whole load
                // The sdf and dsbuild files are written next to the archive, named after it, in
                // the same out folder.
                Assert.Contains("Brake", File.ReadAllText(host.PathOf("out", "Sample.dsbuild")));
                var sdf = File.ReadAllText(host.PathOf("out", "Sample.sdf"));
                Assert.Contains("Sample.osa", sdf);
                Assert.Contains("ApplicationMode=\"1\"", sdf); // DAQ variable descriptions
                Assert.Contains("Engine", sdf);
                Assert.DoesNotContain("Brake", sdf); // no DsDaq service: not a real-time part
                Assert.Contains("Engine", File.ReadAllText(host.PathOf("out", "Sample.xml")));
                // Per-part files are also copied beside the archive, named after their part, such
                // as Brake.file_file_reference and Engine.sdf.
                Assert.Equal("experiment of Brake", File.ReadAllText(host.PathOf("out", "Brake.file_file_reference")));
                Assert.Equal("variables of Engine", File.ReadAllText(host.PathOf("out", "Engine.sdf")));
            }
        }

        [Fact]
        public void AttachedFileChangedInsideTheArchiveIsRefused()
        {
            using (var host = new TestHost())
            {
                var osa = host.PathOf("Sample.osa");
                host.PersistenceManager.SaveArchive(osa, SampleApplication.Build(host));
                // The package is reopened read-write, and the first byte of the Engine.so part's
                // stream is overwritten. The part's content then differs from what was saved.
                using (var package = Package.Open(osa, FileMode.Open, FileAccess.ReadWrite))
                using (var stream = package.GetPart(PackUriHelper.CreatePartUri(new System.Uri("/Engine/Engine.so", System.UriKind.Relative))).GetStream())
                    stream.WriteByte((byte)'B');

                Assert.Throws<PersistenceManagerException>(() => host.PersistenceManager.LoadArchive(osa));
                // The test expects the failure to also show up as an error trace message whose
                // first parameter starts with the checksum text.
                Assert.Contains(host.Messages<ErrorTraceMessage>(), m => m.Parameters[0].StartsWith("The checksum of the file"));
            }
        }
    }
}
