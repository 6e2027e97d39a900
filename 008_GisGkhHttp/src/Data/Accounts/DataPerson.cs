/*
 * A payer or vote initiator that can be built from a database row, a service Payer or a
 * VoteInitiator, and turned back into service objects. The same fields hold one of three shapes: a
 * registrable individual (first name, patronymic, and SNILS or a full identity document), an
 * organization identified by OrgId, or a bare name. GetCreateData picks the shape with
 * IsValidForPersonCreate first and IsValidForOrgSelect second, and may call the service to search,
 * register or edit a person or to look up an organization. Equals compares only the fields of the
 * shape both sides share. Document type codes are checked against
 * Client.tempData.NsiDocumentTypes.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Person;
using GisGkhHttp.Model.Voting.AdditionalClasses;
using GisGkhHttp.Model.Voting.Enums;
using GisGkhHttp.Model.Votes;
using System;
using System.Linq;

namespace GisGkhHttp.Data.Accounts
{
    public class DataPerson : DataBase, IEquatable<DataPerson>
    {
        public string Guid { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        /// <summary>
        /// Kept as a string and converted to and from the service's Male value through IsMale.
        /// </summary>
        public string Sex { get; set; }

        public string Snils { get; set; }

        public string BirthPlace { get; set; }

        public DateTime? BirthDate { get; set; }

        public string DocumentType { get; set; }

        public DateTime? DocumentDate { get; set; }

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        /// <summary>
        /// Holds an OGRN, or an OGRNIP when no OGRN was given.
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// Kept as a string and converted to and from the service's Tenant value through IsTrue.
        /// </summary>
        public string IsRentor { get; set; }



        public DataPerson(ProfileDataHelper pdf, DBSetExtension.DBRow row)
            : base(pdf, row)
        {
        }

        /// <summary>
        /// Only the first non-null reference, checked in the order person, organization,
        /// legal-entity registry and entrepreneur registry, fills the fields. When there is no
        /// reference, the plain name fields of the payer are copied. The tenant flag is copied in
        /// every case.
        /// </summary>
        public DataPerson(ProfileDataHelper pdh, Payer payerData)
            : base(pdh)
        {
            if (payerData.PersonRef != null)
            {
                // The payer holds only a GUID, so the full person record is fetched from the
                // service.
                RegistryPerson person = Service.GetAccountPerson(payerData.PersonRef.Guid);
                Guid = person.Guid;
                FirstName = person.FirstName;
                SecondName = person.MiddleName;
                LastName = person.LastName;
                Sex = IsMale(person.Male);
                Snils = person.Snils;
                BirthDate = person.BirthDate;
                BirthPlace = person.BirthPlace;
                DocumentType = person.IdentificationDocumentType?.Code;
                DocumentDate = person.IdentificationDocumentIssueDate;
                DocumentNumber = person.IdentificationDocumentNumber;
                DocumentSeries = person.IdentificationDocumentSeries;
            }
            else if (payerData.OrganizationRef != null)
            {
                // OGRN wins over OGRNIP; if both are empty, OrgId stays null.
                if (!string.IsNullOrEmpty(payerData.OrganizationRef.Ogrn))
                {
                    OrgId = payerData.OrganizationRef.Ogrn;
                }
                else if (!string.IsNullOrEmpty(payerData.OrganizationRef.Ogrnip))
                {
                    OrgId = payerData.OrganizationRef.Ogrnip;
                }
            }
            else if (payerData.LegalEntityRegistryRef != null)
            {
                if (!string.IsNullOrEmpty(payerData.LegalEntityRegistryRef.Ogrn))
                {
                    OrgId = payerData.LegalEntityRegistryRef.Ogrn;
                }
                else if (!string.IsNullOrEmpty(payerData.LegalEntityRegistryRef.Ogrnip))
                {
                    OrgId = payerData.LegalEntityRegistryRef.Ogrnip;
                }
            }
            else if (payerData.IndividualEntrepreneurRegistryRef != null)
            {
                if (!string.IsNullOrEmpty(payerData.IndividualEntrepreneurRegistryRef.Ogrn))
                {
                    OrgId = payerData.IndividualEntrepreneurRegistryRef.Ogrn;
                }
                else if (!string.IsNullOrEmpty(payerData.IndividualEntrepreneurRegistryRef.Ogrnip))
                {
                    OrgId = payerData.IndividualEntrepreneurRegistryRef.Ogrnip;
                }
            }
            else
            {
                FirstName = payerData.FirstName;
                LastName = payerData.LastName;
                SecondName = payerData.Patronymic;
            }
            IsRentor = IsTrue(payerData.Tenant);
        }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Columns are read by name through GetDBValue; Sex and IsRentor keep the stored
            // strings as they are.
            Guid = GetDBValue<string>("PAYER_PAYERGUID");
            IsRentor = GetDBValue<string>("PAYER_ISRENTOR");
            LastName = GetDBValue<string>("PAYER_LASTNAME");
            FirstName = GetDBValue<string>("PAYER_FIRSTNAME");
            SecondName = GetDBValue<string>("PAYER_SECONDNAME");
            Sex = GetDBValue<string>("PAYER_SEX");
            Snils = GetDBValue<string>("PAYER_SNILS");
            BirthPlace = GetDBValue<string>("PAYER_PLACEBORN");
            BirthDate = GetDBValue<DateTime?>("PAYER_DATEBORN");
            DocumentType = GetDBValue<string>("PAYER_IDENTITYDOCTYPE");
            DocumentDate = GetDBValue<DateTime?>("PAYER_IDENTITYDOCDATE");
            DocumentSeries = GetDBValue<string>("PAYER_IDENTITYDOCSER");
            DocumentNumber = GetDBValue<string>("PAYER_IDENTITYDOCNUM");
            OrgId = GetDBValue<string>("PAYER_OGRN");
        }

        /// <summary>
        /// Builds the Payer sent to the service, choosing the shape: a registered person, an
        /// existing organization, or a name marked with IsNotIndRegistry. In the person case the
        /// registry is searched first, so an identical person is reused, a differing match is
        /// edited under its own GUID, and a new person is registered only when nothing is found.
        /// </summary>
        internal Payer GetCreateData()
        {
            Payer result = new Payer();
            if (IsValidForPersonCreate())
            {
                GisGkhHttp.Model.Person.Person person = new GisGkhHttp.Model.Person.Person();
                RegistryPerson registryPerson = new RegistryPerson();
                registryPerson.Guid = Guid;
                registryPerson.BirthDate = BirthDate;
                registryPerson.FirstName = FirstName;
                registryPerson.BirthPlace = BirthPlace;
                registryPerson.LastName = LastName;
                registryPerson.MiddleName = SecondName;
                registryPerson.Snils = Snils;
                registryPerson.IdentificationDocumentIssueDate = DocumentDate;
                registryPerson.IdentificationDocumentSeries = DocumentSeries;
                registryPerson.IdentificationDocumentNumber = DocumentNumber;
                if(DocumentType != null)
                {
                    // Single throws if the code is not in the loaded document types or appears
                    // more than once.
                    DocumentTypeResult type = Client.tempData.NsiDocumentTypes.Where(p => p.Code == DocumentType).Single();
                    registryPerson.IdentificationDocumentType = new IdentificationDocumentType
                    {
                        Code = type.Code,
                        Guid = type.Guid
                    };
                }
                registryPerson.Male = IsMale(Sex);
                person.RegistryPerson = registryPerson;

                // SingleOrDefault throws when the search returns more than one person, so only
                // zero or one match can continue.
                RegistryPerson personFromService = Service.SearchPersons(registryPerson, 100).RegistryPersons.SingleOrDefault();
                if (personFromService == null)
                {
                    string res = Service.PersonRegistry(person);
                    result.PersonRef = new PersonRef
                    {
                        Guid = res
                    };
                }
                else if(personFromService.Equals(registryPerson))
                {
                    string res = personFromService.Guid;
                    result.PersonRef = new PersonRef
                    {
                        Guid = res
                    };
                }
                else
                {
                    person.RegistryPerson.Guid = personFromService.Guid;
                    string res = Service.PersonEdit(person);
                    result.PersonRef = new PersonRef
                    {
                        Guid = res
                    };
                }
                result.IsNotIndRegistry = false;
            }
            else if (IsValidForOrgSelect())
            {
                // The organization must already exist on the service; its GUID is looked up by
                // OGRN or OGRNIP.
                string guid = Service.SearchOrg(OrgId).Guid;
                result.IsNotIndRegistry = false;
                result.OrganizationRef = new OrganizationRef
                {
                    Guid = guid
                };
            }
            else
            {
                result.LastName = LastName;
                result.FirstName = FirstName;
                result.Patronymic = SecondName;
                result.IsNotIndRegistry = true;
            }
            result.Tenant = IsTrue(IsRentor);
            return result;
        }
        
        /// <summary>
        /// A legal-entity initiator sets only OrgId and returns early, so person fields stay empty
        /// and the tenant flag is never set here. An unknown document type code leaves DocumentType
        /// null.
        /// </summary>
        public DataPerson(ProfileDataHelper pdh, VoteInitiator voteInit)
            : base(pdh)
        {
            if (voteInit.LegalEntity != null)
            {
                OrgId = voteInit.LegalEntity.Ogrn;
                return;
            }
            if (voteInit.Person != null)
            {
                LastName = voteInit.Person.LastName;
                FirstName = voteInit.Person.FirstName;
                SecondName = voteInit.Person.MiddleName;

                Snils = voteInit.Person.Snils;
                DocumentNumber = voteInit.Person.Document?.Number;
                DocumentSeries = voteInit.Person.Document?.Series;
                DocumentType = Client.tempData.NsiDocumentTypes
                    .Where(p => p.Code == voteInit.Person.Document?.DocumentType?.Code)
                    .SingleOrDefault()?.Code;
            }
        }

        /// <summary>
        /// Builds the service initiator: an organization looked up by OrgId, or a person whose last
        /// and first names must be non-null. Empty strings pass this check. A document is attached
        /// only when both number and series are present, and a document type that is not found in
        /// the lookup list throws. Sex and birth details are not sent, and both branches send an
        /// empty Shares array.
        /// </summary>
        internal VoteInitiator GetIniciator()
        {
            VoteInitiator res = new VoteInitiator();
            if(!string.IsNullOrEmpty(OrgId))
            {
                var org = Service.GetOrgPpa(OrgId);
                res.IsUO = false;
                res.LegalOwnerForm = LegalOwnerFormEnum.LEGAL_ENTITY;
                res.LegalEntity = new global::GisGkhHttp.Model.Voting.AdditionalClasses.LegalEntity
                {
                    OrganizationGuid = org.Guid,
                    FullName = org.FullName,
                    Ogrn = OrgId
                };
                res.Shares = new global::GisGkhHttp.Model.Accounts.AdditionalClasses.Share[] { };
            }
            else
            {
                res.IsUO = false;
                res.Person = new global::GisGkhHttp.Model.Voting.AdditionalClasses.Person();
                if(LastName != null)
                {
                    res.Person.LastName = LastName;
                }
                else
                {
                    throw new Exception("Не заполнено обязательное поле \"Фамилия\"");
                }
                if (FirstName != null)
                {
                    res.Person.FirstName = FirstName;
                }
                else
                {
                    throw new Exception("Не заполнено обязательное поле \"Имя\"");
                }
                res.Person.MiddleName = SecondName;
                res.Person.Snils = Snils;
                if (DocumentNumber != null && DocumentSeries != null)
                {
                    res.Person.Document = new global::GisGkhHttp.Model.Voting.AdditionalClasses.Document();
                    res.Person.Document.Number = DocumentNumber;
                    res.Person.Document.Series = DocumentSeries;
                    if(DocumentType != null)
                    {
                        DocumentTypeResult DocumentTypeObject = Client.tempData.NsiDocumentTypes
                        .Where(p => p.Code == DocumentType)
                        .SingleOrDefault();
                        if(DocumentTypeObject == null)
                        {
                            throw new Exception($"В справочнике \"Тип документа\" не найдено элемент со значением {DocumentType}");
                        }
                        res.Person.Document.DocumentType = new global::GisGkhHttp.Model.Voting.AdditionalClasses.DocumentType
                        {
                            Code = DocumentTypeObject.Code
                        };
                    }
                }
                res.Shares = new global::GisGkhHttp.Model.Accounts.AdditionalClasses.Share[] { };
            }
            return res;
        }

        /// <summary>
        /// A looser match than Equals, used for initiators. When OrgId is set, only OrgId is
        /// compared. Otherwise GUIDs are compared only when both are non-empty, followed by the
        /// three name parts and SNILS. The tenant flag is not compared.
        /// </summary>
        public bool EqualsIniciator(DataPerson other)
        {
            if(!string.IsNullOrEmpty(OrgId))
            {
                if (OrgId != other.OrgId)
                {
                    return false;
                }
            }
            else
            { 
                if (!string.IsNullOrEmpty(Guid) && !string.IsNullOrEmpty(other.Guid) && Guid != other.Guid)
                {
                    return false;
                }
                if (LastName != other.LastName)
                {
                    return false;
                }
                if (FirstName != other.FirstName)
                {
                    return false;
                }
                if (SecondName != other.SecondName)
                {
                    return false;
                }
                if (Snils != other.Snils)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsValidForOrgSelect()
        {
            if(!string.IsNullOrEmpty(OrgId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires a first name and a patronymic but not a last name, then either a SNILS or a
        /// document type, issue date and number together. For example, a first name, a patronymic,
        /// a document type and a date with an empty number and no SNILS give false, so
        /// GetCreateData falls through to the organization or bare-name shape.
        /// </summary>
        public bool IsValidForPersonCreate()
        {
            if (!string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(SecondName))
            {
                if (!string.IsNullOrEmpty(Snils))
                {
                    return true;
                }
                else if(!string.IsNullOrEmpty(DocumentType))
                {
                    if(DocumentDate.HasValue && !string.IsNullOrEmpty(DocumentNumber))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Both sides must fall into the same shape before any field is compared. The
        /// registrable-person shape compares the name parts, SNILS, sex, birth details and all
        /// document fields, the organization shape compares OrgId only, and the bare-name shape
        /// compares the three name parts. Guid is never compared, and the tenant flag is compared
        /// for every shape.
        /// </summary>
        public bool Equals(DataPerson other)
        {
            if(IsValidForPersonCreate() != other.IsValidForPersonCreate())
            {
                return false;
            }
            else
            {
                if (IsValidForPersonCreate() && other.IsValidForPersonCreate())
                {
                    if (LastName != other.LastName)
                    {
                        return false;
                    }
                    if (FirstName != other.FirstName)
                    {
                        return false;
                    }
                    if (SecondName != other.SecondName)
                    {
                        return false;
                    }
                    if (Snils != other.Snils)
                    {
                        return false;
                    }
                    if (Sex != other.Sex)
                    {
                        return false;
                    }
                    if (BirthDate != other.BirthDate)
                    {
                        return false;
                    }
                    if (BirthPlace != other.BirthPlace)
                    {
                        return false;
                    }
                    if (DocumentDate != other.DocumentDate)
                    {
                        return false;
                    }
                    if (DocumentType != other.DocumentType)
                    {
                        return false;
                    }
                    if (DocumentNumber != other.DocumentNumber)
                    {
                        return false;
                    }
                    if (DocumentSeries != other.DocumentSeries)
                    {
                        return false;
                    }
                }
                else
                {
                    if (IsValidForOrgSelect() != other.IsValidForOrgSelect())
                    {
                        return false;
                    }
                    else
                    {
                        if (IsValidForOrgSelect() && other.IsValidForOrgSelect())
                        {
                            if (OrgId != other.OrgId)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (LastName != other.LastName)
                            {
                                return false;
                            }
                            if (FirstName != other.FirstName)
                            {
                                return false;
                            }
                            if (SecondName != other.SecondName)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            if (IsRentor != other.IsRentor)
            {
                return false;
            }

            return true;
        }
    }
}
