using System;
using System.Xml.Serialization;
using System.Xml;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public enum CommunicationPackageTypeEnum {
        
        /// <remarks/>
        StandardCommunicationPackage = 1,
        
        /// <remarks/>
        UserCommunicationPackage = 3,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public enum CommunicationProtocolEnum {
        
        /// <remarks/>
        BlockingCommunication = 1,
        
        /// <remarks/>
        NonBlockingCommunication = 2,
    }
}
