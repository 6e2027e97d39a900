namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType5 {
        
        isCRAccount,
        
        isOGVorOMSAccount,
        
        isRCAccount,
        
        isRSOAccount,
        
        isUOAccount,
    }
}
