/*
 * Declares no properties, so deserializing into it drops every key of the matching JSON object.
 */
using Newtonsoft.Json;
// ReSharper disable InconsistentNaming

namespace GisGkhHttp.Model.Managment.Agreement.AgreementCancellationResultJsonTypes
{
    public class Warnings
    {
    }
}
