namespace GisGkhApi.LicenseService {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum AccompanyingDocumentTypeDocumentDocumentStatus {

        A,

        C,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType {
        
        OGRN,

        OGRNIP,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType1 {
        
        SenderID,
        
        orgPPAGUID,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType2 {
        
        OGRN,
        
        OGRNIP,
    }
}
