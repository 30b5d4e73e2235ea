namespace Lorsatro.SELDATRA.Detection.Web {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.lorsatro.eu/zalvatro/detection/2012")]
    [System.FlagsAttribute()]
    public enum DCEFileType {
        
        /// <remarks/>
        Aucun = 1,
        
        /// <remarks/>
        Avis = 2,
        
        /// <remarks/>
        DET = 4,
        
        /// <remarks/>
        BPU = 8,
        
        /// <remarks/>
        RC = 16,
        
        /// <remarks/>
        CC = 32,
        
        /// <remarks/>
        AvisRectificatif = 64,
    }
}
