/*
 * Reuses the JSON shape of HouseData unchanged under this namespace's own type name.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses
{
    public class HouseInfo : HouseData
    {
    }
}
