/*
 * Builds a populated executable application and renders any application as line-based text, so a
 * round trip can be compared as one string. Build creates the application through the persistence
 * manager and fills it inside one model-controller transaction. It takes identities from the
 * entity factory, values from the immutable factory and per-entity services from the transaction's
 * service provider, and commits once at the end. Describe walks the application, processes,
 * machines, clusters, packages and runtime configurations in collection order, so two descriptions
 * match only when the order matches as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using torneTec.Veos.Components.ModelController.Extensions;
using torneTec.Veos.Libraries.DataModel;

namespace PersistenceManager.Tests
{
    /// <summary>
    /// Builds, through the model controller, an application with content in every part the 5.0 steps read and write,
    /// and describes an application as text, part by part, for comparison.
    /// </summary>
    internal static class SampleApplication
    {
        /// <summary>
        /// A fixed UTC timestamp for all metadata and source container dates, so that the dates in
        /// a description do not depend on when the test runs.
        /// </summary>
        private static readonly DateTime Date = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Utc);

        /// <summary>
        /// Every call creates new Guids for the application and all entities, so descriptions of
        /// two separate builds differ in their ids.
        /// </summary>
        public static IExecutableApplication Build(TestHost host, string name = "Sample")
        {
            var entities = host.ModelController.EntityFactory;
            var values = host.ModelController.ImmutableFactory;
            var application = host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), name);
            using (var transaction = host.ModelController.ServiceFactory.GetTransaction(application, false, "build", false))
            {
                var services = transaction.PersistenceManagerServiceProvider;
                var applicationServices = services.GetExecutableApplicationServices();
                applicationServices.SetMetaData(values.CreateMetaDataInfo(Date, "author", "sample application"));
                applicationServices.SetSourceContainer(values.CreateSourceContainer("/src", "model.slx", Date, "SHA512", "abc"));
                // These lists collect each process's in-signal, out-signal and CAN connectors,
                // which are wired across processes after the loop.
                var inSignals = new List<IInSignal>();
                var outSignals = new List<IOutSignal>();
                var connectors = new List<IBusConnector>();
                // The settings are indexed in parallel with protocols: both list CAN, LIN,
                // Ethernet and Idealized in the same order. The same settings instances are reused
                // for the connectors of both processes.
                var settings = new IBusConnectorSettings[]
                {
                    values.CreateCanBusConnectorSettings(CanBusOperationMode.FlexibleDataRate, 2000000, 500000),
                    values.CreateLinBusConnectorSettings(LinBusOperationMode.Slave, 19200),
                    values.CreateEthBusConnectorSettings(new byte[] { 2, 0, 0, 0, 0, 1 }, true, false, true, false, 1000000000),
                    values.CreateIdealizedBusConnectorSettings(null),
                };
                var protocols = new[] { BusProtocol.Can, BusProtocol.Lin, BusProtocol.Ethernet, BusProtocol.Idealized };
                // Both processes get the same structure. The process name also serves as file
                // system identifier and file name prefix, so the files written for each process do
                // not collide.
                foreach (var processName in new[] { "Engine", "Brake" })
                {
                    var process = entities.CreateApplicationProcess(Guid.NewGuid());
                    applicationServices.AddApplicationProcess(process);
                    var processServices = services.GetApplicationProcessServices(process);
                    processServices.SetName(processName);
                    processServices.SetFileSystemIdentifier(processName);
                    processServices.SetApplicationProcessKind(ApplicationProcessKind.ModelImplementationVpu);
                    processServices.SetModelConfigurationId(7);
                    processServices.SetMetaData(values.CreateProcessMetaData(Date, "author", processName, "tool", Date, "Simulink", "10", new[] { "content" }, new[] { "pre" }));
                    processServices.SetSourceContainer(values.CreateSourceContainer("/" + processName, processName + ".slx", Date, "SHA512", "def"));
                    processServices.SetImportOptions(values.CreateImportOptions("-O2", "-O3"));
                    processServices.SetTargetSimulationModule(values.CreateTargetSimulationModule("tsm", "gcc", false, "board", OsType.Linux,
                        values.CreateTargetSimulationFileSettings(".map", ".dbg", ".so"), InstructionSetArchitecture.x64));
                    processServices.SetTargetSoftware(values.CreateTargetSoftware(0.001));
                    // Only Engine gets a DS DAQ service. Brake passes null, so the two processes'
                    // experiment lines differ.
                    processServices.SetExperimentationConfiguration(values.CreateExperimentationConfiguration(
                        processName == "Engine" ? values.CreateDsDaqService(true) : null, values.CreateMotionService(), values.CreateBypassService(1, 4711),
                        values.CreateBusAccessService(), values.CreateRttService(0.01),
                        values.CreateXcpService(5555, new List<IMemorySegment> { values.CreateMemorySegment("ram", 1, 0x1000, 256) })));
                    // After the download file come three nulls and two empty lists. The last two
                    // lists hold the files under "exp" and under "vd". The ".mis_file_reference"
                    // entry carries the lowercase hex SHA256 of exactly the text written to it, so
                    // its checksum matches the file.
                    processServices.SetFileReferences(values.CreateApplicationProcessFileReferences(
                        values.CreateFileReference(host.WriteFile(processName + ".so", "binary of " + processName), new string[0]),
                        null, null, null, new List<IFileReference>(), new List<IFileReference>(),
                        new List<IFileReference>
                        {
                            values.CreateFileReference(host.WriteFile(processName + ".file_file_reference", "experiment of " + processName), new[] { "exp" }),
                            values.CreateFileReference(host.WriteFile(processName + ".mis_file_reference", "layout of " + processName), new[] { "exp" },
                                Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes("layout of " + processName))), ChecksumAlgorithm.SHA256),
                        },
                        new List<IFileReference>
                        {
                            values.CreateFileReference(host.WriteFile(processName + ".trz", "trace of " + processName), new[] { "vd" }),
                            values.CreateFileReference(host.WriteFile(processName + ".sdf", "variables of " + processName), new[] { "vd" }),
                            values.CreateFileReference(host.WriteFile(processName + ".daq", "acquisition of " + processName), new[] { "vd" }),
                        }));

                    // Builds the nesting process > port group "Group" > port "Port" > signal group
                    // "Signals" > in-signal "Speed". Out-signal "Torque" sits on the port itself.
                    var portGroup = entities.CreatePortGroup(Guid.NewGuid());
                    processServices.AddPortGroup(portGroup);
                    services.GetPortGroupServices(portGroup).SetName("Group");
                    var port = entities.CreatePort(Guid.NewGuid());
                    services.GetPortGroupServices(portGroup).AddPort(port);
                    services.GetPortServices(port).SetName("Port");
                    var signalGroup = entities.CreateSignalGroup(Guid.NewGuid());
                    services.GetPortServices(port).AddSignalGroup(signalGroup);
                    services.GetSignalGroupServices(signalGroup).SetName("Signals");
                    var inSignal = entities.CreateInSignal(Guid.NewGuid());
                    services.GetSignalGroupServices(signalGroup).AddInSignal(inSignal);
                    var inServices = services.GetInSignalServices(inSignal);
                    inServices.SetName("Speed");
                    inServices.SetDataType(SignalDataType.Float64);
                    // The signal is vectorial with two elements, matching the two initial values.
                    inServices.SetNumberOfElements(2);
                    inServices.SetIsVectorial(true);
                    inServices.SetInitialValues(new[] { 1.5, 2.5 });
                    inServices.SetPeriodicState(PeriodicState.Periodic);
                    inServices.SetSamplingInterval(0.1);
                    inServices.SetTransmissionType(ApplicationPortTransmissionType.Io);
                    inServices.SetUnit("m/s");
                    var outSignal = entities.CreateOutSignal(Guid.NewGuid());
                    services.GetPortServices(port).AddOutSignal(outSignal);
                    var outServices = services.GetOutSignalServices(outSignal);
                    outServices.SetName("Torque");
                    outServices.SetDataType(SignalDataType.Int32);
                    outServices.SetNumberOfElements(1);
                    outServices.SetPeriodicState(PeriodicState.NonPeriodic);
                    outServices.SetTransmissionType(ApplicationPortTransmissionType.DataExchange);

                    // Each process gets four connectors, one per protocol, with handle ids 0 to 3.
                    // Only the CAN connector is kept for the cluster.
                    for (int i = 0; i < protocols.Length; i++)
                    {
                        var connector = entities.CreateBusConnector(Guid.NewGuid());
                        processServices.AddBusConnector(connector);
                        var connectorServices = services.GetBusConnectorServices(connector);
                        // The enum name forms the connector name, for example BusProtocol.Can
                        // gives "CanConnector".
                        connectorServices.SetName(protocols[i] + "Connector");
                        connectorServices.SetBusProtocol(protocols[i]);
                        connectorServices.SetHandleId((uint)i);
                        connectorServices.SetBusConnectorSettings(settings[i]);
                        connectorServices.SetMetaData(values.CreateBusConnectorMetaData("config", "part", "matrix", "hash"));
                        if (protocols[i] == BusProtocol.Can)
                            connectors.Add(connector);
                    }

                    applicationServices.SetRuntimeConfiguration(process, values.CreateRuntimeConfiguration(0.5, 0.25));
                    inSignals.Add(inSignal);
                    outSignals.Add(outSignal);
                }

                // The single target machine gets its own Ethernet connector, which joins no
                // cluster.
                var machine = entities.CreateTargetMachine(Guid.NewGuid());
                applicationServices.AddTargetMachine(machine);
                var machineServices = services.GetTargetMachineServices(machine);
                machineServices.SetName("Machine");
                machineServices.SetFileSystemIdentifier("Machine");
                machineServices.SetMemorySize(2048);
                machineServices.SetNumberOfCpuCores(4);
                machineServices.SetStepSize(0.002);
                machineServices.SetMetaData(values.CreateProcessMetaData(Date, "author", "machine", "tool", Date, "os", "1", new string[0], new string[0]));
                machineServices.SetHypervisorConnectionSettings(values.CreateHypervisorConnectionSettings(ConnectionType.Bridged, new byte[] { 2, 0, 0, 0, 0, 9 }));
                // The machine image's checksum is the lowercase hex SHA384 of the exact text
                // written to it.
                machineServices.SetTargetMachineFileReferences(values.CreateTargetMachineFileReferences(
                    new List<IFileReference> { values.CreateFileReference(host.WriteFile("image.bin", "machine image"), new[] { "images" },
                        Convert.ToHexStringLower(SHA384.HashData(Encoding.UTF8.GetBytes("machine image"))), ChecksumAlgorithm.SHA384) }));
                var ethernet = entities.CreateBusConnector(Guid.NewGuid());
                machineServices.AddBusConnector(ethernet);
                var ethernetServices = services.GetBusConnectorServices(ethernet);
                ethernetServices.SetName("Ethernet");
                ethernetServices.SetBusProtocol(BusProtocol.Ethernet);
                ethernetServices.SetBusConnectorSettings(values.CreateEthBusConnectorSettings(new byte[] { 2, 0, 0, 0, 0, 2 }, false, true, false, true, null));
                ethernetServices.SetMetaData(values.CreateBusConnectorMetaData("config", "part", "matrix", "hash"));
                applicationServices.SetRuntimeConfiguration(machine, values.CreateRuntimeConfiguration(0.75, 0.5));

                // The CAN cluster "Powertrain" has one channel, "PT-CAN", which connects the CAN
                // connectors of both processes.
                var cluster = entities.CreateBusCluster(Guid.NewGuid());
                applicationServices.AddBusCluster(cluster);
                services.GetBusClusterServices(cluster).SetName("Powertrain");
                services.GetBusClusterServices(cluster).SetBusProtocol(BusProtocol.Can);
                var channel = entities.CreateBusChannel(Guid.NewGuid());
                services.GetBusClusterServices(cluster).AddBusChannel(channel);
                services.GetBusChannelServices(channel).SetName("PT-CAN");
                services.GetBusChannelServices(channel).SetBusProtocol(BusProtocol.Can);
                foreach (var connector in connectors)
                    services.GetBusConnectorChannelServices(connector, channel).Connect();

                // This cluster has only a name, with no protocol and no channel, so a bare cluster
                // is also carried.
                var spare = entities.CreateBusCluster(Guid.NewGuid());
                applicationServices.AddBusCluster(spare);
                services.GetBusClusterServices(spare).SetName("Spare");

                var package = entities.CreateCommunicationPackage(Guid.NewGuid());
                applicationServices.AddCommunicationPackage(package);
                var packageServices = services.GetCommunicationPackageServices(package);
                packageServices.SetName("Signals");
                packageServices.SetPackageType(CommunicationPackageType.UserCommunicationPackage);
                packageServices.SetProtocol(CommunicationProtocol.NonBlockingCommunication);
                // The wiring crosses the processes: Engine's Torque feeds Brake's Speed, and
                // Brake's Torque feeds Engine's Speed.
                packageServices.AddSignalConnection(Guid.NewGuid(), outSignals[0], inSignals[1]);
                packageServices.AddSignalConnection(Guid.NewGuid(), outSignals[1], inSignals[0]);
                transaction.Commit();
            }

            return application;
        }

        /// <summary>The application as text: every value the archive carries, with file references by name and checksum.</summary>
        public static string Describe(IExecutableApplication application, Func<IFileReference, bool> withFile = null)
        {
            var text = new StringBuilder();
            // Writes one text line per call, with its parts separated by " | ". Values such as
            // metadata and settings appear through their ToString.
            void Line(params object[] parts) => text.AppendLine(string.Join(" | ", parts));
            // Skips null references, such as absent optional files, and applies withFile when
            // given. Each file is written as its non-empty path segments plus name joined by "/",
            // then checksum value and algorithm, for example "exp/Engine.mis_file_reference <hex>
            // SHA256".
            string Files(IEnumerable<IFileReference> files) => string.Join(", ", files.Where(f => f != null && (withFile == null || withFile(f)))
                .Select(f => string.Join("/", f.PreferredRelativePath.Where(p => p.Length > 0).Append(f.Name)) + " " + f.Checksum.Value + " " + f.Checksum.Algorithm));
            // Writes bytes as uppercase hex, for example {2,0,0,0,0,1} as "020000000001", and null
            // as "-".
            string Bytes(byte[] bytes) => bytes == null ? "-" : Convert.ToHexString(bytes);
            // Writes one line per connector. The "as" casts give null for fields of other
            // protocols, and the settings type name at the end shows which settings class was
            // loaded.
            void Connectors(IBusConnectedObject owner)
            {
                foreach (var c in owner.BusConnectors)
                {
                    var s = c.BusConnectorSettings;
                    Line("  connector", c.Id, c.Name, c.Protocol, c.HandleId, c.MetaData, s.DefaultBaudRate, (s as ICanBusConnectorSettings)?.OperationMode,
                        (s as ICanBusConnectorSettings)?.DataPhaseBaudRate, (s as ILinBusConnectorSettings)?.OperationMode,
                        Bytes((s as IEthBusConnectorSettings)?.MacAddress), (s as IEthBusConnectorSettings)?.EnableOffloadChecksumICMP,
                        (s as IEthBusConnectorSettings)?.EnableOffloadChecksumIPv4, (s as IEthBusConnectorSettings)?.EnableOffloadChecksumTCP,
                        (s as IEthBusConnectorSettings)?.EnableOffloadChecksumUDP, s.GetType().Name);
                }
            }
            // Writes the container line, then its in-signals before its out-signals, then recurses
            // into signal groups. Only in-signals have initial values; out-signals get an empty
            // field.
            void Signals(ISignalContainer container, string kind)
            {
                Line("  " + kind, container.Id, container.Name);
                foreach (var s in container.InSignals.Cast<ISignal>().Concat(container.OutSignals))
                    Line("   signal", s.Id, s.Name, s.GetType().Name, s.DataType, s.NumberOfElements, s.IsVectorial, s.PeriodicState, s.SamplingInterval,
                        s.TransmissionType, s.Unit, string.Join(";", (s as IInSignal)?.InitialValues ?? new double[0]));
                foreach (var g in container.SignalGroups)
                    Signals(g, "signal group");
            }
            // Writes port groups recursively before plain ports, so Build's sample shows "port
            // group", then "port" with Torque, then "signal group" with Speed.
            void Ports(IPortContainer container)
            {
                foreach (var g in container.PortGroups)
                {
                    Line("  port group", g.Id, g.Name);
                    Ports(g);
                }
                foreach (var p in container.Ports)
                    Signals(p, "port");
            }

            Line("application", application.Id, application.Name, application.FileSystemIdentifier, application.MetaData, application.SourceContainer.Value);
            foreach (var p in application.ApplicationProcesses)
            {
                var e = p.ExperimentConfiguration;
                var xcp = e.XcpService.Value;
                Line("process", p.Id, p.Name, p.FileSystemIdentifier, p.ApplicationProcessKind, p.ModelConfigurationId, p.IsReadOnly, p.SourceContainer.Value,
                    p.ImportOptions.Value, p.TargetSimulationModule, p.TargetSoftware, p.MetaData.Author, p.MetaData.ExportingTool, p.MetaData.SourceType);
                // xcp may be absent, in which case the "?." operators leave its port empty and
                // give an empty segment list.
                Line("  experiment", e.DsDaqService.Value, e.MotionService.HasValue, e.BypassService.Value, e.BusAccessService.HasValue, e.RttService.Value,
                    xcp?.TcpPort, string.Join(";", xcp?.MemorySegments ?? new IMemorySegment[0]));
                var f = p.FileReferences;
                // Prints only the download, experimentation, variable description and custom
                // files. The download file is wrapped in an array so that Files can filter it like
                // the lists.
                Line("  files", Files(new[] { f.DownloadFile }), Files(f.ExperimentationFiles), Files(f.VariableDescriptions), Files(f.CustomFiles));
                Connectors(p);
                Ports(p);
            }
            foreach (var m in application.TargetMachines)
            {
                Line("machine", m.Id, m.Name, m.FileSystemIdentifier, m.IsReadOnly, m.MemorySize, m.NumberOfCpuCores, m.StepSize, m.MetaData.Author,
                    m.HypervisorConnectionSettings.ConnectionType, Bytes(m.HypervisorConnectionSettings.MacRange), Files(m.FileReferences.MachineApplicationFiles));
                Connectors(m);
            }
            foreach (var c in application.BusClusters)
            {
                Line("cluster", c.Id, c.Name, c.Protocol);
                foreach (var ch in c.Channels)
                    Line("  channel", ch.Id, ch.Name, string.Join(", ", ch.ConnectorReferences.Select(r => r.Parent.Name + "/" + r.Name)));
            }
            foreach (var k in application.CommunicationPackages)
            {
                Line("package", k.Id, k.Name, k.PackageType, k.Protocol);
                foreach (var s in k.SignalConnections)
                    Line("  connection", s.Id, s.OutSignalReference.Value.Parent.ParentProcess.Name + "/" + s.OutSignalReference.Value.Id,
                        s.InSignalReference.Value.Parent.ParentProcess.Name + "/" + s.InSignalReference.Value.Id);
            }
            // Runtime configurations are identified by the name of the process or machine they
            // belong to.
            foreach (var r in application.RuntimeConfigurations)
                Line("runtime", r.BusConnectedObjectReference.Value.Name, r.Drift, r.Offset);
            return text.ToString();
        }
    }
}
