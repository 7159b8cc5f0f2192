// Stand-in for the VEOS host program: the enums of the VEOS data model.
namespace torneTec.Veos.Libraries.DataModel
{
    public enum ApplicationPortTransmissionType { Raw, Io, Testing, DataExchange, ModelPort }

    public enum ApplicationProcessKind { VirtualEcu, FunctionalMockupVpu, ModelImplementationVpu, BusBehaviorVpu }

    public enum BusProtocol { Can, Lin, Idealized, Ethernet }

    public enum CanBusOperationMode { Unknown, FixedDataRate, FlexibleDataRate }

    public enum ChecksumAlgorithm { SHA256, SHA384, SHA512 }

    public enum CommunicationPackageType { StandardCommunicationPackage, UserCommunicationPackage }

    public enum CommunicationProtocol { BlockingCommunication, NonBlockingCommunication }

    public enum ConnectionType { Unconnected, HostOnly, Bridged, Nat }

    /// <summary>The kind of a referenced file, taken from its extension (<see cref="Other"/> when none fits).</summary>
    public enum FileType { Other, Asap2, DAQ, DsTraceImport, DsTraceMat, Map, Trace, V, V6, VeosTrace, file_file_reference, mis, mis_file_reference, sdf, sdf_file_reference, xml }

    public enum InstructionSetArchitecture { x64, x86 }

    public enum LinBusOperationMode { Master, Slave }

    public enum OsType { Windows, Linux }

    public enum PeriodicState { Periodic, NonPeriodic, Unknown, Disabled, NoBusSignalPeriodicSetByBusConnector }

    public enum SignalDataType { Bool, Int8, Int16, Int32, UInt8, UInt16, UInt32, Float32, Float64 }
}
