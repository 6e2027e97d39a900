/*
 * Years of the last reconstruction and renovation, kept as text; bound to HouseReconstruction.
 */
namespace GisGkhHttp.Model.HouseManagment
{
    public class ReconstructionClass
    {
        public string LastReconstructionYear { get; set; }
        public string LastRenovationYear { get; set; }

    }
}
