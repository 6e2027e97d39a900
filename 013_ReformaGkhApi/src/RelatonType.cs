namespace ReformaGkhApi
{
    /// <summary>
    /// Members have no explicit values, so each is numbered by position from zero; inserting or
    /// reordering members shifts every later number.
    /// </summary>
    public enum RelatonType
    {
        HouseTypeEnum, 
        HouseWallMaterialEnum,
        HouseFloorTypeEnum,
        HouseEnergyEfficiencyClassEnum,
        BasementStageEnum,
        HeatingSystemNameEnum,
        ProvisioningEnum,
        HotWaterSystemNameEnum,
        ColdWaterSystemNameEnum,
        SewerageSystemNameEnum,
        ElectricitySystemNameEnum,
        GasSystemNameEnum,
        ContractTypeEnum,
        /// <summary>
        /// These kinds share the 988 suffix of the profile operations in ApiSoapPort; their
        /// unsuffixed counterparts remain listed above.
        /// </summary>
        HouseType988Enum,
        HouseEnergyEfficiencyClass988Enum,
        HouseFoundationTypeEnum,
        HouseFloorType988Enum,
        HouseWallMaterial988Enum,
        HouseChuteTypeEnum,
        HouseElectricalTypeEnum,
        HouseHeatingTypeEnum,
        HouseHotWaterTypeEnum,
        HouseColdWaterTypeEnum,
        HouseSewerageTypeEnum,
        HouseGasTypeEnum,
        HouseVentilationTypeEnum,
        HouseFirefightingTypeEnum,
        HouseDrainageTypeEnum,
        HouseFacadeTypeEnum,
        HouseRoofTypeEnum,
        HouseRoofingTypeEnum,
        HouseCommunalServiceTypeEnum,
        MeteringDeviceAvailabilityEnum,
        HouseMeterTypeEnum,
        UnitOfMeasureEnum,
        HouseLiftTypeEnum,
        HouseServiceNameEnum,
        ServiceStopReasonTypeEnum,
        HouseReportServicesVolumesPeriodicityEnum,
        CommunalServiceFillingFactEnum,
        CommunalServiceMethodEnum,
        AlarmReasonEnum,
        AlarmFailureReasonEnum,
        PersonType,
        FormingOverhaulFundEnum
    }
}
