/*
 * Resolves a FIAS house code into a chain of address levels (region, area, city, settlement,
 * street, house) and reshapes that chain into the request models used by agreement, vote,
 * house-search and supplier forms. It also reads FIAS areas, streets, houses and numbers page by
 * page, and lists, reads, saves, approves and annuls HOA members. Every request goes through the
 * shared httpHelper: it builds the URI, sends a GET or POST, and the JSON reply is deserialized
 * with Newtonsoft.Json. GetFiasHouse is the hub. Each address-chain method calls it first, and it
 * either returns a result with a non-null House or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Fias;
using GisGkhHttp.Helpers;
using GisGkhHttp.Resource;
using GisGkhHttp.Model;
using Newtonsoft.Json;
using FenveVik;
using FenveVik.Logging;
using GisGkhHttp.Model.Votes.Add;
using GisGkhHttp.Fias24;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Rso.House;

namespace GisGkhHttp
{
    /// <summary>
    /// Сервис ГИС ЖКХ
    /// </summary>
    public partial class GisService
    {
        #region Методы для получения данных для мастеров добавления и изменения договоров

        //V4

        internal GisSearch.Settlement[] GetSettlementsV4(string aoGuid, int page, int itemsPerPage, string searchString)
        {
            // Builds one page of the settlement query scoped by areaCode. For example, aoGuid "A",
            // page 2 and itemsPerPage 50 give "?actual=true&areaCode=A&itemsPerPage=50&page=2"
            // after the resource path.
            var resource = httpHelper.GetFullUri(FiasResourceByCode.settlementV4);
            resource += string.Format("?actual=true&areaCode={0}&itemsPerPage={1}&page={2}", aoGuid, itemsPerPage, page);

            if (!string.IsNullOrEmpty(searchString))
            {
                // The search string is URI-escaped and appended only when it is non-empty, so null
                // or "" requests the page without a name filter.
                resource += "&searchString=" + Uri.EscapeUriString(searchString);
            }
            string descr = "/eServices";
            var result = this.httpHelper.DoGet(resource, descr).ToString();

            // The raw response body is logged at Information level before it is deserialized, so
            // the payload is already in the log if parsing fails.
            this.OnLog(result, "httptest", LogLevel.Information, true);

            // Returns whatever the JSON array holds; a body of "null" deserializes to null instead
            // of an empty array.
            return JsonConvert.DeserializeObject<GisSearch.Settlement[]>(result);
        }

        // НП РСЭ V4
        public GisSearch.PlanningStructureElement[] GetPlanningStructureElementsV4(string aoGuid)
        {
            // Collects every page of planning-structure elements for the given code into one array
            // by calling the paged overload below.
            List<GisSearch.PlanningStructureElement> result = new List<GisSearch.PlanningStructureElement>();

            // Pages are numbered from 1, and each request asks for GisResourceDefines.GET_LIMIT
            // items.
            int page = 1;
            int itemsPerPage = GisResourceDefines.GET_LIMIT;

            GisSearch.PlanningStructureElement[] data;

            do
            {
                data = GetPlanningStructureElementsV4(aoGuid, page, itemsPerPage);

                if (data != null && data.Count() > 0)
                {
                    result.AddRange(data);
                }

                // The page counter advances even when a page was null or empty. The loop condition
                // below decides whether another request is sent.
                page++;

            } while (data?.Count() == itemsPerPage);

            return result.ToArray();
        }

        /// <summary>
        /// Uses the same settlementV4 resource as GetSettlementsV4 but scopes it with regionCode
        /// instead of areaCode. The response is deserialized as planning-structure elements.
        /// </summary>
        internal GisSearch.PlanningStructureElement[] GetPlanningStructureElementsV4(string aoGuid, int page, int itemsPerPage)
        {
            var resource = httpHelper.GetFullUri(FiasResourceByCode.settlementV4);
            resource += string.Format("?actual=true&regionCode={0}&itemsPerPage={1}&page={2}", aoGuid, itemsPerPage, page);

            string descr = "/eServices";
            var result = this.httpHelper.DoGet(resource, descr).ToString();

            this.OnLog(result, "httptest", LogLevel.Information, true);

            return JsonConvert.DeserializeObject<GisSearch.PlanningStructureElement[]>(result);
        }

        /// <summary>
        /// Makes a single unpaged request for houses by code on the numberV4 resource; the guid is
        /// appended to the query without escaping.
        /// </summary>
        public GisSearch.House[] GetHousesSearchV4(string guid)
        {
            var resource = httpHelper.GetFullUri(FiasResourceByCode.numberV4);
            resource += "?houseCodes=" + guid;

            string descr = "/eServices";
            var result = this.httpHelper.DoGet(resource, descr).ToString();

            this.OnLog(result, "httptest", LogLevel.Information, true);

            return JsonConvert.DeserializeObject<GisSearch.House[]>(result);
        }

        /// <summary>
        /// Finds the house by two routes. First it asks the public house list for the code; if one
        /// house comes back, its address supplies the level codes for a V4 house query, filtered by
        /// ContainsFias. If the list is empty, it falls back to a Fias24 text address and resolves
        /// each level by name. Both routes throw when no house matches, so a returned result always
        /// has House set.
        /// </summary>
        public FiasHouse GetFiasHouse(string fias)
        {
            // A null or empty code is rejected before any request is sent.
            if(String.IsNullOrEmpty(fias))
            {
                throw new Exception("Не указан ФИАС");
            }

            FiasHouse fiasHouseResult = new FiasHouse();
            // Holds the query for the first route; each resolved level below adds its code to it.
            var param = "?actual=true";

            // Looks up exactly one code, so more than one result means the code is ambiguous.
            Model.Houses.HouseInfo[] housesList = this.GetHousePublicList(new List<string> { fias });

            // Two or more houses for one code are rejected rather than picking one.
            if(housesList.Length > 1)
            {
                throw new Exception($"По данному ФИАС \"{fias}\" найдено более одного дома");
            }

            if (housesList.Length > 0 && housesList != null)
            {
                // The list holds exactly one element here, so SingleOrDefault returns it.
                Model.Houses.HouseInfo houseForFias = housesList.SingleOrDefault();
                // Converts the found house's address into this result. The level checks below read
                // its Region, Area, City, Settlement, PlanningStructureElement and Street.
                fiasHouseResult.FiasHouseConvert(houseForFias?.Address);

                if (fiasHouseResult != null)
                {
                    // The query is built from the top level down, region, area, city, settlement,
                    // planning element, street. A level is added only when its code is present, so
                    // a house with no area or city still gets a narrower query. For example,
                    // "?actual=true&regionCode=R&streetCode=S".
                    if (fiasHouseResult.Region?.AoGuid != null)
                    {
                        param = param + "&regionCode=" + fiasHouseResult.Region.AoGuid;
                    }
                }

                if (fiasHouseResult != null)
                {
                    if (fiasHouseResult.Area?.AoGuid != null)
                    {
                        param = param + "&areaCode=" + fiasHouseResult.Area.AoGuid;
                    }
                }

                if (fiasHouseResult != null)
                {
                    if (fiasHouseResult.City?.AoGuid != null)
                    {
                        param = param + "&cityCode=" + fiasHouseResult.City.AoGuid;
                    }
                }

                if (fiasHouseResult != null)
                {
                    if (fiasHouseResult.Settlement?.AoGuid != null)
                    {
                        param = param + "&settlementCode=" + fiasHouseResult.Settlement.AoGuid;
                    }
                }

                if (fiasHouseResult != null)
                {
                    if (fiasHouseResult.PlanningStructureElement?.AoGuid != null)
                    {
                        param = param + "&settlementCode=" + fiasHouseResult.PlanningStructureElement.AoGuid;
                    }
                }

                if (fiasHouseResult != null)
                {
                    if (fiasHouseResult.Street?.AoGuid != null)
                    {
                        param = param + "&streetCode=" + fiasHouseResult.Street.AoGuid;
                    }
                }


                // Queries houses with the accumulated level codes.
                var houses = GetHousesPublicV4(param);

                // Keeps the one house whose codes contain the input code. SingleOrDefault throws
                // if several match; none gives null and the exception below.
                fiasHouseResult.House = houses.Where(p => p.ContainsFias(fias)).SingleOrDefault();

                if (fiasHouseResult.House == null)
                {
                    throw new Exception($"Не найден дом с ФИАС \"{fias}\"");
                }

                // Returns here, so the fallback branch runs only when the public list is empty.
                return fiasHouseResult;
            }

            else
            {
                // Fallback. Fetches the textual address for the code from the Fias24 helper. Its
                // fields are names, not codes, so each level below is found by comparing names.
                var homeFromFias24 = Fias24Helper.GetAdressByFias(this, fias);

                if (homeFromFias24 == null)
                {
                    throw new Exception($"Не найден дом с ФИАС \"{fias}\"");
                }
                
                // An address without a house number means the code does not point at a house, so
                // the lookup stops here.
                if(string.IsNullOrEmpty(homeFromFias24.Housenum))
                {
                    throw new Exception($"Указнный ФИАС не содержит идентификатор Дома");
                }

                // aoGuid carries the code of the deepest level resolved so far, and each later
                // lookup is scoped to it. A level that fails to match leaves it unchanged. For
                // example, region R resolved, area unmatched and city C matched: streets are then
                // queried under C. If Adm is empty, aoGuid stays "".
                var aoGuid = "";
                if (!string.IsNullOrEmpty(homeFromFias24.Adm))
                {
                    var regions = this.GetRegionsV4();
                    // Single throws when no region, or more than one, has this Admcode. The branch
                    // runs only when Adm has text, but the match uses Admcode.
                    fiasHouseResult.Region = regions.Where(p => p.RegionCode == homeFromFias24.Admcode).Single();
                    aoGuid = fiasHouseResult.Region.AoGuid;
                }

                if (!string.IsNullOrEmpty(homeFromFias24.Region))
                {
                    var areas = GetAreasV4(aoGuid);
                    // An area matches when "ShortName OffName", joined by one space, equals the
                    // Fias24 Region text and its region code equals Admcode. With no match, Area
                    // stays null and aoGuid keeps the region code.
                    fiasHouseResult.Area = areas.Where(p => p.ShortName + " " + p.OffName == homeFromFias24.Region && p.RegionCode == homeFromFias24.Admcode).SingleOrDefault();
                    aoGuid = fiasHouseResult.Area == null ? aoGuid : fiasHouseResult.Area.AoGuid;
                }

                if (!string.IsNullOrEmpty(homeFromFias24.City))
                {                    
                    var cities = GetCitiesV4(aoGuid);
                    // A city matches when "ShortName OffName" equals the Fias24 City text; with no
                    // match, the scope stays at the previous level.
                    fiasHouseResult.City = cities.Where(p => p.ShortName + " " + p.OffName == homeFromFias24.City).SingleOrDefault();                    
                    aoGuid = fiasHouseResult.City == null ? aoGuid : fiasHouseResult.City.AoGuid;
                }

                if (!string.IsNullOrEmpty(homeFromFias24.City))
                {
                    // Settlements are also matched against the City text. The first request has no
                    // search string, which is the two-argument overload, under the current scope.
                    var settlements = GetSettlementsV4(aoGuid, null);
                    fiasHouseResult.Settlement = settlements.Where(p => p.ShortName + " " + p.OffName == homeFromFias24.City).SingleOrDefault();

                    // If settlements came back but none matched, each space-separated word of the
                    // City text is tried as a search string, stopping at the first match. City "p
                    // Name" searches "p" and then "Name". An empty first response skips this
                    // retry.
                    if(settlements.Length > 0 && fiasHouseResult.Settlement == null)
                    {
                        string[] citiesSplit = homeFromFias24.City.Split(' ');

                       foreach(var cityNameForletter in citiesSplit)
                        {
                            settlements = GetSettlementsV4(aoGuid, cityNameForletter);
                            fiasHouseResult.Settlement = settlements.Where(p => p.ShortName + " " + p.OffName == homeFromFias24.City).SingleOrDefault();
                            if (fiasHouseResult.Settlement != null)
                            {
                                break;
                            }
                        }
                    }

                    aoGuid = fiasHouseResult.Settlement == null ? aoGuid : fiasHouseResult.Settlement.AoGuid;
                }
               
                if (!string.IsNullOrEmpty(homeFromFias24.Street))
                {
                    var streets = GetStreetsV4(aoGuid);
                    // Streets are matched on FormalName, not OffName as the other levels are.
                    fiasHouseResult.Street = streets.Where(p => p.ShortName + " " + p.FormalName == homeFromFias24.Street).SingleOrDefault();
                    aoGuid = fiasHouseResult.Street == null ? aoGuid : fiasHouseResult.Street.AoGuid;
                }
                

                // Houses are listed under the deepest resolved level, which is the region alone if
                // nothing below it matched.
                var houses = GetHousesV4(aoGuid, null);

                // Same filter as the first route: exactly one house must contain the code,
                // otherwise null and the exception below, or a throw from SingleOrDefault if
                // several match.
                fiasHouseResult.House = houses.Where(p => p.ContainsFias(fias)).SingleOrDefault();

                if (fiasHouseResult.House == null)
                {
                    throw new Exception($"Не найден дом с ФИАС \"{fias}\"");
                }
            }

            return fiasHouseResult;
        }

        /// <summary>
        /// Maps the resolved chain to Model.Address. Only Region and House carry a Guid, and every
        /// level takes AoGuid as its Code. StrStatus is converted to text and stays null when
        /// absent.
        /// </summary>
        public Model.Address GetAddressHouse(string fias)
        {
            var address = this.GetFiasHouse(fias);
            return new Model.Address
            {
                Region = new AddressBase
                {
                    Code = address.Region?.AoGuid,
                    Guid = address.Region?.Guid
                },
                Area = new AddressBase
                {
                    Code = address.Area?.AoGuid
                },
                City = new AddressBase
                {
                    Code = address.City?.AoGuid
                },
                Street = new AddressBase
                {
                    Code = address.Street?.AoGuid
                },
                House = new House2
                {
                    AoGuid = address.House?.AoGuid,
                    Code = address.House?.Code,
                    Guid = address.House?.Guid
                },
                Settlement = new AddressBase
                {
                    Code = address.Settlement?.AoGuid
                },
                HouseNumber = address.House?.HouseNumber,
                StrStatus = address.House?.StrStatus?.ToString()
            };
        }

        /// <summary>
        /// Цепочка адреса для заключения дгаовора аренды
        /// </summary>
        /// <param name="fias"></param>
        /// <returns>Модель ГИС</returns>
        public Model.AgreementRent.AgreementRentAddress GetAddressChainAgreementRent(string fias)
        {
            // A house whose street was not resolved gets a null street code. The area reference
            // is filled from Code, while the other levels use
            // AoGuid.
            var address = this.GetFiasHouse(fias);
            // HouseRef takes the input code itself rather than a code from the found house, and
            // OKTMO comes from the house.
            return new Model.AgreementRent.AgreementRentAddress
            {
                RegionRef = new Ref
                {
                    Code = address.Region?.AoGuid,
                    Guid = address.Region?.Guid
                },
                CityRef = new Ref
                {
                    Code = address.City?.AoGuid
                },
                AreaRef = new Ref
                {
                    Code = address.Area?.Code
                },
                HouseRef = new Ref
                {
                    Code = fias
                },
                StreetRef = new Ref
                {
                    Code = address.Street?.AoGuid
                },
                Oktmo = new Ref
                {
                    Code = address.House?.Oktmo?.Code,
                    Guid = address.House?.Oktmo?.Guid
                }
            };
        }

        /// <summary>
        /// Получить результат поиска дома по коду фиас
        /// </summary>
        /// <param name="fias"></param>
        /// <returns></returns>
        public Model.Houses.HouseCustomSearchRequest GetAddressChainHouseCustom(string fias)
        {
            // City and region are dereferenced without null checks, so this request can only be
            // built for houses that resolve both levels; a house without a street gets null street
            // fields.
            var address = this.GetFiasHouse(fias);

            // Fills a house search for the single input code with a status fixed to "APPROVED" and
            // a count limited to 1000. Management, house-type, organization and OKTMO filters are
            // left null.
            var searchModel = new Model.Houses.HouseCustomSearchRequest();

            searchModel.CalcCount = true;
            searchModel.CalcCountLimit = 1000;
            searchModel.CityCode = address.City.AoGuid;
            searchModel.CityGuid = address.City.Guid;
            searchModel.FiasHouseCodeList = new[] { fias };
            searchModel.HouseManagementTypeRefList = null;
            searchModel.HouseTypeRefList = null;
            searchModel.ManagementOrganizationGuid = null;
            searchModel.Oktmo = null;
            searchModel.RegionCode = address.Region.AoGuid;
            searchModel.RegionGuid = address.Region.Guid;
            searchModel.Status = "APPROVED";
            searchModel.StreetCode = address.Street?.AoGuid;
            searchModel.StreetGuid = address.Street?.Guid;

            return searchModel;
        }

        /// <summary>
        /// Maps every level to Code from AoGuid plus Guid. The house reference pairs the input code
        /// with the found house's Guid, which is safe to read without a null check because
        /// GetFiasHouse never returns a null House. OKTMO and the status fields come from the
        /// house.
        /// </summary>
        public Model.Managment.Agreement.AdditionalClasses.Address.FiasHouseAddress GetAddressChain(string fias)
        {
            var address = this.GetFiasHouse(fias);
            return new Model.Managment.Agreement.AdditionalClasses.Address.FiasHouseAddress()
            {
                RegionRef = new Model.Managment.Agreement.AdditionalClasses.Address.RegionRef
                {
                    Code = address.Region?.AoGuid,
                    Guid = address.Region?.Guid
                },
                AreaRef = new Model.Managment.Agreement.AdditionalClasses.Address.AreaRef
                {
                    Code = address.Area?.AoGuid,
                    Guid = address.Area?.Guid
                },
                SettlementRef = new Model.Managment.Agreement.AdditionalClasses.Address.SettlementRef
                {
                    Code = address.Settlement?.AoGuid,
                    Guid = address.Settlement?.Guid
                },
                CityRef = new Model.Managment.Agreement.AdditionalClasses.Address.CityRef
                {
                    Code = address.City?.AoGuid,
                    Guid = address.City?.Guid
                },
                StreetRef = new Model.Managment.Agreement.AdditionalClasses.Address.StreetRef
                {
                    Code = address.Street?.AoGuid,
                    Guid = address.Street?.Guid
                },
                HouseNumber = address.House?.HouseNumber,
                HouseRef = new Model.Managment.Agreement.AdditionalClasses.Address.HouseRef
                {
                    Code = fias,
                    Guid = address.House.Guid
                },
                EstStatus = address.House?.EstStatus,
                Oktmo = new Model.Managment.Agreement.AdditionalClasses.Address.Oktmo
                {
                    Code = address.House?.Oktmo?.Code,
                    Guid = address.House?.Oktmo?.Guid
                },
                StrStatus = address.House?.StrStatus,
            };
        }

        /// <summary>
        /// Builds the vote address from region, city, street and house only, so area and settlement
        /// are not carried. The house's Code is the input code.
        /// </summary>
        public Model.Votes.Add.VoteAddAddress GetVoteAddAddressChain(string fias)
        {
            var address = this.GetFiasHouse(fias);
            return new Model.Votes.Add.VoteAddAddress
            {
                Region = new VoteAddArea
                {
                    Code = address.Region?.AoGuid,
                    Guid = address.Region?.Guid
                },
                City = new VoteAddArea
                {
                    Code = address.City?.AoGuid,
                    Guid = address.City?.Guid
                },
                Street = new VoteAddArea
                {
                    Code = address.Street?.AoGuid,
                    Guid = address.Street?.Guid
                },
                House = new VoteAddArea
                {
                    Code = fias,
                    Guid = address.House.Guid
                },
                FormattedAddress = address.House.PostalCode + ", " + address.House.FormattedAddress,
                BuildingNumber = address.House.BuildingNumber,
                HouseNumber = address.House.HouseNumber,
                StructNumber = address.House.StructNumber
            };
        }

        /// <summary>
        /// Same shape as GetAddressChain, but HouseRef's Code is the house's ActualHouseGuid
        /// instead of the input code. OKTMO is read without null checks, so a house with no Oktmo
        /// throws NullReferenceException.
        /// </summary>
        public Model.Managment.Agreement.AdditionalClasses.Address.FiasHouseAddress GetAddressManagedObjects(string fias)
        {
            var address = this.GetFiasHouse(fias);

            return new Model.Managment.Agreement.AdditionalClasses.Address.FiasHouseAddress()
            {
                RegionRef = new Model.Managment.Agreement.AdditionalClasses.Address.RegionRef
                {
                    Code = address.Region?.AoGuid,
                    Guid = address.Region?.Guid
                },
                AreaRef = new Model.Managment.Agreement.AdditionalClasses.Address.AreaRef
                {
                    Code = address.Area?.AoGuid,
                    Guid = address.Area?.Guid
                },
                CityRef = new Model.Managment.Agreement.AdditionalClasses.Address.CityRef
                {
                    Code = address.City?.AoGuid,
                    Guid = address.City?.Guid
                },
                StreetRef = new Model.Managment.Agreement.AdditionalClasses.Address.StreetRef
                {
                    Code = address.Street?.AoGuid,
                    Guid = address.Street?.Guid
                },
                HouseRef = new Model.Managment.Agreement.AdditionalClasses.Address.HouseRef
                {
                    Code = address.House?.ActualHouseGuid,
                    Guid = address.House?.Guid
                },
                SettlementRef = new Model.Managment.Agreement.AdditionalClasses.Address.SettlementRef
                {
                    Code = address.Settlement?.AoGuid,
                    Guid = address.Settlement?.Guid
                },
                Oktmo = new Model.Managment.Agreement.AdditionalClasses.Address.Oktmo
                {
                    Code = address.House.Oktmo.Code,
                    Guid = address.House.Oktmo.Guid
                }
            };
        }

        /// <summary>
        /// Combines two lookups for the same code. GetFiasHouse supplies the level Guids, and
        /// GetFiasHouseAddress, scoped by agreementGuid, supplies the number, status, postal and
        /// text fields. City and Region are read without null checks; Street may be absent.
        /// </summary>
        public Model.Rso.House.FiasHouseAddress GetRsoFiasHouseAddress(string fias, string agreementGuid)
        {
            var address = this.GetFiasHouse(fias);
            var address2 = this.GetFiasHouseAddress(fias, agreementGuid);

            return new Model.Rso.House.FiasHouseAddress()
            {
                CityRef = new Ref
                {
                    Guid = address.City.Guid,
                },
                HouseRef = new Ref
                {
                    Guid = address.House.Guid,
                },
                RegionRef = new Ref
                {
                    Guid = address.Region.Guid,
                },
                StreetRef = new Ref
                {
                    Guid = address.Street?.Guid,
                },
                BuildingNumber = address2.BuildingNumber,
                EstStatus = address2.EstStatus,
                PostalCode = address2.PostalCode,
                Aggregated = address2.Aggregated,
                HouseTextAddress = address2.HouseTextAddress,
                FormattedAddress = address2.FormattedAddress,
                HouseNumber = address2.HouseNumber,
                StrStatus = address2.StrStatus,
                StructNumber = address2.StructNumber
            };
        }

        /// <summary>
        /// Reads all areas of a region page by page, until a page is null or empty.
        /// </summary>
        public List<Model.Fias.FiasArea> GetFiasAreas(string regionAoGuid)
        {
            List<Model.Fias.FiasArea> result = new List<Model.Fias.FiasArea>();

            var page = 1;

            Model.Fias.FiasArea[] data = null;

            do
            {
                // page++ passes the current number and then advances it, so requests go to pages
                // 1, 2, 3 and so on.
                var resourceUrl = this.httpHelper.GetFullUri(FiasResource.Areas, page++, regionAoGuid);

                const string descriptionUrl = "/house/list";

                // The response text is deserialized directly as an array of areas.
                data = JsonConvert.DeserializeObject<Model.Fias.FiasArea[]>(this.httpHelper.DoGet(resourceUrl, descriptionUrl));

                if (data != null && data.Length > 0)
                {
                    result.AddRange(data);
                }


            } while (data != null && data.Length > 0);

            return result;
        }

        /// <summary>
        /// Same paging as GetFiasAreas, scoped by city and region codes, and it returns houses.
        /// </summary>
        public List<Model.Fias.FiasHouse> GetFiasHouses(string cityAoGuid, string regionAoGuid)
        {
            List<Model.Fias.FiasHouse> result = new List<Model.Fias.FiasHouse>();

            var page = 1;

            Model.Fias.FiasHouse[] data = null;

            do
            {
                var resourceUrl = this.httpHelper.GetFullUri(FiasResource.Houses, page++, cityAoGuid, regionAoGuid);

                const string descriptionUrl = "/house/list";

                data = JsonConvert.DeserializeObject<Model.Fias.FiasHouse[]>(this.httpHelper.DoGet(resourceUrl, descriptionUrl));

                if (data != null && data.Length > 0)
                {
                    result.AddRange(data);
                }


            } while (data != null && data.Length > 0);

            return result;
        }

        /// <summary>
        /// Same paging as GetFiasAreas, scoped by street, city and region codes, and it returns
        /// house numbers.
        /// </summary>
        public List<Model.Fias.FiasNumber> GetFiasNumbers(string streetAoGuid, string cityAoGuid, string regionAoGuid)
        {
            List<Model.Fias.FiasNumber> result = new List<Model.Fias.FiasNumber>();

            var page = 1;

            Model.Fias.FiasNumber[] data = null;

            do
            {
                var resourceUrl = this.httpHelper.GetFullUri(FiasResource.Numbers, page++, streetAoGuid, cityAoGuid, regionAoGuid);

                const string descriptionUrl = "/house/list";

                data = JsonConvert.DeserializeObject<Model.Fias.FiasNumber[]>(this.httpHelper.DoGet(resourceUrl, descriptionUrl));

                if (data != null && data.Length > 0)
                {
                    result.AddRange(data);
                }


            } while (data != null && data.Length > 0);

            return result;
        }

        /// <summary>
        /// Same paging as GetFiasAreas, scoped by city and region codes, and it returns streets.
        /// </summary>
        public List<Model.Fias.FiasStreet> GetFiasStreet(string cityAoGuid, string regionAoGuid)
        {
            List<Model.Fias.FiasStreet> result = new List<Model.Fias.FiasStreet>();

            var page = 1;

            Model.Fias.FiasStreet[] data = null;

            do
            {
                var resourceUrl = this.httpHelper.GetFullUri(FiasResource.Streets, page++, cityAoGuid, regionAoGuid);

                const string descriptionUrl = "/house/list";

                data = JsonConvert.DeserializeObject<Model.Fias.FiasStreet[]>(this.httpHelper.DoGet(resourceUrl, descriptionUrl));

                if (data != null && data.Length > 0)
                {
                    result.AddRange(data);
                }


            } while (data != null && data.Length > 0);

            return result;
        }

        #endregion

        #region О членство 

        /// <summary>
        /// Get HOA Members List
        /// </summary>
        /// <param name="userOrgRootGuid"></param>
        /// <returns></returns>
        public Model.HoaMembers.HoaMembersSearchResult GetHoaMembersList(string userOrgRootGuid)
        {
            // Collects every HOA member of the organization, ten per request, into one result.
            var page = 1;
            const int itemsPerPage = 10;

            var result = new List<Model.HoaMembers.HoaMemberData>();

            List<Model.HoaMembers.HoaMemberData> data;

            do
            {
                data = this.GetHoaMembersList(page, itemsPerPage, userOrgRootGuid).Items;
                result.AddRange(data);
                page++;

            } while (data.Count() == itemsPerPage);

            return new Model.HoaMembers.HoaMembersSearchResult() { Items = result };
        }

        /// <summary>
        /// Get HOA Members List
        /// </summary>
        /// <param name="page"></param>
        /// <param name="itemsPerPage"></param>
        /// <param name="userOrgRootGuid"></param>
        /// <returns></returns>
        internal Model.HoaMembers.HoaMembersSearchResult GetHoaMembersList(int page, int itemsPerPage, string userOrgRootGuid)
        {
            // Page and size go into the URI. The POST body filters only by hoaRootGuid; the other
            // criteria are null and the status list is empty.
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.SearchResource, page, itemsPerPage);
            const string descr = "/hoa-members";

            var dic = new Dictionary<string, object>()
            {
                { "adoptionFromDate", null},
                { "adoptionToDate", null},
                { "hoaRootGuid", userOrgRootGuid},
                { "organizationInfoSearchCriteria", null},
                { "personInfoSearchCriteria", null},
                { "statuses", new object[] {} }
            };


            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMembersSearchResult>(
                httpHelper.DoPost(resource, descr, dic.ToJsonData()));
        }

        /// <summary>
        /// Get HOA Member
        /// </summary>
        public Model.HoaMembers.HoaMemberData GetHoaMember(string hoaMemberGuid)
        {
            // Fetches one member by guid and returns only the nested HoaMemberDetail from the
            // reply.
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.MemberResource, hoaMemberGuid);
            var descr = "/hoa-members/" + hoaMemberGuid;

            return JsonConvert.DeserializeObject<Model.HoaMembers.MemberDataResult>(
                httpHelper.DoGet(resource, descr)).MemberDetails.HoaMemberDetail;
        }


        /// <summary>
        /// Save new HOA Member
        /// </summary>
        /// <param name="hoaMembers"></param>
        /// <returns></returns>
        public string HoaMembersSave(Model.HoaMembers.HoaMemberSave hoaMembers)
        {
            // Posts the whole member model to the save resource and returns the MemberGuid from
            // the reply.
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.SaveResource);
            const string descr = "/hoa-members/";

            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMemberSaveResult>(
                httpHelper.DoPost(resource, descr, hoaMembers.ToJsonData())).MemberGuid;
        }

        /// <summary>
        /// Update HOA Member
        /// </summary>
        /// <param name="hoaMembers"></param>
        /// <returns></returns>
        public string HoaMembersUpdate(Model.HoaMembers.HoaMemberSave hoaMembers)
        {
            // Same request shape as HoaMembersSave, sent to the update resource.
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.UpdateResource);
            const string descr = "/hoa-members/";

            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMemberSaveResult>(
                httpHelper.DoPost(resource, descr, hoaMembers.ToJsonData())).MemberGuid;
        }

        /// <summary>
        /// Update and approve HOA Member
        /// </summary>
        /// <param name="hoaMembers"></param>
        /// <returns></returns>
        public string HoaMembersUpdateAndApprove(Model.HoaMembers.HoaMemberSave hoaMembers)
        {
            // Same request shape as HoaMembersSave, sent to the update-and-approve resource.
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.UpdateAndApproveResource);
            const string descr = "/hoa-members/";

            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMemberSaveResult>(
                httpHelper.DoPost(resource, descr, (hoaMembers.ToJsonData()))).MemberGuid;
        }

        /// <summary>
        /// Save and approve HOA Member
        /// </summary>
        /// <param name="hoaMembers"></param>
        /// <returns></returns>
        public string HoaMembersSaveAndApprove(Model.HoaMembers.HoaMemberSave hoaMembers)
        {
            // Same request shape as HoaMembersSave, sent to the save-and-approve resource.
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.SaveAndApproveResource);
            const string descr = "/hoa-members/";

            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMemberSaveResult>(
                httpHelper.DoPost(resource, descr, hoaMembers.ToJsonData())).MemberGuid;
        }

        /// <summary>
        /// Approve HOA Member
        /// </summary>
        /// <param name="hoaMemberGuid"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public string HoaMembersApprove(string hoaMemberGuid, int? version)
        {
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.ApproveResource);
            const string descr = "/hoa-members";

            // The body carries the member guid and the version passed in by the caller; the
            // reply's MemberGuid is returned.
            var dic = new Dictionary<string, object>()
            {
                { "hoaMemberGuid", hoaMemberGuid},
                { "version", version}
            };

            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMemberSaveResult>(
                httpHelper.DoPost(resource, descr, dic.ToJsonData())).MemberGuid;
        }

        /// <summary>
        /// Annulate HOA Member
        /// </summary>
        /// <param name="annulReason"></param>
        /// <param name="hoaMemberGuid"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public string HoaMembersAnnulate(string annulReason, string hoaMemberGuid, int? version)
        {
            var resource = httpHelper.GetFullUri(Resource.ServiceResources.HoaMembersService.AnnulateResource);
            const string descr = "/hoa-members";

            // The annul body adds the reason to the guid and version; the reply's MemberGuid is
            // returned.
            var dic = new Dictionary<string, object>()
            {
                { "annulReason", annulReason},
                { "hoaMemberGuid", hoaMemberGuid},
                { "version", version}
            };

            return JsonConvert.DeserializeObject<Model.HoaMembers.HoaMemberSaveResult>(
                httpHelper.DoPost(resource, descr, dic.ToJsonData())).MemberGuid;
        }

        #endregion
    }
}
