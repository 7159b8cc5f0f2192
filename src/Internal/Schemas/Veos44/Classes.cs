using System;
using System.Xml.Serialization;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44
{
    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class OutSignalSerializable : SignalSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class PortSerializable : SignalContainerSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class PortGroupSerializable : PortContainerSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class SignalGroupSerializable : SignalContainerSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class BusAccessServiceSerializable : ImmutableObjectSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class MotionServiceSerializable : ImmutableObjectSerializable
    {
    }
}
