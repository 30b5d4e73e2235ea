namespace Lorsatro.SELDATRA.Detection.Web {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.lorsatro.eu/zalvatro/detection/2012")]
    public enum AccountType {
        
        /// <remarks/>
        Undefined,
        
        /// <remarks/>
        Starter,
        
        /// <remarks/>
        Trial,
        
        /// <remarks/>
        Full,
    }
}
