using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=false)]
    public enum BusProtocolEnum {
        
        /// <remarks/>
        Can,
        
        /// <remarks/>
        Lin,
        
        /// <remarks/>
        Idealized,
        
        /// <remarks/>
        Ethernet,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=false)]
    public enum LinBusOperationModeEnum {
        
        /// <remarks/>
        Master,
        
        /// <remarks/>
        Slave,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=false)]
    public enum CanBusOperationModeEnum {
        
        /// <remarks/>
        FixedDataRate,
        
        /// <remarks/>
        FlexibleDataRate,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=false)]
    public enum ChecksumAlgorithmEnum {
        
        /// <remarks/>
        SHA256,
        
        /// <remarks/>
        SHA384,
        
        /// <remarks/>
        SHA512,
    }
}
