namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {

        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,

        PGPKeyID,

        PGPKeyPacket,
    }
}
