/*
 * Request body for editing a work agreement: all fields of the create body plus the guid of the
 * agreement being changed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using GisGkhHttp.Model.AgreementWork.Create;

namespace GisGkhHttp.Model.AgreementWork.AWEdit
{
    public class AgreementWorkEdit : AgreementWorkCreate
    {
        [JsonProperty("guid")] public string Guid { get; set; }
    }
}
