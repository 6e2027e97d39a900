/*
 * Collects an apartment's rooms for a drop-down list by requesting pages until a short page
 * arrives, then merges them into one RoomSelectResult.
 */
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Resource.ServiceResources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
    public partial class GisService
    {
        /// <summary>
        /// Поиск помещения для выбора из выпадающего списка
        /// </summary>
        /// <param name="apartmentGuid"></param>
        /// <param name="itemsPerPage"></param>
        /// <returns></returns>
        public RoomSelectResult GetRoomSelectList(string apartmentGuid, int itemsPerPage = Resource.GisResourceDefines.GET_LIMIT)
        {
            List<Room> rooms = new List<Room>();
            int page = 1;
            Room[] newItems;
            do
            {
                // A null page result or a missing items array is treated as an empty page,
                // which ends the loop.
                newItems = GetRoomSelectList(apartmentGuid, page, itemsPerPage)?.Items ?? new Room[0];
                rooms.AddRange(newItems);
                page++;
            } while (newItems.Count() == itemsPerPage);

           // Total is the count of rooms gathered here, not a figure from the service; pages of
           // 100 and 40 give Total 140.
           return new RoomSelectResult() { Items = rooms.ToArray(), Total = rooms.Count };
        }

        internal RoomSelectResult GetRoomSelectList(string apartmentGuid, int page, int itemsInPage = 100)
        {
            // houseGuid is always null and annulled and outdated rooms are always included, so the
            // list can hold rooms that are no longer current.
            var data = new Dictionary<string, object>()
            {
                { "apartmentGuid", apartmentGuid },
                { "houseGuid", null },
                { "includeAnnulledRooms", true },
                { "includeOutdatedRooms", true },
            };

            var url = httpHelper.GetFullUri(HouseService.RoomsForSelectSearchResource, page, itemsInPage);
            var otherUrl = "/device/create/";
            // The reply is parsed without an error handler, so malformed JSON throws.
            var сontent = httpHelper.DoPost(url, otherUrl, data.ToJsonData());

            return JsonConvert.DeserializeObject<RoomSelectResult>(сontent);
        }
    }
}
