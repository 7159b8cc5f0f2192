/*
 * Writes a signed package archive in one of three older description formats for tests to read. New
 * looks up the schema class of the chosen version by name in the assembly of
 * PersistenceManagerComponent, and Set fills it from an anonymous object, converting values and
 * marking "Specified" flags. WriteApplication builds the application description. Process and
 * Machine save their own parts first and return the part names, which Reference turns into
 * references, so Save packs the application part last. Attach packs each file and refers to it
 * with a checksum of the same bytes, and Id and Content let tests predict every id and file text.
 * The version picks the schema classes and a few properties: some values only in 4.5, the default
 * baud rate on the connector only in 4.3, and periodic sampling only after 4.3.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using torneTec.Veos.Components.ApplicationCoreServices.CryptographyService;

namespace PersistenceManager.Tests
{
    /// <summary>
    /// Writes an OSA archive of version 4.3, 4.4 or 4.5 from that version's schema classes, signed with the stand-in's key
    /// for that version: application "Legacy" with processes "Controller" and "Plant" (without meta data), target machine "Machine" without meta data, a cluster without channels,
    /// and SHA-256 (variable descriptions), SHA-384 (machine application) and SHA-512 (other) checksums.
    /// </summary>
    internal sealed class LegacyArchive
    {
        /// <summary>
        /// One fixed UTC time is used for every date written, so tests can compare the dates they
        /// read with a known value, whatever the version or run.
        /// </summary>
        private static readonly DateTime Date = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        private readonly string version;
        private readonly Package package;

        /// <summary>
        /// The package belongs to Write, which disposes it right after WriteApplication, so an
        /// instance is used only inside that using block.
        /// </summary>
        private LegacyArchive(string version, Package package)
        {
            this.version = version;
            this.package = package;
        }

        /// <summary>The id of the entity with this key ("Controller", "Controller/Can", "Plant/In", ...), the same in every version.</summary>
        public static Guid Id(string key) => new Guid(MD5.HashData(Encoding.UTF8.GetBytes(key)));

        /// <summary>The text of the attached file at this path in the archive.</summary>
        public static string Content(string path) => "content of " + path;

        /// <summary>
        /// FileMode.Create replaces any file already at path. Leaving the using block disposes the
        /// package, which writes its parts to disk before the path is handed back.
        /// </summary>
        public static string Write(string path, string version)
        {
            using (var package = Package.Open(path, FileMode.Create))
            {
                new LegacyArchive(version, package).WriteApplication();
            }

            return path;
        }

        private void WriteApplication()
        {
            // Process and Machine run while this object is built, so "/Controller/Controller.vpu",
            // "/Plant/Plant.vpu" and "/Machine/Machine.atm" are packed before "/Legacy.ssd". The
            // Can cluster joins Controller and Plant, Ethernet joins Controller and Machine, and
            // Lin has no owners and so no channel. The signal connection ties Controller/Out to
            // Plant/In through the same keys the signals are built from.
            Save("/Legacy.ssd", New("ExecutableApplicationSerializable", new
            {
                Id = Key("Legacy"), Name = "Legacy", ForeignReference = "LegacyRef",
                MetaData = New("MetaDataInfoSerializable", new { Author = "Author", CreationDateTimeUtc = Date, Description = "Description" }),
                SourceContainer = Source(),
                ApplicationProcesses = new[] { Reference("ApplicationProcesses", Process("Controller")), Reference("ApplicationProcesses", Process("Plant")) },
                TargetMachines = new[] { Reference("TargetMachines", Machine("Machine")) },
                BusClusters = new[] { Cluster("Can", "Controller", "Plant"), Cluster("Ethernet", "Controller", "Machine"), Cluster("Lin") },
                CommunicationPackages = new[]
                {
                    New("CommunicationPackageSerializable", new
                    {
                        Id = Key("Package"), Name = "Package", ForeignReference = "PackageRef",
                        Protocol = "NonBlockingCommunication", PackageType = "UserCommunicationPackage",
                        SignalConnections = new[]
                        {
                            New("SignalConnectionSerializable", new
                            {
                                Id = Key("Connection"),
                                OutSignalReference = New("SignalConnectionSerializableOutSignalReference", new { appref = Key("Controller"), guidref = Key("Controller/Out") }),
                                InSignalReference = New("SignalConnectionSerializableInSignalReference", new { appref = Key("Plant"), guidref = Key("Plant/In") }),
                            }),
                        },
                    }),
                },
                RuntimeConfigurations = new[] { RuntimeConfiguration("Controller", 0.5), RuntimeConfiguration("Machine", 0.25) },
            }));
        }

        /// <summary>
        /// Each process gets a part at "/&lt;name&gt;/&lt;name&gt;.vpu" and its attached files
        /// below "/&lt;name&gt;/". Only "Plant" is written without meta data.
        /// </summary>
        private string Process(string name)
        {
            var xcp = New("XcpServiceSerializable", new
            {
                MemorySegments = new[] { New("MemorySegmentSerializable", new { SegmentName = "Ram", ContinuousNumber = 1, StartAddress = 4096, SizeInBytes = 256 }) },
            });
            Set(xcp, "TcpPort", 17000);
            var fileSettings = New("TargetSimulationFileSettingsSerializable", new { MapFileExtension = ".map", DebugFileExtension = ".pdb" });
            var module = New("TargetSimulationModuleSerializable", new
            {
                Name = "Module", CompilerName = "gcc", ModifiedAgainstInstallation = true, TargetBoard = "Board",
                TargetSimulationFileSettings = fileSettings, InstructionSetArchitecture = "x64",
            });
            var importOptions = New("ImportOptionsSerializable", new { CCompilerOptions = "-O2" });
            // These three values are set only when writing version 4.5, so in 4.3 and 4.4 they
            // stay unset; Set would throw an ArgumentException for any class that has no such
            // property.
            if (version == "4.5")
            {
                Set(fileSettings, "CustomDownloadFileExtension", ".so");
                Set(module, "OsType", "Linux");
                Set(importOptions, "CppCompilerOptions", "-O3");
            }

            var folder = "/" + name + "/";
            // For "Controller" the part name is "/Controller/Controller.vpu". It is returned so
            // that Reference can derive the process id back from it.
            return Save(folder + name + ".vpu", New("ApplicationProcessSerializable", new
            {
                Id = Key(name), Name = name, ForeignReference = name + "Ref",
                ApplicationProcessKind = "VirtualEcu", ModelConfigurationId = 7,
                MetaData = name == "Plant" ? null : ProcessMetaData(), ImportOptions = importOptions, SourceContainer = Source(),
                BusConnectors = new[]
                {
                    Connector(name, "Can", New("CanBusConnectorSettingsSerializable", new { OperationMode = "FlexibleDataRate", DataPhaseBaudRate = 2000000 })),
                    Connector(name, "Lin", New("LinBusConnectorSettingsSerializable", new { OperationMode = "Master" })),
                    Connector(name, "Idealized", New("IdealizedBusConnectorSettingsSerializable")),
                    EthernetConnector(name),
                },
                TargetSimulationModule = module,
                TargetSoftware = New("TargetSoftwareSerializable", new { BaseStepSize = 0.001 }),
                ExperimentConfiguration = New("ExperimentationConfigurationSerializable", new
                {
                    RttService = New("RttServiceSerializable", new { RttBaseStepSize = 0.0005 }),
                    BypassService = New("BypassServiceSerializable", new { BypassServicePort = 9000, BypassAddressExtension = 2 }),
                    MotionService = New("MotionServiceSerializable"),
                    DsDaqService = New("DsDaqServiceSerializable", new { HasAddressInformationInTrc = true }),
                    BusAccessService = New("BusAccessServiceSerializable"),
                    XcpService = xcp,
                }),
                Ports = new[]
                {
                    New("PortSerializable", new
                    {
                        Id = Key(name + "/Io"), Name = "Io",
                        InSignals = new[] { Signal("In", name, "In") }, OutSignals = new[] { Signal("Out", name, "Out") },
                        SignalGroups = new[] { New("SignalGroupSerializable", new { Id = Key(name + "/Status"), Name = "Status", OutSignals = new[] { Signal("Out", name, "State") } }) },
                    }),
                },
                PortGroups = new[]
                {
                    New("PortGroupSerializable", new
                    {
                        Id = Key(name + "/Group"), Name = "Group",
                        Ports = new[] { New("PortSerializable", new { Id = Key(name + "/Inner"), Name = "Inner", InSignals = new[] { Signal("In", name, "Mode") } }) },
                    }),
                },
                FileReferences = New("ApplicationProcessFileReferencesSerializable", new
                {
                    DownloadFile = Attach(folder, "bin/" + name + ".so"),
                    SymbolTableFile = Attach(folder, name + ".map"),
                    CodeCoverageFile = Attach(folder, name + ".cov"),
                    DebugSymbolFile = Attach(folder, "bin/" + name + ".pdb"),
                    VariableDescriptions = new[] { Attach(folder, name + ".a2l", "SHA256") },
                    CustomFiles = new[] { Attach(folder, "data/config/" + name + ".cfg") },
                    ExperimentationFiles = new[] { Attach(folder, name + ".ini") },
                    CustomDownloadFiles = new[] { Attach(folder, "bin/" + name + "Plugin.so") },
                }),
            }));
        }

        /// <summary>
        /// A target machine has one Ethernet connector and one attached image at
        /// "images/&lt;name&gt;.img", checked with SHA-384.
        /// </summary>
        private string Machine(string name)
        {
            var folder = "/" + name + "/";
            return Save(folder + name + ".atm", New("TargetMachineSerializable", new
            {
                Id = Key(name), Name = name, ForeignReference = name + "Ref",
                BusConnectors = new[] { EthernetConnector(name) },
                MemorySize = 2048, NumberOfCpuCores = 2,
                HypervisorConnectionSettings = New("HypervisorConnectionSettingsSerializable", new { MacRange = "2 0 0 0 1 0", ConnectionType = "Bridged" }),
                FileReferences = New("TargetMachineFileReferencesSerializable", new { MachineApplicationFiles = new[] { Attach(folder, "images/" + name + ".img", "SHA384") } }),
                SourceContainer = Source(), StepSize = 0.01,
            }));
        }

        /// <summary>
        /// The connector id comes from "&lt;owner&gt;/&lt;protocol&gt;", the same key Cluster uses
        /// for its connector references, so "Controller/Can" is both this connector's id and what
        /// the Can channel points at.
        /// </summary>
        private object Connector(string owner, string protocol, object settings)
        {
            var connector = New("BusConnectorSerializable", new
            {
                Id = Key(owner + "/" + protocol), Name = protocol, ForeignReference = protocol + "Ref",
                MetaData = New("BusConnectorMetaDataSerializable", new
                {
                    BusConfigurationName = "Configuration", BusConfigurationPart = "Part", CommunicationMatrixName = "Matrix", CommunicationMatrixContentHash = "Hash",
                }),
                Origin = "Origin", Protocol = protocol, HandleId = 3, Item = settings,
            });
            // In 4.3 the default baud rate is a property of the connector, in 4.4 and 4.5 a
            // property of the protocol settings. Either way the value is 500000, and it is set for
            // every protocol, the idealized one included.
            Set(version == "4.3" ? connector : settings, "DefaultBaudRate", 500000);
            return connector;
        }

        private object EthernetConnector(string owner) => Connector(owner, "Ethernet", New("EthBusConnectorSettingsSerializable", new
        {
            MacAddress = "2 0 0 0 0 1", EnableOffloadChecksumIPv4 = true, EnableOffloadChecksumICMP = false, EnableOffloadChecksumTCP = true, EnableOffloadChecksumUDP = false,
        }));

        /// <summary>
        /// A kind of "In" or "Out" selects InSignalSerializable or OutSignalSerializable. The id
        /// key "&lt;process&gt;/&lt;name&gt;" makes "Controller/Out" and "Plant/In" match the
        /// communication package's references.
        /// </summary>
        private object Signal(string kind, string process, string name)
        {
            var signal = New(kind + "SignalSerializable", new
            {
                Id = Key(process + "/" + name), Name = name, ForeignReference = name + "Ref", Origin = "Origin", TransmissionType = "Io", IsVectorial = true,
                Description = "Description", Unit = "rpm", FunctionModuleId = "Module", NumberOfElements = 2, AccessIndex = 3, DataType = "Float64",
            });
            // Only in-signals carry initial values, given as a single space-separated text.
            if (kind == "In")
            {
                Set(signal, "InitialValues", "1.5 2.5");
            }

            // Versions 4.4 and 4.5 get a periodic state and a sampling interval; 4.3 signals have
            // neither.
            if (version != "4.3")
            {
                Set(signal, "PeriodicState", "Periodic");
                Set(signal, "SamplingInterval", 0.01);
            }

            return signal;
        }

        /// <summary>
        /// Without owners, Channels stays null, as for the Lin cluster. Otherwise the single
        /// channel refers to each owner by its id (appref) and to that owner's connector for this
        /// protocol (guidref, key "&lt;owner&gt;/&lt;protocol&gt;").
        /// </summary>
        private object Cluster(string protocol, params string[] owners) => New("BusClusterSerializable", new
        {
            Id = Key(protocol + "Cluster"), Name = protocol + "Cluster", ForeignReference = "ClusterRef", Protocol = protocol,
            Channels = owners.Length == 0 ? null : new[]
            {
                New("BusChannelSerializable", new
                {
                    Id = Key(protocol + "Channel"), Name = protocol + "Channel", ForeignReference = "ChannelRef", Protocol = protocol,
                    ConnectorReferences = owners.Select(o => New("BusChannelSerializableConnectorReferences", new { appref = Key(o), guidref = Key(o + "/" + protocol) })).ToArray(),
                }),
            },
        });

        /// <summary>
        /// The runtime configuration names its object by id only, so the same helper serves the
        /// process "Controller" and the machine "Machine".
        /// </summary>
        private object RuntimeConfiguration(string owner, double offset) => New("RuntimeConfigurationSerializable", new
        {
            Offset = offset, Drift = 0.1, BusConnectedObjectReference = New("RuntimeConfigurationSerializableBusConnectedObjectReference", new { guidref = Key(owner) }),
        });

        /// <summary>
        /// The class name joins the owner class and the list name, e.g.
        /// "ExecutableApplicationSerializableApplicationProcesses". The guidref comes from the part
        /// name, so "/Plant/Plant.vpu" gives the key "Plant" and thus the process's own id.
        /// </summary>
        private object Reference(string kind, string partName) => New("ExecutableApplicationSerializable" + kind, new
        {
            FileReference = partName, guidref = Key(Path.GetFileNameWithoutExtension(partName)),
        });

        private object ProcessMetaData() => New("ProcessMetaDataSerializable", new
        {
            Author = "Author", CreationDateTimeUtc = Date, Description = "Description", ContentInfo = new[] { "Content" }, PreCompilationInfo = new[] { "PreCompilation" },
            ExportingTool = "Tool", ModelCreationDateTimeUtc = Date, SourceType = "FMU", SourceVersion = "2.0",
        });

        private object Source() => New("SourceContainerSerializable", new
        {
            UriPart = "source", FilePath = "source.zip", TimeStamp = Date, HashAlgorithmName = "SHA512", HashValue = "Hash",
        });

        /// <summary>Packs an attached file beside the description part in <paramref name="folder"/> and refers to it.</summary>
        private object Attach(string folder, string relativePath, string algorithm = "SHA512")
        {
            // The file text is "content of " plus the file's full part path, e.g. "content of
            // /Controller/bin/Controller.so", which is what Content returns for that path. The
            // checksum below is taken from these same bytes, so it matches the packed part.
            var content = Encoding.UTF8.GetBytes(Content(folder + relativePath));
            // A package holds each part name only once, and CreatePart throws for a name already
            // used, so every attached path must be unique in the archive.
            using (var stream = package.CreatePart(new Uri(folder + relativePath, UriKind.Relative), "application/octet-stream").GetStream())
            {
                stream.Write(content);
            }

            // A file directly in the folder gives "" here and so no preferred relative path, while
            // "bin/Controller.so" gives the single directory "bin".
            var directories = Path.GetDirectoryName(relativePath);
            // The checksum is lowercase hex. "SHA256" and "SHA384" choose those hashes, and any
            // other name falls back to SHA-512.
            return New("FileReferenceSerializable", new
            {
                Name = Path.GetFileName(relativePath),
                PreferredRelativePath = directories == "" ? null : directories.Split('/'),
                Checksum = New("ChecksumSerializable", new { Value = Convert.ToHexStringLower(algorithm == "SHA256" ? SHA256.HashData(content)
                    : algorithm == "SHA384" ? SHA384.HashData(content) : SHA512.HashData(content)), Algorithm = algorithm }),
            });
        }

        /// <summary>Serializes, signs and packs a description part; gives its name.</summary>
        private string Save(string partName, object root)
        {
            // The root is serialized into memory and loaded as a DOM because the signature is
            // added to the document before the document is written into the part.
            var document = new XmlDocument();
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(root.GetType()).Serialize(stream, root);
                // Rewinding is needed because Serialize leaves the position at the end, where Load
                // would find no document.
                stream.Position = 0;
                document.Load(stream);
            }

            // Signing comes after the document is complete and before it is saved, so the packed
            // part holds the signed document. The service is built for the archive's version.
            new XmlCryptographyService(version).SignXmlDocument(document);
            using (var stream = package.CreatePart(new Uri(partName, UriKind.Relative), "text/xml").GetStream())
            {
                document.Save(stream);
            }

            return partName;
        }

        /// <summary>
        /// Ids are written as text, in the hyphenated 32-digit form that Guid.ToString gives.
        /// </summary>
        private static string Key(string key) => Id(key).ToString();

        /// <summary>An instance of the schema class <paramref name="type"/> of this version with the properties of <paramref name="values"/>.</summary>
        private object New(string type, object values = null)
        {
            // The version's dots are dropped to name the namespace, so "4.5" looks in the
            // namespace ending in "Veos45".
            var schemas = "torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos" + version.Replace(".", "");
            // With throwOnError set to true, GetType throws for a class the version does not have
            // instead of returning null. Activator needs a public parameterless constructor.
            var result = Activator.CreateInstance(typeof(torneTec.Veos.Components.PersistenceManagerComponent).Assembly.GetType(schemas + "." + type, true));
            // With null values, or an object without properties, the instance is returned
            // unfilled, as for MotionServiceSerializable.
            foreach (var property in values?.GetType().GetProperties() ?? Array.Empty<PropertyInfo>())
            {
                Set(result, property.Name, property.GetValue(values));
            }

            return result;
        }

        /// <summary>Sets a property, converting arrays, enum names and numbers to its type, and sets its "Specified" flag if it has one.</summary>
        private static void Set(object target, string name, object value)
        {
            // A misspelled property, or one that this version's class lacks, fails here with the
            // class and property name instead of being skipped.
            var property = target.GetType().GetProperty(name) ?? throw new ArgumentException(target.GetType().Name + " has no " + name);
            var type = property.PropertyType;
            // Arrays built from New results are object[], and so are string[] arrays by array
            // covariance. They are copied into a new array of the property's element type, and
            // Array.Copy throws if an element is of another type.
            if (value is object[] items)
            {
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                value = array;
            }
            else if (type.IsEnum)
            {
                // Enum values are given by member name, e.g. "FlexibleDataRate" or "Bridged", and
                // are parsed case-sensitively.
                value = Enum.Parse(type, (string)value);
            }
            else if (value is IConvertible)
            {
                // Numbers arrive as int or double literals and are changed to the property's type,
                // e.g. the int 4096 for StartAddress. Strings, bools and dates go through the same
                // call, while nested schema objects and null are set unchanged.
                value = Convert.ChangeType(value, type);
            }

            property.SetValue(target, value);
            // XmlSerializer writes an optional value member only when its "<name>Specified"
            // property is true, so setting the flag makes the value appear in the XML. Classes
            // without such a flag are left alone.
            target.GetType().GetProperty(name + "Specified")?.SetValue(target, true);
        }
    }
}
