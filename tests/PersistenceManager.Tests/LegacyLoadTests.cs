/*
 * Loads legacy archives written by LegacyArchive through the host's persistence manager and checks
 * the resulting application, including that processes and the target machine come back read-only.
 * The second test saves a loaded legacy application and then reloads the saved archive. Each test
 * builds a TestHost in a using block and takes every path from its PathOf. Structure and Clusters
 * flatten port trees and bus clusters into single strings, so a whole tree can be compared in one
 * assertion. AssertFiles checks file paths and contents, and Parts reads an archive's raw package
 * parts so they can be compared byte for byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Libraries.DataModel;
using Xunit;

namespace PersistenceManager.Tests
{
    /// <summary>
    /// This attribute puts the class in the same xUnit collection as the other host-based test
    /// classes, so xUnit does not run them in parallel with each other. They share static state
    /// such as VeosMessageForwarder.Default.
    /// </summary>
    [Collection("Host")]
    public class LegacyLoadTests
    {
        /// <summary>
        /// Runs once per legacy version. Several expectations below depend on the version: 4.5
        /// differs in its C++ options, OS type and download extension, and 4.3 differs in its
        /// signal periodicity.
        /// </summary>
        [Theory]
        [InlineData("4.3")]
        [InlineData("4.4")]
        [InlineData("4.5")]
        public void LoadArchive_LegacyVersion_GivesItsContentWithReadOnlyProcessesAndMachine(string version)
        {
            using (var host = new TestHost())
            {
                // Collects every percentage the load reports through its progress callback, so
                // that each one can be range-checked after the load.
                var progress = new List<int>();
                // LegacyArchive.Write returns the path it wrote, and that path goes straight into
                // LoadArchive.
                var application = host.PersistenceManager.LoadArchive(LegacyArchive.Write(host.PathOf("legacy.osa"), version), (sender, e) => progress.Add(e.ProgressPercentage));

                // Expected ids come from LegacyArchive.Id applied to a name, so they can be
                // computed without reading the archive back.
                Assert.Equal((LegacyArchive.Id("Legacy"), "Legacy", "LegacyRef", "Legacy"), (application.Id, application.Name, application.ForeignReference, application.FileSystemIdentifier));
                Assert.Equal(("Author", "source.zip"), (application.MetaData.Author, application.SourceContainer.Value.FilePath));
                Assert.Equal(new[] { "Controller", "Plant" }, application.ApplicationProcesses.Select(p => p.Name));
                Assert.Equal(7u, application.ApplicationProcesses[LegacyArchive.Id("Plant")].ModelConfigurationId); // a process without meta data
                Assert.All(progress, p => Assert.InRange(p, 1, 99)); // no step claims the whole load
                var process = application.ApplicationProcesses[LegacyArchive.Id("Controller")];
                // The process keeps its legacy schema namespace as its Version string, built from
                // the theory's version argument.
                Assert.Equal((true, $"http://www.tornetec.de/VEOS{version}/VPU", "Controller", ApplicationProcessKind.VirtualEcu, 7u),
                    (process.IsReadOnly, process.Version, process.FileSystemIdentifier, process.ApplicationProcessKind, process.ModelConfigurationId));
                Assert.Equal(("Tool", "Content"), (process.MetaData.ExportingTool, process.MetaData.ContentInfo.Single()));
                // For 4.3 and 4.4 the C++ options are expected to equal the C options ("-O2").
                // Only 4.5 expects a distinct "-O3".
                Assert.Equal(("-O2", version == "4.5" ? "-O3" : "-O2"), (process.ImportOptions.Value.CCompilerOptions, process.ImportOptions.Value.CppCompilerOptions));
                var module = process.TargetSimulationModule;
                // Only 4.5 is expected to target Linux with a ".so" download extension; the
                // earlier versions expect Windows and ".dll".
                Assert.Equal(("gcc", version == "4.5" ? OsType.Linux : OsType.Windows, version == "4.5" ? ".so" : ".dll", 0.001),
                    (module.CompilerName, module.OsType, module.TargetSimulationFileSettings.CustomDownloadFileExtension, process.TargetSoftware.BaseStepSize));
                var services = process.ExperimentConfiguration;
                Assert.Equal((17000, "Ram", 9000, 0.0005, true), (services.XcpService.Value.TcpPort, services.XcpService.Value.MemorySegments.Single().SegmentName,
                    services.BypassService.Value.BypassServicePort, services.RttService.Value.RttBaseStepSize, services.DsDaqService.Value.HasAddressInformationInTrc));
                Assert.True(services.MotionService.HasValue && services.BusAccessService.HasValue);

                // The expected string reads as follows: port group "Group" holds port "Inner" with
                // in-signal "Mode", and top-level port "Io" holds in "In", out "Out" and signal
                // group "Status" with out "State".
                Assert.Equal("Group[Inner(in Mode)] Io(in In; out Out; Status(out State))", Structure(process));
                // Ports lists only the top-level port "Io", because "Inner" sits inside the port
                // group.
                var signal = process.Ports.Single().InSignals.Single();
                Assert.Equal((LegacyArchive.Id("Controller/In"), SignalDataType.Float64, "rpm"), (signal.Id, signal.DataType, signal.Unit));
                Assert.Equal(new[] { 1.5, 2.5 }, signal.InitialValues);
                // A 4.3 signal is expected to be disabled with no sampling interval; later
                // versions expect it periodic at 0.01.
                Assert.Equal(version == "4.3" ? (PeriodicState.Disabled, (double?)null) : (PeriodicState.Periodic, 0.01), (signal.PeriodicState, signal.SamplingInterval));

                Assert.Equal(new[] { "Can", "Lin", "Idealized", "Ethernet" }, process.BusConnectors.Select(c => c.Name));
                // Every connector, whatever its protocol, is expected to carry the same default
                // baud rate of 500000.
                Assert.All(process.BusConnectors, c => Assert.Equal(500000ul, c.BusConnectorSettings.DefaultBaudRate));
                // The cast to the protocol-specific settings interface throws if the loaded
                // settings have another type, which fails the test.
                var can = (ICanBusConnectorSettings)process.BusConnectors[LegacyArchive.Id("Controller/Can")].BusConnectorSettings;
                Assert.Equal((CanBusOperationMode.FlexibleDataRate, 2000000ul), (can.OperationMode, can.DataPhaseBaudRate));
                Assert.Equal(LinBusOperationMode.Master, ((ILinBusConnectorSettings)process.BusConnectors[LegacyArchive.Id("Controller/Lin")].BusConnectorSettings).OperationMode);

                var files = process.FileReferences;
                // The expected paths follow the order of the concatenation: download, symbol
                // table, debug symbol and code coverage files, then custom, custom download,
                // experimentation and variable description files. Their contents are looked up
                // under "/Controller/".
                AssertFiles(new[] { "bin/Controller.so", "Controller.map", "bin/Controller.pdb", "Controller.cov", "data/config/Controller.cfg", "bin/ControllerPlugin.so", "Controller.ini", "Controller.a2l" },
                    new[] { files.DownloadFile, files.SymbolTableFile.Value, files.DebugSymbolFile.Value, files.CodeCoverageFile.Value }
                        .Concat(files.CustomFiles).Concat(files.CustomDownloadFiles).Concat(files.ExperimentationFiles).Concat(files.VariableDescriptions), "/Controller/");
                Assert.Equal("Controller.vpu", files.DescriptionFile.Value.Name);
                Assert.Equal(ChecksumAlgorithm.SHA256, files.VariableDescriptions.Single().Checksum.Algorithm);

                var machine = application.TargetMachines.Single();
                Assert.Equal((LegacyArchive.Id("Machine"), "Machine", "MachineRef", true, 2048u, (ushort)2, 0.01), (machine.Id, machine.Name, machine.ForeignReference, machine.IsReadOnly, machine.MemorySize, machine.NumberOfCpuCores, machine.StepSize));
                Assert.Equal(ConnectionType.Bridged, machine.HypervisorConnectionSettings.ConnectionType);
                Assert.Equal(new byte[] { 2, 0, 0, 0, 1, 0 }, machine.HypervisorConnectionSettings.MacRange);
                var ethernet = (IEthBusConnectorSettings)machine.BusConnectors.Single().BusConnectorSettings;
                Assert.Equal(new byte[] { 2, 0, 0, 0, 0, 1 }, ethernet.MacAddress);
                Assert.Equal((true, false, 500000ul), (ethernet.EnableOffloadChecksumIPv4, ethernet.EnableOffloadChecksumICMP, ethernet.DefaultBaudRate));
                AssertFiles(new[] { "images/Machine.img" }, machine.FileReferences.MachineApplicationFiles, "/Machine/");
                Assert.Equal("Machine.atm", machine.FileReferences.DescriptionFile.Value.Name);
                Assert.Equal(ChecksumAlgorithm.SHA384, machine.FileReferences.MachineApplicationFiles.Single().Checksum.Algorithm);

                // Each string reads as cluster name, protocol, then channels with their
                // parent/connector pairs. The LIN cluster has no channel, so its string ends after
                // the colon.
                Assert.Equal(new[] { "CanCluster Can: CanChannel Controller/Can Plant/Can", "EthernetCluster Ethernet: EthernetChannel Controller/Ethernet Machine/Ethernet", "LinCluster Lin: " }, Clusters(application));
                var package = application.CommunicationPackages.Single();
                Assert.Equal(("Package", CommunicationPackageType.UserCommunicationPackage, CommunicationProtocol.NonBlockingCommunication),
                    (package.Name, package.PackageType, package.Protocol));
                var connection = package.SignalConnections.Single();
                Assert.Equal((LegacyArchive.Id("Connection"), LegacyArchive.Id("Controller/Out"), LegacyArchive.Id("Plant/In")),
                    (connection.Id, connection.OutSignalReference.Value.Id, connection.InSignalReference.Value.Id));
                // Invariant formatting keeps the decimal point as '.' whatever the test machine's
                // culture, so "0.1" compares stably.
                Assert.Equal(new[] { "Controller 0.1 0.5", "Machine 0.1 0.25" },
                    application.RuntimeConfigurations.Select(r => FormattableString.Invariant($"{r.BusConnectedObjectReference.Value.Name} {r.Drift} {r.Offset}")));
            }
        }

        /// <summary>
        /// Round trip: load a 4.5 legacy archive, save it unchanged, then check the saved archive
        /// both as raw parts and as a reloaded application.
        /// </summary>
        [Fact]
        public void SaveArchive_LoadedLegacyApplication_PassesLegacyPartsThroughAndLoadsThemReadOnlyAgain()
        {
            using (var host = new TestHost())
            {
                var original = LegacyArchive.Write(host.PathOf("legacy.osa"), "4.5");
                var saved = host.PathOf("saved.osa");

                host.PersistenceManager.SaveArchive(saved, host.PersistenceManager.LoadArchive(original));
                var application = host.PersistenceManager.LoadArchive(saved);

                var savedParts = Parts(saved);
                // Every part of the original except "/Legacy.ssd" must appear byte-identical in
                // the saved archive. Indexing savedParts throws if a part is missing, which fails
                // the test.
                Assert.All(Parts(original).Where(p => p.Key != "/Legacy.ssd"), p => Assert.Equal(p.Value, savedParts[p.Key]));
                // The filter drops any process that is not read-only or has another version, so
                // the name list only matches if both processes kept both properties.
                Assert.Equal(new[] { "Controller", "Plant" }, application.ApplicationProcesses.Where(p => p.IsReadOnly && p.Version == "http://www.tornetec.de/VEOS4.5/VPU").Select(p => p.Name));
                Assert.True(application.TargetMachines.Single().IsReadOnly);
                Assert.Equal(3, Clusters(application).Count());
                Assert.Equal(LegacyArchive.Id("Plant/In"), application.CommunicationPackages.Single().SignalConnections.Single().InSignalReference.Value.Id);
            }
        }

        /// <summary>
        /// Renders port groups first, recursively as Name[...], then each port through the
        /// signal-container overload, all joined by spaces. Groups therefore always precede ports,
        /// whatever their order in the model.
        /// </summary>
        private static string Structure(IPortContainer container) => string.Join(" ",
            container.PortGroups.Select(g => g.Name + "[" + Structure(g) + "]").Concat(container.Ports.Select(Structure)));

        /// <summary>
        /// Renders Name(...) with an "in" part and an "out" part only when that list is non-empty
        /// (the nulls are filtered out), followed by nested signal groups rendered recursively. For
        /// example, "Status(out State)".
        /// </summary>
        private static string Structure(ISignalContainer container) => container.Name + "(" + string.Join("; ", new[]
        {
            container.InSignals.Any() ? "in " + string.Join(" ", container.InSignals.Select(s => s.Name)) : null,
            container.OutSignals.Any() ? "out " + string.Join(" ", container.OutSignals.Select(s => s.Name)) : null,
        }.Concat(container.SignalGroups.Select(Structure)).Where(s => s != null)) + ")";

        /// <summary>
        /// Gives one string per cluster, "Name Protocol: " followed by its channels separated by ",
        /// ". Each channel is written as its name plus its parent/connector pairs.
        /// </summary>
        private static IEnumerable<string> Clusters(IExecutableApplication application) => application.BusClusters.Select(c => $"{c.Name} {c.Protocol}: " +
            string.Join(", ", c.Channels.Select(ch => ch.Name + " " + string.Join(" ", ch.ConnectorReferences.Select(r => r.Parent.Name + "/" + r.Name)))));

        /// <summary>Checks the files' preferred relative paths and names, and that each holds its content from the archive.</summary>
        private static void AssertFiles(string[] expected, IEnumerable<IFileReference> files, string folder)
        {
            // Joins each file's preferred relative path segments and its name with Path.Combine,
            // then compares the results in order against the expected list.
            Assert.Equal(expected, files.Select(f => Path.Combine(f.PreferredRelativePath.Append(f.Name).ToArray())));
            // Zip pairs each file with its expected path; the count check above guarantees that no
            // pair is dropped. Each file's content on disk must equal what LegacyArchive put under
            // folder plus that path.
            Assert.All(files.Zip(expected), f => Assert.Equal(LegacyArchive.Content(folder + f.Second), File.ReadAllText(f.First.FullName)));
        }

        private static Dictionary<string, byte[]> Parts(string archive)
        {
            using (var package = Package.Open(archive, FileMode.Open, FileAccess.Read))
            {
                // Keys are part URIs such as "/Legacy.ssd". ToDictionary runs eagerly inside the
                // using block, so the contents are copied into byte arrays before the package
                // closes.
                return package.GetParts().ToDictionary(p => p.Uri.OriginalString, p =>
                {
                    using (var stream = new MemoryStream())
                    {
                        p.GetStream().CopyTo(stream);
                        return stream.ToArray();
                    }
                });
            }
        }
    }
}
