using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public enum ApplicationPortTransmissionTypeEnum {
        
        /// <remarks/>
        Raw = 1,
        
        /// <remarks/>
        Io = 2,
        
        /// <remarks/>
        Testing = 3,
        
        /// <remarks/>
        DataExchange = 4,
        
        /// <remarks/>
        ModelPort = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public enum ApplicationProcessKindEnum {
        
        /// <remarks/>
        VirtualEcu = 2,
        
        /// <remarks/>
        FunctionalMockupVpu = 3,
        
        /// <remarks/>
        ModelImplementationVpu = 4,
        
        /// <remarks/>
        BusBehaviorVpu = 5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public enum InstructionSetArchitectureEnum {
        
        /// <remarks/>
        x64 = 1,
        
        /// <remarks/>
        x86 = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public enum PeriodicStateEnum {
        
        /// <remarks/>
        Periodic = 1,
        
        /// <remarks/>
        NonPeriodic = 2,
        
        /// <remarks/>
        Unknown = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public enum SignalDataTypeEnum {
        
        /// <remarks/>
        Bool = 1,
        
        /// <remarks/>
        Int8 = 2,
        
        /// <remarks/>
        Int16 = 3,
        
        /// <remarks/>
        Int32 = 4,
        
        /// <remarks/>
        UInt8 = 5,
        
        /// <remarks/>
        UInt16 = 6,
        
        /// <remarks/>
        UInt32 = 7,
        
        /// <remarks/>
        Float32 = 8,
        
        /// <remarks/>
        Float64 = 9,
    }
}
