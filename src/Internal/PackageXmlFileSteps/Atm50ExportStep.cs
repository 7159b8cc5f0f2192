/*
 * Writes a model target machine into the 5.0 schema object (Domain) and hands it to the base
 * Export step. Execute copies the scalar fields, then fills metadata, hypervisor settings, source
 * container, bus connectors and file references. Export runs last, after every Domain field has
 * been set. Bus connector settings are mapped per protocol into the schema's settings item, with
 * the default baud rate added afterwards for every protocol. File references are persisted through
 * the base class, all with the default content type.
 */
using System.IO.Packaging;
using torneTec.Veos.Components.ModelController;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    internal class Atm50ExportStep : PackageXmlFileExportStep<ITargetMachine, TargetMachineSerializable>
    {
        public Atm50ExportStep(ITargetMachine obj, PackagePart packagePart, IApplicationCoreServices applicationCoreServices) : base(obj, packagePart, applicationCoreServices)
        {
        }

        /// <summary>
        /// The Guid is stored as a string so the import side can read it back with Guid.Parse.
        /// </summary>
        public override void Execute()
        {
            Domain.Id = Object.Id.ToString();
            Domain.Name = Object.Name;
            Domain.ForeignReference = Object.ForeignReference;
            Domain.StepSize = Object.StepSize;
            Domain.MemorySize = Object.MemorySize;
            Domain.NumberOfCpuCores = Object.NumberOfCpuCores;

            WriteMetaData();
            WriteHypervisorConnectionSettings();
            WriteSourceContainer();
            WriteBusConnectors();
            WriteFileReferences();
            Export();
        }

        /// <summary>
        /// Copies every metadata field straight across, including the ContentInfo and
        /// PreCompilationInfo arrays.
        /// </summary>
        private void WriteMetaData()
        {
            Domain.MetaData = new ProcessMetaDataSerializable
            {
                Author = Object.MetaData.Author,
                ContentInfo = Object.MetaData.ContentInfo,
                Description = Object.MetaData.Description,
                CreationDateTimeUtc = Object.MetaData.CreationDateTimeUtc,
                ExportingTool = Object.MetaData.ExportingTool,
                ModelCreationDateTimeUtc = Object.MetaData.ModelCreationDateTimeUtc,
                PreCompilationInfo = Object.MetaData.PreCompilationInfo,
                SourceType = Object.MetaData.SourceType,
                SourceVersion = Object.MetaData.SourceVersion
            };
        }

        /// <summary>
        /// When the model has no hypervisor settings, the schema field stays unset and the section
        /// is left out of the output.
        /// </summary>
        private void WriteHypervisorConnectionSettings()
        {
            if (Object.HypervisorConnectionSettings == null)
            {
                return;
            }

            Domain.HypervisorConnectionSettings = new HypervisorConnectionSettingsSerializable
            {
                ConnectionType = Convert2XmlConnectionType(Object.HypervisorConnectionSettings.ConnectionType),
                MacRange = ConvertBytes2String(Object.HypervisorConnectionSettings.MacRange)
            };
        }

        /// <summary>
        /// The inverse of the import-side mapping. Any model value outside the four known members
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private ConnectionTypeEnum Convert2XmlConnectionType(ConnectionType connectionType)
        {
            switch (connectionType)
            {
                case ConnectionType.Unconnected:
                    return ConnectionTypeEnum.Unconnected;

                case ConnectionType.HostOnly:
                    return ConnectionTypeEnum.HostOnly;

                case ConnectionType.Bridged:
                    return ConnectionTypeEnum.Bridged;

                case ConnectionType.Nat:
                    return ConnectionTypeEnum.Nat;

                default:
                    throw new ArgumentOutOfRangeException(nameof(connectionType), connectionType, null);
            }
        }

        private void WriteSourceContainer()
        {
            // SourceContainer is a nullable struct here, so an absent container is detected with
            // HasValue, not a null check.
            if (!Object.SourceContainer.HasValue)
            {
                return;
            }

            Domain.SourceContainer = new SourceContainerSerializable
            {
                UriPart = Object.SourceContainer.Value.UriPart,
                FilePath = Object.SourceContainer.Value.FilePath,
                TimeStamp = Object.SourceContainer.Value.TimeStamp,
                HashAlgorithmName = Object.SourceContainer.Value.HashAlgorithmName,
                HashValue = Object.SourceContainer.Value.HashValue
            };
        }

        /// <summary>
        /// Builds one schema connector per model connector. It sets identity fields and metadata
        /// first, then the protocol-specific settings item, then the default baud rate on whichever
        /// item was chosen.
        /// </summary>
        private void WriteBusConnectors()
        {
            var xmlBusConnectors = new Collection<BusConnectorSerializable>();
            foreach (var modelBusConnector in Object.BusConnectors)
            {
                var busConnectorSerializable = new BusConnectorSerializable
                {
                    HandleId = modelBusConnector.HandleId,
                    Id = modelBusConnector.Id.ToString(),
                    Name = modelBusConnector.Name,
                    ForeignReference = modelBusConnector.ForeignReference,
                    Origin = modelBusConnector.Origin
                };
                busConnectorSerializable.MetaData = new BusConnectorMetaDataSerializable
                {
                    BusConfigurationName = modelBusConnector.MetaData.BusConfigurationName,
                    BusConfigurationPart = modelBusConnector.MetaData.BusConfigurationPart,
                    CommunicationMatrixContentHash = modelBusConnector.MetaData.CommunicationMatrixContentHash,
                    CommunicationMatrixName = modelBusConnector.MetaData.CommunicationMatrixName
                };

                // The connector is added to the list before its settings are filled. Later
                // assignments still reach it because the list holds the same object.
                xmlBusConnectors.Add(busConnectorSerializable);

                //Create all possible values
                var busSettingsCan = new CanBusConnectorSettingsSerializable();
                var busSettingsLin = new LinBusConnectorSettingsSerializable();
                var busSettingsIdealized = new IdealizedBusConnectorSettingsSerializable();
                var busSettingsEth = new EthBusConnectorSettingsSerializable();

                switch (modelBusConnector.Protocol)
                {
                    case BusProtocol.Can:
                        busConnectorSerializable.Protocol = BusProtocolEnum.Can;
                        var canBusConnectorSettings = (ICanBusConnectorSettings)modelBusConnector.BusConnectorSettings;
                        // The operation mode is carried across by enum member name. A model value
                        // whose name is missing from the schema enum makes Enum.Parse throw
                        // ArgumentException.
                        busSettingsCan.OperationMode =
                                (CanBusOperationModeEnum)Enum.Parse(typeof(CanBusOperationModeEnum),
                                                                    canBusConnectorSettings.OperationMode.ToString());
                        // Sets the XmlSerializer "Specified" flag with the value. A model
                        // DataPhaseBaudRate of null writes the flag as false, so the element is
                        // omitted.
                        if (canBusConnectorSettings.DataPhaseBaudRate.HasValue)
                        {
                            busSettingsCan.DataPhaseBaudRateSpecified = true;
                            busSettingsCan.DataPhaseBaudRate = canBusConnectorSettings.DataPhaseBaudRate.Value;
                        }
                        else
                        {
                            busSettingsCan.DataPhaseBaudRateSpecified = false;
                        }

                        busConnectorSerializable.Item = busSettingsCan;
                        break;

                    case BusProtocol.Lin:
                        busConnectorSerializable.Protocol = BusProtocolEnum.Lin;
                        var linBusConnectorSettings = (ILinBusConnectorSettings)modelBusConnector.BusConnectorSettings;
                        busSettingsLin.OperationMode =
                                (LinBusOperationModeEnum)Enum.Parse(typeof(LinBusOperationModeEnum),
                                                                    linBusConnectorSettings.OperationMode.ToString());
                        busConnectorSerializable.Item = busSettingsLin;
                        break;

                    // The idealized protocol has no settings of its own, so an empty settings
                    // object is attached. It still gets the default baud rate below.
                    case BusProtocol.Idealized:
                        busConnectorSerializable.Protocol = BusProtocolEnum.Idealized;
                        busConnectorSerializable.Item = busSettingsIdealized;
                        break;

                    // Writes the MAC address as a string and the four checksum offload flags. The
                    // default baud rate is not set here but after the switch.
                    case BusProtocol.Ethernet:
                        busConnectorSerializable.Protocol = BusProtocolEnum.Ethernet;
                        busSettingsEth.MacAddress =
                                ConvertBytes2String(
                                                    ((IEthBusConnectorSettings)modelBusConnector.BusConnectorSettings).MacAddress);
                        busSettingsEth.EnableOffloadChecksumICMP =
                                ((IEthBusConnectorSettings)modelBusConnector.BusConnectorSettings)
                                .EnableOffloadChecksumICMP;
                        busSettingsEth.EnableOffloadChecksumIPv4 =
                                ((IEthBusConnectorSettings)modelBusConnector.BusConnectorSettings)
                                .EnableOffloadChecksumIPv4;
                        busSettingsEth.EnableOffloadChecksumTCP =
                                ((IEthBusConnectorSettings)modelBusConnector.BusConnectorSettings)
                                .EnableOffloadChecksumTCP;
                        busSettingsEth.EnableOffloadChecksumUDP =
                                ((IEthBusConnectorSettings)modelBusConnector.BusConnectorSettings)
                                .EnableOffloadChecksumUDP;
                        busConnectorSerializable.Item = busSettingsEth;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // This step runs after the switch for every protocol, which requires every case to
                // assign Item. For example, a model DefaultBaudRate of 500000 sets the flag true
                // and writes 500000, and null sets the flag false.
                if (modelBusConnector.BusConnectorSettings.DefaultBaudRate.HasValue)
                {
                    busConnectorSerializable.Item.DefaultBaudRateSpecified = true;
                    busConnectorSerializable.Item.DefaultBaudRate =
                            modelBusConnector.BusConnectorSettings.DefaultBaudRate.Value;
                }
                else
                {
                    busConnectorSerializable.Item.DefaultBaudRateSpecified = false;
                }
            }

            // With no connectors this writes an empty array, not null.
            Domain.BusConnectors = xmlBusConnectors.ToArray();
        }

        /// <summary>
        /// Each machine application file is written through PersistFileReference with the default
        /// content type. The collected schema references replace any existing FileReferences
        /// section.
        /// </summary>
        private void WriteFileReferences()
        {
            ICollection<FileReferenceSerializable> serializableFileReferenceCollection = new
                    Collection<FileReferenceSerializable>();
            foreach (var modelFileReference in Object.FileReferences.MachineApplicationFiles)
            {
                var serializableReference = PersistFileReference(modelFileReference,
                                                                 Resources.ContentType_Default);
                serializableFileReferenceCollection.Add(serializableReference);
            }

            Domain.FileReferences = new TargetMachineFileReferencesSerializable
            {
                MachineApplicationFiles = serializableFileReferenceCollection.ToArray()
            };
        }
    }
}
