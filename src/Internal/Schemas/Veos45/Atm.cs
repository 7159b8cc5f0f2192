using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/ATM")]
    public enum ConnectionTypeEnum {
        
        /// <remarks/>
        Unconnected = 1,
        
        /// <remarks/>
        HostOnly = 2,
        
        /// <remarks/>
        Bridged = 3,
        
        /// <remarks/>
        Nat = 4,
    }
}
