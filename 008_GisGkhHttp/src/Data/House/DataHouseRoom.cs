/*
 * Converts a room between a local database record and the housing-registry service model, and
 * builds the create/update and cancellation requests for that service. A room is loaded either
 * from a database row through FillFromRow or from an exported RoomData through the second
 * constructor, and Equals compares the two forms to see whether the room has changed.
 * GetCreateData merges the local values with an already exported room when one is given. It then
 * uses a Rosreestr search to decide which cadastral, room-number and area fields to fill and lock.
 * CanceRaoObject turns the stored reason text into a cancellation request.
 */
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using GisGkhHttp.Model.Houses.Rooms;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Rosreestr;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBSetExtension;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Apartment;
using Mode = DBSetExtension.DBRowFieldMode;

namespace GisGkhHttp.Data.House
{
    internal class DataHouseRoom : DataBase, IEquatable<DataHouseRoom>
    {
        public string HomeFias { get; set; }
        public string ApartmentNumber { get; set; }
        public string RoomNumber { get; set; }
        public string CadastreNumber { get; set; }
        public double? Square { get; set; }
        public string CancellationReason { get; set; }
        public bool ConfirmedBySupplier { get; set; }
        /// <summary>
        /// Parameter records tagged with the type "ROOM_" plus the room number; both ways of
        /// loading use this tag, so Equals can match entries by Code, Type and Value.
        /// </summary>
        public List<DataHouseParams> AdditionalInfoList { get; set; }

        public override void FillFromRow(DBRow row)
        {
            // The room row holds only an MKD_ID, so the house FIAS is reached in two lookups: the
            // room's MKD row, then the HOME row it points to.
            var mkd = ProfileDataHelper.Client.Set.GetRow("MKD", new object[] { "MKD_ID", row["MKD_ID", Mode.Id] });
            var home = ProfileDataHelper.Client.Set.GetRow("HOME", new object[] { "HOME_ID", mkd["HOME_ID", Mode.Id] });

            HomeFias = Convert.ToString(home["HOME_FIAS", Mode.Id]);
            // These columns are read through the base-class GetDBValue by column name, not from
            // the row parameter directly.
            ApartmentNumber = GetDBValue<string>("ROOM_PREMISESNUM");
            RoomNumber = GetDBValue<string>("ROOM_ROOMNUM");
            CadastreNumber = GetDBValue<string>("ROOM_CADASTRALNUM");
            Square = GetDBValue<double?>("ROOM_TOTALAREA");
            CancellationReason = GetDBValue<string>("ROOM_ANNULREASON");

            // Если не равно null, то возвращаем значение - иначе возвращаем false
            ConfirmedBySupplier = GetDBValue<bool?>("ROOM_CONFIRMEDBYSUPPLIER") ?? false;

            // The parameter lookup uses RoomNumber, so it must come after RoomNumber is assigned.
            // For example, RoomNumber "3" selects MKDSPECIFIED rows of the same MKD with type
            // "ROOM_3".
            AdditionalInfoList = Client.Set
                .GetRows("MKDSPECIFIED",
                    new object[]
                    {
                        "MKD_ID", row["MKD_ID", Mode.Id],
                        "MKDSPECIFIED_TYPE", "ROOM_" + RoomNumber
                    })
                .Select(p => new DataHouseParams(ProfileDataHelper, p))
                .ToList();
        }

        /// <summary>
        /// CancellationReason is not compared. The parameter check runs one way only: each
        /// parameter of this room needs a match in other, but extra parameters in other do not make
        /// the rooms unequal.
        /// </summary>
        public bool Equals(DataHouseRoom other)
        {
            if (ApartmentNumber != other.ApartmentNumber) return false;
            if (RoomNumber != other.RoomNumber) return false;
            if (CadastreNumber != other.CadastreNumber) return false;
            // Nullable comparison: two null areas are equal, a null and a value are not, and
            // values must match exactly as doubles.
            if (Square != other.Square) return false;
            if (HomeFias != other.HomeFias) return false;
            if (ConfirmedBySupplier != other.ConfirmedBySupplier) return false;
            foreach (DataHouseParams thisAIL in AdditionalInfoList)
                if (other.AdditionalInfoList.Where(p => p.Code == thisAIL.Code && p.Type == thisAIL.Type && object.Equals(p.Value, thisAIL.Value)).Count() == 0)
                    return false;
            return true;
        }

