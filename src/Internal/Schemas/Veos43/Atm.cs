using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/ATM")]
    public enum ConnectionTypeEnum {
        
        /// <remarks/>
        Unconnected,
        
        /// <remarks/>
        HostOnly,
        
        /// <remarks/>
        Bridged,
        
        /// <remarks/>
        Nat,
    }
}
