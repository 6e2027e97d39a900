namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType10 {
        
        [System.Xml.Serialization.XmlEnumAttribute("http://dom.gosuslugi.ru/schema/integration/base/:OKEI")]
        OKEI,
        
        Correspond,
        
        EndRange,
        
        Number,
        
        StartRange,
    }
}
