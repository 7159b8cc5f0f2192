using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public enum ApplicationPortTransmissionTypeEnum {
        
        /// <remarks/>
        Raw,
        
        /// <remarks/>
        Io,
        
        /// <remarks/>
        Testing,
        
        /// <remarks/>
        DataExchange,
        
        /// <remarks/>
        ModelPort,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public enum ApplicationProcessKindEnum {
        
        /// <remarks/>
        VirtualEcu,
        
        /// <remarks/>
        FunctionalMockupVpu,
        
        /// <remarks/>
        ModelImplementationVpu,
        
        /// <remarks/>
        BusBehaviorVpu,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public enum InstructionSetArchitectureEnum {
        
        /// <remarks/>
        x64,
        
        /// <remarks/>
        x86,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public enum SignalDataTypeEnum {
        
        /// <remarks/>
        Bool,
        
        /// <remarks/>
        Int8,
        
        /// <remarks/>
        Int16,
        
        /// <remarks/>
        Int32,
        
        /// <remarks/>
        UInt8,
        
        /// <remarks/>
        UInt16,
        
        /// <remarks/>
        UInt32,
        
        /// <remarks/>
        Float32,
        
        /// <remarks/>
        Float64,
    }
}
