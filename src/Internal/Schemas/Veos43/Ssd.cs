using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/SSD")]
    public enum CommunicationPackageTypeEnum {
        
        /// <remarks/>
        StandardCommunicationPackage,
        
        /// <remarks/>
        UserCommunicationPackage,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/SSD")]
    public enum CommunicationProtocolEnum {
        
        /// <remarks/>
        BlockingCommunication,
        
        /// <remarks/>
        NonBlockingCommunication,
    }
}
