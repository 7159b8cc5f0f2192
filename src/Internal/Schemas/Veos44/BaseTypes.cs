using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=false)]
    public enum BusProtocolEnum {
        
        /// <remarks/>
        Can = 1,
        
        /// <remarks/>
        Lin = 2,
        
        /// <remarks/>
        Idealized = 3,
        
        /// <remarks/>
        Ethernet = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=false)]
    public enum LinBusOperationModeEnum {
        
        /// <remarks/>
        Master = 1,
        
        /// <remarks/>
        Slave = 2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=false)]
    public enum CanBusOperationModeEnum {
        
        /// <remarks/>
        FixedDataRate = 1,
        
        /// <remarks/>
        FlexibleDataRate = 2,
        
        /// <remarks/>
        Unknown = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=false)]
    public enum ChecksumAlgorithmEnum {
        
        /// <remarks/>
        SHA256 = 1,
        
        /// <remarks/>
        SHA384 = 2,
        
        /// <remarks/>
        SHA512 = 3,
    }
}
