namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum MeteringDeviceToUpdateAfterDevicesValuesTypeLinkedWithMeteringInstallationPlace {
        
        @in,
        
        @out,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum MeteringDeviceFullInformationTypeLinkedWithMeteringInstallationPlace {
        
        @in,
        
        @out,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum LivingHouseAcceptedParameterType {

        FiasHouseGuid,

        TotalSquare,

        State,

        InnerWallMaterial,
        
        ProjectSeries,
        
        ProjectType,
        
        BuildingYear,
        
        UsedYear,
        
        TotalWear,
        
        FloorCount,
        
        Energy,
        
        OKTMO,
        
        OlsonTZ,
        
        ResidentialSquare,
        
        CulturalHeritage,
        
        ResidentialHouseType,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum NonResidentialPremiseAcceptedParameterType {

        PremisesNum,

        Purpose,

        Position,

        TotalArea,

        IsCommonProperty,

        TerminationDate,
    }
}
