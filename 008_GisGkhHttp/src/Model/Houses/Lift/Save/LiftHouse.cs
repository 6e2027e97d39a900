namespace GisGkhHttp.Model.Houses.Lift.Save
{
    /// <summary>The house a saved lift belongs to (its guid is enough).</summary>
    public class House : GisGkhHttp.Model.Houses.AdditionalClasses.House
    {
    }
}
