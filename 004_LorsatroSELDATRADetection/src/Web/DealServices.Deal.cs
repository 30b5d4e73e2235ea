namespace Lorsatro.SELDATRA.Detection.Web {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.lorsatro.eu/zalvatro/detection/2012")]
    public enum DealStatus {
        
        /// <remarks/>
        New,
        
        /// <remarks/>
        Selected,
        
        /// <remarks/>
        Integrated,
        
        /// <remarks/>
        Deleted,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.lorsatro.eu/zalvatro/detection/2012")]
    [System.FlagsAttribute()]
    public enum DealUpdatedData {
        
        /// <remarks/>
        NotUpdated = 1,
        
        /// <remarks/>
        NewCorrectionNotice = 2,
        
        /// <remarks/>
        DIEPublished = 4,
        
        /// <remarks/>
        DIEUpdated = 8,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.lorsatro.eu/zalvatro/detection/2012")]
    public enum RestrictionType {
        
        /// <remarks/>
        Restricted,
        
        /// <remarks/>
        Open,
        
        /// <remarks/>
        Unknown,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.lorsatro.eu/zalvatro/detection/2012")]
    public enum TerritoryType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Departement,
        
        /// <remarks/>
        Township,
    }
}