        public DataHouseRoom(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {
        }

        /// <summary>
        /// Builds the room from exported service data. data.ConfirmedBySupplier must hold a value
        /// here, because .Value is read directly.
        /// </summary>
        public DataHouseRoom(ProfileDataHelper pdf, RoomData data) : base(pdf)
        {
            ApartmentNumber = data.ApartmentRef.FlatNumber;
            RoomNumber = data.RoomNumber;
            CadastreNumber = data.CadastreNumber;
            Square = data.Square;
            HomeFias = data.HouseRef.Address.House.HouseGuid;
            ConfirmedBySupplier = data.ConfirmedBySupplier.Value;

            // Makes one service call per room to fetch its parameters, tagged the same way as the
            // rows loaded by FillFromRow.
            List<EstateObjectParam> exportedEstateObjectParams = Service.GetEstateObjectParamList(data.Guid, EstateObjectParamsRequestApplicability.ROOM);
            AdditionalInfoList = exportedEstateObjectParams.Select(p => new DataHouseParams(ProfileDataHelper, p, "ROOM_" + data.RoomNumber)).ToList();
        }

        internal RoomNew GetCreateData(ApartmentInfo exportedApartmentInfo, HouseData exportedHouseData, RoomData roomData = null)
        {
            RoomNew result = new RoomNew()
            {
                HouseRef = new Model.Houses.AdditionalClasses.HouseRef() { Guid = exportedHouseData.Guid },
                ApartmentRef = new Model.Houses.AdditionalClasses.ApartmentRef() { Guid = exportedApartmentInfo.Guid },
                Params = new Model.Houses.AdditionalClasses.Param[0],
                ConfirmedBySupplier = ConfirmedBySupplier
            };
            // With exported room data, the request updates that room and keeps its Guid, read-only
            // flags, floor and Rosreestr link. Without it, the room is new: HouseRef is cleared,
            // so only ApartmentRef places it, and the cadastral number is marked absent.
            if (roomData != null)
            {
                result.Guid = roomData.Guid;
                result.RoomNumberReadOnly = roomData.RoomNumberReadOnly;
                result.CadastreNumberIsAbsent = roomData.CadastreNumberIsAbsent;
                result.SquareReadOnly = roomData.SquareReadOnly;
                result.Floor = roomData.Floor;
                result.FloorReadOnly = roomData.FloorReadOnly;
                result.RosreestrRootGuid = roomData.RosreestrRootGuid;
            }
            else
            {
                result.HouseRef = null;
                result.CadastreNumberIsAbsent = true;
            }
            // Room number and area are required; an empty value throws before any parameter or
            // Rosreestr requests are made.
            if (!String.IsNullOrEmpty(RoomNumber))
                result.RoomNumber = RoomNumber;
            else
                throw new Exception("Не заполнено обязательное поле - \"Номер комнаты\"");

            // Square is converted with ToString, so the decimal separator follows the current
            // culture.
            if (Square.HasValue)
                result.Square = Square.ToString();
            else
                throw new Exception("Не заполнено обязательное поле - \"Площадь кв.м*\"");

            // Получаем полный список существующих параметров
            var estateObjectParams = GetOneLevelListFromRecursion(GetRecursionParams(new EstateObjectParamsSearchRequest(EstateObjectParamsRequestApplicability.ROOM, roomData?.Guid), Service))
                .Where(p => p.HousingFundAttributeDescription.HasChildren == false).ToList();

            // Получаем параметры из БД
            result.Params = GetParamsListFromModel(estateObjectParams, AdditionalInfoList);

            // Search criteria for current residential Rosreestr objects in the building, keyed by
            // the local cadastral number.
            RealtySearch listBody = new RealtySearch()
            {
                BuildingCadastralNumber = exportedHouseData.CadastreNumber,
                CadastralNumber = CadastreNumber,
                FindOnlyActualRealty = true,
                OrderType = "OBJECT_NAME",
                RealtyObjectTypeList = new List<string>() { "RESIDENTIAL" }
            };

            // There are four cases. If the local number is empty and the exported one is set, the
            // exported number is checked in Rosreestr. If only the local number is set, Rosreestr
            // data is adopted. If both are set, the exported number is kept even when it differs.
            // If both are empty, nothing here changes.
            if (String.IsNullOrEmpty(CadastreNumber) && roomData?.CadastreNumber != null)
            {
                listBody.CadastralNumber = roomData?.CadastreNumber;
                List<RealtyData> realty = Service.GetRosreestrRealtySearchList(listBody);
                // If Rosreestr no longer finds the exported number, all cadastral links are
                // dropped and the room number is unlocked.
                if (realty?.Count == 0 || realty == null)
                {
                    result.RoomNumberReadOnly = false;
                    result.RosreestrRootGuid = null;
                    result.CadastreNumber = null;
                    result.ParentCadastreNumber = null;
                    result.CadastreNumberIsAbsent = true;
                }
            }
            else if (!String.IsNullOrEmpty(CadastreNumber))
            {
                // The search is limited to records linked with the house registry.
                if (roomData?.CadastreNumber == null)
                {
                    listBody.LinkedWithHouseRegistry = true;
                    List<RealtyData> realty = Service.GetRosreestrRealtySearchList(listBody);
                    // Only a single match is trusted. Zero or several matches leave the fields as
                    // they were set above.
                    if (realty?.Count == 1)
                    {
                        RealtyList room = Service.RosreestrSearchRoomsDetails(new DetailsSearch()
                        {
                            RealtyRootGuidList = realty.Select(p => p.RootGuid).ToList()
                        })
                        .RealtyList.SingleOrDefault();

                        result.RoomNumberReadOnly = true;
                        result.RosreestrRootGuid = room.RootGuid;
                        result.CadastreNumber = room.Register.RegisterNumber.CadastralNumber;
                        result.ParentCadastreNumber = room.Register.RegisterNumber.CadastralNumberParent;
                        result.CadastreNumberIsAbsent = false;
                        // The Rosreestr area replaces the locally entered area and is locked, just
                        // as the room number is locked above.
                        result.Square = room.Area.ToString();
                        result.SquareReadOnly = true;
                    }
                }
                else
                    result.CadastreNumber = roomData?.CadastreNumber;
            }

            return result;
        }

        /// <summary>
        /// The reason text is converted to the CancellationReason enum, and its integer value is
        /// sent as the code. For example, an enum member with value 2 is sent as "2", with the
        /// object type fixed to ROOM.
        /// </summary>
        internal CanceRaoObject CanceRaoObject(string guid)
        {
            CancellationReason cReason = CancellationReason.ToEnumValue<CancellationReason>();
            CanceRaoObject model = new CanceRaoObject()
            {
                CancellationReasonCode = ((int)cReason).ToString(),
                RaoObjectRef = new RaoObjectRef()
                {
                    Guid = guid,
                    Type = "ROOM"
                }
            };
            return model;
        }
    }
}
