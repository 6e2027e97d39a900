/*
 * Room list; the all-pages search sets Total to the collected count.
 */
namespace GisGkhHttp.Model.Houses
{
    public class RoomSelectResult
    {
        public Room[] Items { get; set; }
        public int Total { get; set; }
    }
}
