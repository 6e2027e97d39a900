/*
 * Models one personal account, built either from a database row with its linked rows or from an
 * AccountData object returned by the service, and produces two outgoing shapes from it.
 * GetImportDTO builds an AccountImportDTO for import, and GetCreateData builds an Account for
 * creation in a given house. Both query Service, and the import path also reads Client.tempData,
 * to turn bases and premises into agreement and premise GUIDs, numbers and dates. Equals compares
 * the stored values with another record so that a row-built account can be matched against a
 * service-built one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Data;
using GisGkhHttp.Data.Accounts;
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.AgreementInfo;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Rooms;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.OrgSearchResult;
using GisGkhHttp.Model.Rso;
using FenveVik.Helpers;

namespace GisGkhHttp.Model.Accounts
{
    /// <summary>
    /// Equality comes only through IEquatable&lt;DataAccount&gt;.Equals below, which compares a
    /// subset of these properties.
    /// </summary>
    public class DataAccount : DataBase, IEquatable<DataAccount>
    {
        public string AccountNumber { get; set; }
        /// <summary>
        /// From a row this is never null, since a missing column becomes an empty string; from
        /// AccountData it holds the house GUID. GetImportDTO uses it as each premise's Guid and
        /// matches it against management contract house codes.
        /// </summary>
        public string Fias { get; set; }
        public string Address { get; set; }
        public double? TotalSquare { get; set; }
        public double? ResidentialSquare { get; set; }
        public double? HeatedSquare { get; set; }
        public int? LivingCount { get; set; }
        /// <summary>
        /// House-level share percentage. GetImportDTO uses it as the fallback when a premise has no
        /// share, and GetCreateData uses it as the share of a whole-house account.
        /// </summary>
        public double? Share { get; set; }
        /// <summary>
        /// Null rather than empty when there are no premises, so Equals and GetImportDTO can test
        /// for null alone.
        /// </summary>
        public List<DataAccountPremiseShare> PremiseShare { get; set; }
        public DataPerson Payer { get; set; }
        public string HouseGuid { get; set; }
        public string ServicesId { get; set; }
        public string NumberGisHcs { get; set; }
        /// <summary>
        /// Decides which kind of found agreement GetCreateData accepts as the basis for the
        /// account.
        /// </summary>
        public AccountType AccountType { get; set; }
        public List<DataAccountBase> AccountBase { get; set; }

        public DataAccount(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {

        }

        /// <summary>
        /// Reads the ACCOUNTDATA_* columns, then loads related rows keyed by ACCOUNTDATA_ID: bases
        /// from ACCOUNTBASE, the payer through ACCOUNTTOPAYER and then PAYER, and premise shares
        /// from ACCOUNTDATAHOME.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            AccountNumber = GetDBValue<string>("ACCOUNTDATA_NUMBER");
            Fias = GetDBValue<string>("ACCOUNTDATA_FIAS") ?? string.Empty;
            // Fias was already defaulted to an empty string, so Address is never null after this
            // line.
            Address = GetDBValue<string>("ACCOUNTDATA_ADDRESS") ?? Fias;
            TotalSquare = GetDBValue<double?>("ACCOUNTDATA_TOTALSQUARE");
            ResidentialSquare = GetDBValue<double?>("ACCOUNTDATA_LIVESQUARE");
            HeatedSquare = GetDBValue<double?>("ACCOUNTDATA_HEATQUARE");
            LivingCount = GetDBValue<int?>("ACCOUNTDATA_LIVECNT");
            Share = GetDBValue<double?>("ACCOUNTDATA_SHARE");
            HouseGuid = GetDBValue<string>("ACCOUNTDATA_HOUSEGUID");
            ServicesId = GetDBValue<string>("ACCOUNTDATA_SERVICESID");
            NumberGisHcs = GetDBValue<string>("ACCOUNTDATA_NUMBERGISHCS");
            AccountBase = ProfileDataHelper.Set.GetRows("ACCOUNTBASE", "ACCOUNTDATA_ID", GetDBValue<object>("ACCOUNTDATA_ID"))
                 .Select(p => new DataAccountBase(ProfileDataHelper, p)).ToList();
            var accountType = GetDBValue<string>("ACCOUNTDATA_TYPE");
            // An empty type column falls back to the organization's account type. The exception's
            // message says the field is required when the organization holds more than one role.
            if (string.IsNullOrEmpty(accountType))
            {
                if (ProfileDataHelper.OrganizationAccountType.HasValue)
                {
                    AccountType = ProfileDataHelper.OrganizationAccountType.ConvertEnumType<AccountType>();
                }
                else
                {
                    throw new Exception(
                        "Не указан \"Тип лицевого счёта\", Поля является обязательным, если организация одновременно имеет больше одной роли");
                }
            }
            else
            {
                AccountType = accountType.ToEnumValue<AccountType>();
            }
            
            // The payer link is optional, and without it Payer stays null.
            var payerRow = ProfileDataHelper.Set.GetRow("ACCOUNTTOPAYER", "ACCOUNTDATA_ID", GetDBValue<object>("ACCOUNTDATA_ID"));
            if (payerRow!=null)
            {
                // The person row is found through the PAYER_ID stored on the link row, not through
                // the account id.
                var personRow = ProfileDataHelper.Set.GetRow("PAYER", "PAYER_ID", payerRow["PAYER_ID"]);

                Payer = new DataPerson(ProfileDataHelper, personRow);
            }
            PremiseShare = ProfileDataHelper.Set.GetRows("ACCOUNTDATAHOME", "ACCOUNTDATA_ID", GetDBValue<object>("ACCOUNTDATA_ID"))
                .Select(p => new DataAccountPremiseShare(ProfileDataHelper, p)).ToList();
            // An empty result is turned into null, matching the AccountData constructor, which
            // also leaves PremiseShare null when there are no apartment or room premises.
            if (PremiseShare?.Count == 0)
            {
                PremiseShare = null;
            }
        }

        /// <summary>
        /// Sets exactly the fields that Equals compares: number, Fias, the three squares, living
        /// count, Share, PremiseShare and Payer. Address, HouseGuid, ServicesId, AccountType and
        /// AccountBase keep their defaults.
        /// </summary>
        public DataAccount(ProfileDataHelper pdh, AccountData accontData) : base(pdh)
        {
            AccountNumber = accontData.AccountNumber;
            TotalSquare = accontData.TotalSquare;
            ResidentialSquare = accontData.ResidentialSquare;
            LivingCount = accontData.LivingCount;
            HeatedSquare = accontData.HeatedSquare;
            Fias = accontData.House.Address.House.HouseGuid;
            // Only the first premise's ObjectType is checked. APARTMENT or ROOM converts the whole
            // list, while HOUSE keeps just the first premise's percentage in Share. Any other
            // type, or an empty or null list, sets neither.
            if ( accontData.AccountSharePremises?.FirstOrDefault()?.ObjectType == "APARTMENT" ||accontData.AccountSharePremises?.FirstOrDefault()?.ObjectType == "ROOM")
                {
                    PremiseShare = accontData.AccountSharePremises.Select((p) => new DataAccountPremiseShare(pdh, p)).ToList();

                }else
                if ( accontData.AccountSharePremises?.FirstOrDefault()?.ObjectType == "HOUSE")
                {
                    Share = accontData.AccountSharePremises?.FirstOrDefault()?.ShareSize.SizePct;

                }
            // Unlike the row path, Payer is always created here.
            Payer = new DataPerson(pdh, accontData.Payer);
            
        }


        /// <summary>
        /// Copies the identifying fields, resolves each stored base against known agreements, then
        /// maps the payer, the squares and the premise shares into the DTO.
        /// </summary>
        public AccountImportDTO GetImportDTO()
        {
            AccountImportDTO dto = new AccountImportDTO();
            dto.AccountHouseGuid = HouseGuid;
            dto.AccountServicesId = ServicesId;
            dto.AccountNumber = AccountNumber;
            dto.Address = Address;
            dto.TypeAccount = AccountType;
            // Bases are classified by comparing TypeGround with entries of this array: index 1
            // selects the supply branch, and index 2 or 3 selects the management branch.
            string [] types = new string[]
            {
                "Договор социального найма",
                "Договор ресурсоснабжения",
                "Договор управления",
                "Устав",
                "Формирование фонда капитального ремонта"
            }; 
            // Each base yields one AccountBaseImport, even when no agreement matches; in that case
            // only TypeGround and TypeOperGround are set.
            foreach (var accountBase in AccountBase)
            {
                AccountBaseImport b= new AccountBaseImport();
                b.TypeGround = accountBase.TypeGround;
                b.TypeOperGround = accountBase.TypeOperGround;

                if (accountBase.TypeGround == types[1])
                {
                    
                    // A supply agreement is looked up by number and sign date when IsNumunic is
                    // "Да", and by GUID otherwise.
                    var rsoList = Service.GetRsoList();
                    RsoInfo rsoInfo;
                    if (accountBase.IsNumunic == "Да")
                    {
                        // SingleOrDefault gives null when no agreement matches, so an unmatched
                        // supply agreement is skipped by the null check below; more than one
                        // match still throws.
                        rsoInfo = rsoList.Where((p) =>
                            p.Number == accountBase.NumberGround && p.SignDate == accountBase.StartDate.Value).SingleOrDefault();
                    }else 
                    {
                        rsoInfo = rsoList.Where((p) =>
                            p.Guid == accountBase.GuidGround ).SingleOrDefault();
                    }
                    if (rsoInfo!=null)
                    {
                        // Details come from a second call, GetRso, using the GUID of the matched
                        // list entry. AgreementType is "Да" when that agreement has no paper or
                        // electronic document.
                        var rso= Service.GetRso(rsoInfo.Guid);
                        b.AgreementType = rso.HasNoPaperOrElectronicDocument ? "Да":"Нет";
                        b.AgreementNumber = rso.Number;
                        b.GuidGround = rso.Guid;
                        b.AgreementStartDate = rso.SignDate;
                    }
                }
                else if (accountBase.TypeGround == types[2]||accountBase.TypeGround == types[3])
                {
                    // Management bases are resolved against the running agreements cached in
                    // Client.tempData, not through a fresh Service call.
                    var managementContracts = Client.tempData.AgreementInfoRUNNING;
                    AgreementInfo.AgreementInfo mc;
                    // Automatic input picks the contract whose managed objects include a house
                    // with HouseRef.Code equal to Fias. If two running contracts cover the house,
                    // SingleOrDefault throws.
                    if (accountBase.Action == "Автоматический ввод основания")
                    {
                        mc = managementContracts.Where((p) =>
                                p.ManagedObjectList.Where((m)=>m.FiasHouseAddress.HouseRef.Code==Fias).Count()>0)
                            .SingleOrDefault();
                    }else if (accountBase.IsNumunic == "Да")
                    {
                        mc = managementContracts.Where((p) =>
                                p.Number == accountBase.NumberGround && p.SignDate == accountBase.StartDate.Value)
                            .SingleOrDefault();
                    }
                    else
                    {
                        mc = managementContracts.Where((p) =>
                                p.Guid == accountBase.GuidGround)
                            .SingleOrDefault();
                    }

                    // Without a match, the agreement fields of this base are left unset.
                    if (mc != null)
                    {
                        
                        b.AgreementNumber = mc.Number;
                        b.GuidGround = mc.Guid; 
                        b.AgreementStartDate = mc.SignDate;
                        b.AgreementEffectiveDate = mc.EffectiveDate;
                        b.AgreementEndDate = mc.EndDate;
                    }
                }
                dto.AccountBase.Add(b);
            }

            // The flag is upper-cased before matching. For example, "yes" becomes "YES" and gives
            // true, any other non-empty text gives false, and a null or empty value leaves
            // PayerTenant unset.
            if (!string.IsNullOrEmpty(Payer?.IsRentor))
            {
                var value = Payer.IsRentor.ToUpper();
                switch (value)
                {
                    case "ДА":
                    case "YES":
                    case "TRUE":
                    case "Y":
                    case "ИСТИНА":
                        dto.PayerTenant = true;
                        break;
                    default:
                        dto.PayerTenant = false;
                        break;
                }
            }
            dto.PayerLastName = Payer?.LastName;
            dto.PayerMiddleName = Payer?.SecondName;
            dto.PayerFirstName = Payer?.FirstName;
            dto.PayerSnils = Payer?.Snils;
            // ConvertSnils runs only when a SNILS is present.
            if (dto.PayerSnils!=null)
                dto.PayerSnils = AccountImportDTO.ConvertSnils(dto.PayerSnils);
            // Document fields are copied only when the number has at least two characters.
            // DocumentType goes through int.Parse, so non-numeric text throws FormatException.
            if (Payer?.DocumentNumber!=null &&Payer?.DocumentNumber.Length>1)
            {
                if (Payer.DocumentType != null)
                    dto.PayerDocumentType = int.Parse(Payer.DocumentType);
                dto.PayerDocumentIssueDate = Payer?.DocumentDate;
                dto.PayerDocumentNumber = Payer?.DocumentNumber;
                dto.PayerDocumentSeries = Payer?.DocumentSeries;
                
            }
            // For an organization payer, OGRN, NZA and KPP come from SearchOrg; a null result
            // leaves all three null.
            if (Payer?.OrgId!=null)
            {
                var result= Service.SearchOrg(Payer?.OrgId);
                dto.PayerOgrn = result?.Ogrn;
                dto.PayerNza = result?.Nza?.ToString();
                dto.PayerKpp = result?.Kpp;
            }

            // Each square is cast from double to decimal only when present; otherwise the DTO
            // keeps its own default.
            if (TotalSquare != null)
                dto.TotalSquare = (decimal)TotalSquare;
            if (ResidentialSquare != null)
                dto.ResidentialSquare = (decimal)ResidentialSquare;
            if (HeatedSquare != null)
                dto.HeatedSquare = (decimal)HeatedSquare;
            dto.LivingCount = LivingCount;
            if (PremiseShare != null)
            {
                // Every premise share becomes one SharePremiseImport carrying the account's Fias
                // as its Guid and the account's Address.
                foreach (var d in PremiseShare)
                {
                    var sp = new SharePremiseImport();
                    sp.Guid = Fias;
                    sp.FormattedAddress = Address;
                    
                    // An address shorter than three characters is replaced by Fias. If Fias
                    // contains "NE_FIAS", its first eight characters are removed: "NE_FIAS_123"
                    // becomes "123", and a bare "NE_FIAS" of seven characters becomes empty
                    // because of Math.Min.
                    if (string.IsNullOrEmpty(sp.FormattedAddress) || sp.FormattedAddress.Length<3)
                    {
                        sp.FormattedAddress = Fias;
                        if (sp.FormattedAddress.Contains("NE_FIAS"))
                        {
                            sp.FormattedAddress = sp.FormattedAddress.Remove(0, Math.Min(8, sp.FormattedAddress.Length));
                        }
                    }
                    sp.HouseType = 0;
                    if (d.Number!=null)
                    sp.FlatNumber = d.Number;
                    // The premise's own share wins, then the account-level share; a missing share
                    // or one below 0.01 is written to the import record as 100.
                    if (d.Share != null)
                        sp.Share = (decimal)d.Share;
                    else if (Share != null)
                        sp.Share = (decimal)Share;
                    else sp.Share = 100;
                    if (sp.Share == null || sp.Share < 0.01m)
                        sp.Share = 100;
                    sp.Uid = d.UID;
                    sp.RoomNumber = d.RoomNum;
                    dto.SharePremises.Add(sp);
                }
            }
            return dto;
        }

        /// <summary>
        /// Builds the Account to create in dataHouse. All agreement references start as null, and
        /// exactly one is filled from the agreement search at the end; if none qualifies, the
        /// method throws.
        /// </summary>
        public Account GetCreateData(HouseData dataHouse)
        {
            Account account = new Account();
            account.AccountNumber = AccountNumber;
            account.AccountType = AccountType;

            account.AgreementRsoInfo = null;
            account.AgreementTKOInfo = null;
            account.CapitalRepairDocumentInfo = null;
            account.SocialRentAgreementInfo = null;
            account.TotalSquare = TotalSquare;
            account.ResidentialSquare = ResidentialSquare;
            account.HeatedSquare = HeatedSquare;
            // A known living count is sent as is, and an unknown one sets ManualLivingCount to
            // true instead.
            if (LivingCount != null)
            {
                account.LivingCount = LivingCount;
                account.ManualLivingCount = false;
            }
            else
            {
                account.ManualLivingCount = true;
            }
            
            account.Payer = Payer.GetCreateData();
            // House type code "1": each premise share is matched by flat number against the
            // apartments returned for the house. A flat that is not found throws, naming the house
            // GUID and the flat number.
            if (dataHouse.HouseType.Code == "1")
            {
                var shares = new List<Share>();
                var apartments = Service.GetApartmentList(dataHouse.Guid, 100);
                foreach (var element in PremiseShare)
                {
                    var flat = apartments.Items.Where((p) => p.FlatNumber == element.Number).SingleOrDefault();
                    if (flat!=null)
                    {
                        var share = new Share();
                        // A premise without a room number shares the whole apartment. Otherwise
                        // the room is looked up inside that apartment, and if it is not found the
                        // share is still added with only its percentage.
                        if (string.IsNullOrEmpty(element.RoomNum))
                        {
                            share.Apartment = new AdditionalClasses.Apartment()
                            {
                                Guid = flat.Guid
                            };
                        }
                        else
                        {
                            
                            var search = new RoomSearchRequest();
                            search.ApartmentGuid = flat.Guid;
                            var rooms = Service.GetRoomList(search, 100);
                           
                            var room = rooms.Items.Where((p) => p.RoomNumber == element.RoomNum).SingleOrDefault();
                            if (room!=null)
                            {
                                share.Room = new AccountSharePremisRoom()
                                {
                                    Guid = room.Guid
                                };
                            }
                        }
                        share.ShareSize = new ShareSize();
                        share.ShareSize.SizePct = element.Share;
                        shares.Add(share);
                    }
                    else
                    {
                        throw new Exception("В доме "+dataHouse.Address.House.HouseGuid+" не найдено помещение с номером "+element.Number);
                    }
                }

                account.Shares = shares.ToArray();
            }
            else if (dataHouse.HouseType.Code == "2")
            {
                Share share = new Share();
                share.House = new House()
                {
                    Guid = dataHouse.Guid
                };
                share.ShareSize = new ShareSize();
                share.ShareSize.SizePct = Share;
                account.Shares = new Share[] {share};
            }

            
            // The search is built from the first share alone, preferring its room GUID, then its
            // apartment GUID, then its house GUID. Any later shares do not affect which agreement
            // is found.
            var request = new AgreementSearchShare();
            request.AccountType = AccountType;
            var element1 = account.Shares.FirstOrDefault();
            if (element1?.Room?.Guid != null)
            {
                request.AccountSharePremises = new AccountSharePremis[]
                {
                    new AccountSharePremis()
                    {
                        Room = element1.Room
                    }
                };
            } else if (element1?.Apartment?.Guid != null)
            {
                request.AccountSharePremises = new AccountSharePremis[]
                {
                    new AccountSharePremis()
                    {
                        Apartment = element1.Apartment
                    }
                };
            } else if (element1?.House?.Guid != null)
            {
                request.AccountSharePremises = new AccountSharePremis[]
                {
                    new AccountSharePremis()
                    {
                        House = element1.House
                    }
                };
            }

            // Branches are tried in order, and each requires both a non-null result and a matching
            // AccountType; MANAGEMENT and BILLING_CENTER both accept a management agreement. For
            // supply, social rent and waste agreements, the first array element is used.
            var result = Service.GetAgreement(request);
            if (result.AgreementSearchResult.ManagementAgreement != null && (AccountType == AccountType.MANAGEMENT || AccountType == AccountType.BILLING_CENTER ))
            {
                account.AgreementManagementInfo = new BaseInfo
                {
                    Guid = result.AgreementSearchResult.ManagementAgreement.Guid,
                    RootGuid = result.AgreementSearchResult.ManagementAgreement.RootGuid
                };
            }
            else if (result.AgreementSearchResult.CapitalRepairAgreement != null &&
                     AccountType == AccountType.CAPITAL_REPAIR)
            {
                account.CapitalRepairDocumentInfo = new BaseInfo
                {
                    Guid = result.AgreementSearchResult.CapitalRepairAgreement.Guid,
                    RootGuid = result.AgreementSearchResult.CapitalRepairAgreement.RootGuid
                };
            }
            else if (result.AgreementSearchResult.RsoAgreements != null && AccountType == AccountType.SUPPLYING)
            {
                account.AgreementRsoInfo = new BaseInfo
                {
                    Guid = result.AgreementSearchResult.RsoAgreements[0].Guid,
                    RootGuid = result.AgreementSearchResult.RsoAgreements[0].RootGuid
                };
            }
            else if (result.AgreementSearchResult.SocialRentAgreements != null &&
                     AccountType == AccountType.AUTHORITY)
            {
                account.SocialRentAgreementInfo = new BaseInfo
                {
                    Guid = result.AgreementSearchResult.SocialRentAgreements[0].Guid,
                    RootGuid = result.AgreementSearchResult.SocialRentAgreements[0].RootGuid
                };
            }
            else if (result.AgreementSearchResult.TkoAgreements != null &&
                     AccountType == AccountType.SOLID_MUNICIPAL_WASTE)
            {
                account.AgreementTKOInfo = new BaseInfo
                {
                    Guid = result.AgreementSearchResult.TkoAgreements[0].Guid,
                    RootGuid = result.AgreementSearchResult.TkoAgreements[0].RootGuid
                };
            }
            else
            {
                throw new Exception("Не найдено основание для открытия лицевого счета");
            }
                      
            return account;
        }
        /// <summary>
        /// Compares the stored fields and the payer; Address, house guid, services id, type and
        /// bases are ignored, and a null other throws.
        /// </summary>
        public bool Equals(DataAccount other)
        {

            // Nullable values compare equal when both are null and unequal when only one is.
            // Doubles are compared exactly, so 10.0 and 10.000001 differ.
            if (AccountNumber != other.AccountNumber) 
                return false;
            if (Fias != other.Fias) 
                return false;
            if (TotalSquare != other.TotalSquare) 
                return false;
            if (ResidentialSquare != other.ResidentialSquare) 
                return false;
            if (HeatedSquare != other.HeatedSquare) 
                return false;
            if (LivingCount != other.LivingCount) 
                return false;
            if (Share != other.Share) 
                return false;
            // Both lists are sorted by Number and then RoomNum before SequenceEqual, so rows that
            // arrive in a different order still compare equal. Elements are compared with the
            // element type's own Equals.
            if (PremiseShare != null && other.PremiseShare != null)
            {
                var thisPremise = PremiseShare
                    .OrderBy(t => t.Number)
                    .ThenBy(t => t?.RoomNum)
                    .ToList();
                var otherPremise = other.PremiseShare
                    .OrderBy(t => t.Number)
                    .ThenBy(t => t?.RoomNum)
                    .ToList();

                if (!thisPremise.SequenceEqual(otherPremise))
                {
                    return false;
                }
            }
            else if (PremiseShare == null && other.PremiseShare != null ||
                     PremiseShare != null && other.PremiseShare == null)
            {
                return false;
            }

            // A null Payer equals only a null Payer; otherwise the comparison is delegated to
            // DataPerson.Equals.
            if (Payer == null ? other.Payer != null : !Payer.Equals(other.Payer)) 
                return false;
            return true;
        }
        
        

    }
}
