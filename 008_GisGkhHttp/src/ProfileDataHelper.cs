/*
 * Pushes one management-firm row from the local database set to the portal. ImportAgreement or
 * ImportAgreementRegulation creates or edits the agreement and hands the portal record back
 * through its ref argument. ImportManageObjects and ImportAdditionalAgreements then read that
 * record's status, lists and LastUpdate, so they need the non-null object the first step leaves
 * behind. Each step logs through Client, writes through Service, and calls
 * currentGisAgreement.Update(this) after portal writes so later calls work on the refreshed
 * record.
 */
using GisGkhHttp.Data;
using GisGkhHttp.Model.Accounts.Enums;
using GisGkhHttp.Model.AgreementDataNew;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using GisGkhHttp.Model.Ppa;
using System;
using System.Collections.Generic;
using System.Linq;
using AgreementData = GisGkhHttp.Model.Managment.Agreement.AgreementData.AgreementData;

namespace GisGkhHttp
{
  public partial class ProfileDataHelper
  {
    /// <summary>
    /// Supplies logging, the current user and the Set that ImportManageObjects and
    /// ImportAdditionalAgreements query for local rows.
    /// </summary>
    internal GisGkhHttp.GisGkhHttpClient Client;
    internal DBSetExtension.DBSet Set;
    private FenveVik.Export.GisGkhHttpExportSetting Settings;
    internal GisGkhHttp.GisService Service;
    public FenveVik.Export.GisGkhFilePathHelper FileHelper;
    /// <summary>
    /// Holds null when the user has no recognised role or has several; see GetAccountTypeByRole.
    /// </summary>
    public AccountType? OrganizationAccountType;
    public TemporaryData TempData;

    /// <summary>
    /// Client is never assigned here, so the role lookup receives null and OrganizationAccountType
    /// becomes MANAGEMENT; Service and Settings stay null.
    /// </summary>
    public ProfileDataHelper(FenveVik.Export.GisGkhFilePathHelper fileHelper, DBSetExtension.DBSet set)
    {
      this.FileHelper = fileHelper;
      this.Set = set;
      AccountType? typeByRole = this.GetAccountTypeByRole(Client?.CurrentUser);
      this.OrganizationAccountType = typeByRole;
    }

    /// <summary>
    /// Set, Settings and Service are taken from the client, so this helper works through the
    /// client's own instances.
    /// </summary>
    public ProfileDataHelper(
      GisGkhHttp.GisGkhHttpClient client,
      FenveVik.Export.GisGkhFilePathHelper fileHelper)
    {
      this.Client = client;
      this.Set = client.Set;
      this.Settings = client.Settings;
      this.Service = client.Service;
      this.FileHelper = fileHelper;
      AccountType? typeByRole = this.GetAccountTypeByRole(this.Client.CurrentUser);
      this.OrganizationAccountType = typeByRole;
    }

    /// <summary>
    /// Maps the user's roles to one account type, returning a value only when exactly one role type
    /// matches.
    /// </summary>
    internal AccountType? GetAccountTypeByRole(CurrentUser user)
    {
      List<AccountType> accountTypeList = new List<AccountType>();
      // A missing user defaults to MANAGEMENT, unlike a user with no matching role, who gets null
      // below.
      if (user == null)
      {
        AccountType? accountType = new AccountType?(AccountType.MANAGEMENT);
        return accountType;
      }
      if (user.IsUo())
        accountTypeList.Add(AccountType.MANAGEMENT);
      if (user.isRso())
        accountTypeList.Add(AccountType.SUPPLYING);
      // Either flag adds AUTHORITY only once, so a user who is both counts as a single type.
      if (user.isOms() || user.isOgv())
        accountTypeList.Add(AccountType.AUTHORITY);
      if (user.isRegionalOperatorOfSolidMunicipalWaste())
        accountTypeList.Add(AccountType.SOLID_MUNICIPAL_WASTE);
      if (user.isBillingOffice())
        accountTypeList.Add(AccountType.BILLING_CENTER);
      // No recognised role gives null.
      if (accountTypeList.Count == 0)
      {
        AccountType? accountType = new AccountType?();
        return accountType;
      }
      // Several types are ambiguous and give null, e.g. a user who is both IsUo and isRso yields
      // {MANAGEMENT, SUPPLYING} and so null.
      if (accountTypeList.Count > 1)
      {
        AccountType? accountType = new AccountType?();
        return accountType;
      }
      AccountType? accountType1 = new AccountType?(accountTypeList.FirstOrDefault<AccountType>());
      return accountType1;
    }

    /// <summary>
    /// Creates the agreement on the portal when currentGisAgreement is null, otherwise edits it
    /// only if the local data differs; the caller's reference is replaced on create.
    /// </summary>
    internal void ImportAgreement(
      DBSetExtension.DBRow rowMKDMANAGEFIRM,
      ref DataAgreement agreement,
      ref AgreementData currentGisAgreement)
    {
      this.Client.OnLog("Общая информация - начало выгрузки...");
      if (currentGisAgreement != null)
      {
        DataAgreement dataAgreement = new DataAgreement(this, currentGisAgreement);
        // The portal record is wrapped as a DataAgreement so both sides compare through
        // DataAgreement.Equals; equal data sends nothing.
        if (!agreement.Equals(dataAgreement))
        {
          AgreementNew createData = agreement.GetCreateData();
          // Guid and LastUpdate come from the portal record so the edit targets that record with
          // its current stamp.
          createData.Guid = currentGisAgreement.Guid;
          createData.LastUpdate = currentGisAgreement.LastUpdate;
          this.Service.AgreementEdit(createData);
          // Refreshes the record after the edit so its LastUpdate and fields match the portal.
          currentGisAgreement.Update(this);
        }
      }
      else
      {
        AgreementNew createData = agreement.GetCreateData();
        // AgreementAdd returns a string key that is used to load the new record, which then flows
        // back to the caller through the ref parameter.
        string str = this.Service.AgreementAdd(createData);
        currentGisAgreement = this.Service.GetAgreement(str);
      }
      // Runs on both paths, so the local agreement always carries the portal Guid afterwards.
      agreement.Guid = currentGisAgreement.Guid;
      this.Client.OnLog("Общая информация - выгрузка завершена.");
    }

    internal void ImportAgreementRegulation(
      DBSetExtension.DBRow rowMKDMANAGEFIRM,
      ref DataAgreement agreement,
      ref AgreementData currentGisAgreement)
    {
      this.Client.OnLog("Общая информация - начало выгрузки...");
      if (currentGisAgreement != null)
      {
        DataAgreement dataAgreement = new DataAgreement(this, currentGisAgreement);
        if (!agreement.Equals(dataAgreement))
        {
          // The regulation payload is built from the current user and the existing record; the
          // create path below passes null instead.
          AgreementRegulationNew dataRegulation = agreement.GetCreateDataRegulation(this.Client.CurrentUser, currentGisAgreement);
          this.Service.AgreementRegulationEdit(dataRegulation);
        }
      }
      else
      {
        // On create only the returned Guid and the REGULATION type are set by hand before the
        // shared Update call.
        currentGisAgreement = new AgreementData();
        AgreementRegulationNew dataRegulation = agreement.GetCreateDataRegulation(this.Client.CurrentUser, (AgreementData) null);
        currentGisAgreement.Guid = this.Service.AgreementRegulationCreate(dataRegulation);
        currentGisAgreement.AgreementType = GisGkhHttp.Model.Enums.AgreementType.REGULATION;
      }
      // Runs after either branch, so a newly created record is filled in and an edited one is
      // refreshed.
      currentGisAgreement.Update(this);
      agreement.Guid = currentGisAgreement.Guid;
      this.Client.OnLog("Общая информация - выгрузка завершена.");
    }

    internal void ImportManageObjects(
      DBSetExtension.DBRow rowMKDMANAGEFIRM,
      DataAgreement agreement,
      ref AgreementData currentGisAgreement)
    {
      this.Client.OnLog("Управляемые объекты - начало выгрузки...");
      List<DataManagedObject> dataManagedObjectList;
      // Management agreements find their objects by document number when IsNumberUnic is set,
      // otherwise by the firm GUID; other types match MKDMANAGECO_GUID against the firm ID.
      if (agreement.AgreementType == GisGkhHttp.Model.Enums.AgreementType.MANAGEMENT)
        dataManagedObjectList = !agreement.IsNumberUnic ? this.Client.Set.GetRows("MKDMANAGECO", "MKDMANAGECO_GUID", rowMKDMANAGEFIRM["MKDMANAGEFIRM_GUID"]).Select<DBSetExtension.DBRow, DataManagedObject>((Func<DBSetExtension.DBRow, DataManagedObject>) (p => new DataManagedObject(this, p))).ToList<DataManagedObject>() : this.Client.Set.GetRows("MKDMANAGECO", "MKDMANAGECO_NUMBER", rowMKDMANAGEFIRM["MKDMANAGEFIRM_NUMDOCGIS"]).Select<DBSetExtension.DBRow, DataManagedObject>((Func<DBSetExtension.DBRow, DataManagedObject>) (p => new DataManagedObject(this, p))).ToList<DataManagedObject>();
      else
        dataManagedObjectList = this.Client.Set.GetRows("MKDMANAGECO", "MKDMANAGECO_GUID", rowMKDMANAGEFIRM["MKDMANAGEFIRM_ID"]).Select<DBSetExtension.DBRow, DataManagedObject>((Func<DBSetExtension.DBRow, DataManagedObject>) (p => new DataManagedObject(this, p))).ToList<DataManagedObject>();
      GisGkhHttp.Model.Enums.ManagementAgreementStatus agreementStatus = currentGisAgreement.AgreementStatus;
      // Only non-archived portal objects are compared, so archived ones are never matched or
      // edited.
      List<DataManagedObject> list = ((IEnumerable<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject>) currentGisAgreement.ManagedObjectList).Where<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject>((Func<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject, bool>) (p => p.ManagedObjectStatus != GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums.ManagedObjectStatus.ARCHIVED)).Select<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject, DataManagedObject>((Func<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject, DataManagedObject>) (p => new DataManagedObject(this, p))).ToList<DataManagedObject>();
      // While a termination or archiving application is pending on the portal, the method logs and
      // returns without touching any object.
      if (agreementStatus == GisGkhHttp.Model.Enums.ManagementAgreementStatus.APPLICATION)
      {
        ApplicationBaseType? applicationBaseType = currentGisAgreement.ApplicationBaseType;
        ApplicationBaseType applicationBaseType1 = ApplicationBaseType.AGREEMENT_TERMINATION;
        if ((applicationBaseType.GetValueOrDefault() == applicationBaseType1 ? (applicationBaseType.HasValue ? 1 : 0) : 0) != 0)
        {
          this.Client.OnLog("Управляемые объекты - для договора управления инициирована операция расторжения. Редактирование управляемых объектов недоступно.");
          return;
        }
        applicationBaseType = currentGisAgreement.ApplicationBaseType;
        ApplicationBaseType applicationBaseType2 = ApplicationBaseType.AGREEMENT_ARCHIVING;
        if ((applicationBaseType.GetValueOrDefault() == applicationBaseType2 ? (applicationBaseType.HasValue ? 1 : 0) : 0) != 0)
        {
          this.Client.OnLog("Управляемые объекты - для договора управления инициирована операция аннулирования. Редактирование управляемых объектов недоступно.");
          return;
        }
      }
      foreach (DataManagedObject managedObject in dataManagedObjectList)
      {
        // Matches by FIAS code; SingleOrDefault throws if two non-archived portal objects share
        // the code.
        DataManagedObject final = list.Where<DataManagedObject>((Func<DataManagedObject, bool>) (p => p.Fias == managedObject.Fias)).SingleOrDefault<DataManagedObject>();
        // No portal object with this code means the object is added, then the agreement is
        // refreshed.
        if (final == null)
        {
          GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject createData = managedObject.GetCreateData(currentGisAgreement);
          this.Service.ManageObjectAdd(createData);
          currentGisAgreement.Update(this);
        }
        else
        {
          // Looks up the non-archived portal record for this code, the same one matched above.
          GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject managedObject1 = currentGisAgreement.ManagedObjectList.Where<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject>((Func<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject, bool>) (p => p.FiasHouseAddress.HouseRef.Code == managedObject.Fias && p.ManagedObjectStatus != GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums.ManagedObjectStatus.ARCHIVED)).Single<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject>();
          // An object flagged IsArchived is first removed even when its data matches.
          if (!managedObject.Equals(final) || managedObject1.IsArchived)
          {
            if (managedObject1.IsArchived)
            {
              // The removal is stamped with the agreement's LastUpdate, not the object's.
              this.Service.ManageObjectRemove(new GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObjectRemoval()
              {
                Guid = managedObject1.Guid,
                LastUpdate = new long?(currentGisAgreement.LastUpdate)
              });
              currentGisAgreement.Update(this);
              // Single throws if no non-archived object with this code remains after the removal
              // and refresh.
              managedObject1 = currentGisAgreement.ManagedObjectList.Where<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject>((Func<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject, bool>) (p => p.FiasHouseAddress.HouseRef.Code == managedObject.Fias && p.ManagedObjectStatus != GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums.ManagedObjectStatus.ARCHIVED)).Single<GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject>();
              final = list.Where<DataManagedObject>((Func<DataManagedObject, bool>) (p => p.Fias == managedObject.Fias)).SingleOrDefault<DataManagedObject>();
            }
            // Differences are sent as an edit carrying the portal object's Guid.
            if (!managedObject.Equals(final))
            {
              GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject createData = managedObject.GetCreateData(currentGisAgreement);
              createData.Guid = managedObject1.Guid;
              this.Service.ManageObjectEdit(createData);
              currentGisAgreement.Update(this);
            }
          }
        }
      }
      this.Client.OnLog("Управляемые объекты - выгрузка завершена.");
    }

    internal void ImportAdditionalAgreements(
      DBSetExtension.DBRow rowMKDMANAGEFIRM,
      DataAgreement agreement,
      ref AgreementData currentGisAgreement)
    {
      this.Client.OnLog("Дополнительные соглашения - начало выгрузки...");
      // Local additional agreements are the MKDAGREEMENTSCONTRACT rows linked by the firm ID.
      List<DataAdditionalAgreement> dataAdditionalAgreementList = this.Client.Set.GetRows("MKDAGREEMENTSCONTRACT", "MKDMANAGEFIRM_ID", rowMKDMANAGEFIRM["MKDMANAGEFIRM_ID"]).Select<DBSetExtension.DBRow, DataAdditionalAgreement>((Func<DBSetExtension.DBRow, DataAdditionalAgreement>) (p => new DataAdditionalAgreement(this, p))).ToList<DataAdditionalAgreement>();
      GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementInfo[] additionalAgreementList = this.Service.GetAdditionalAgreementList(currentGisAgreement);
      GisGkhHttp.Model.Enums.ManagementAgreementStatus agreementStatus = currentGisAgreement.AgreementStatus;
      List<DataAdditionalAgreement> list = ((IEnumerable<GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementInfo>) additionalAgreementList).Select<GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementInfo, DataAdditionalAgreement>((Func<GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementInfo, DataAdditionalAgreement>) (p => new DataAdditionalAgreement(this, p))).ToList<DataAdditionalAgreement>();
      // Both sides are sorted by Number and compared with the default Equals, so {2,1} against
      // {1,2} with equal data is a match and nothing is sent; differing counts never match.
      if (dataAdditionalAgreementList.OrderBy<DataAdditionalAgreement, string>((Func<DataAdditionalAgreement, string>) (t => t.Number)).SequenceEqual<DataAdditionalAgreement>((IEnumerable<DataAdditionalAgreement>) list.OrderBy<DataAdditionalAgreement, string>((Func<DataAdditionalAgreement, string>) (t => t.Number))))
      {
        this.Client.OnLog("Дополнительные соглашения - выгрузка завершена.");
        return;
      }
      // The pending termination or archiving check comes after the equality test, so matching sets
      // log completion even then.
      if (agreementStatus == GisGkhHttp.Model.Enums.ManagementAgreementStatus.APPLICATION)
      {
        ApplicationBaseType? applicationBaseType = currentGisAgreement.ApplicationBaseType;
        ApplicationBaseType applicationBaseType1 = ApplicationBaseType.AGREEMENT_TERMINATION;
        if ((applicationBaseType.GetValueOrDefault() == applicationBaseType1 ? (applicationBaseType.HasValue ? 1 : 0) : 0) != 0)
        {
          this.Client.OnLog("Дополнительные соглашения - для договора управления инициирована операция расторжения. Редактирование дополнительных соглашений недоступно.");
          return;
        }
        applicationBaseType = currentGisAgreement.ApplicationBaseType;
        ApplicationBaseType applicationBaseType2 = ApplicationBaseType.AGREEMENT_ARCHIVING;
        if ((applicationBaseType.GetValueOrDefault() == applicationBaseType2 ? (applicationBaseType.HasValue ? 1 : 0) : 0) != 0)
        {
          this.Client.OnLog("Дополнительные соглашения - для договора управления инициирована операция аннулирования. Редактирование дополнительных соглашений недоступно.");
          return;
        }
      }
      // Any difference replaces the whole set: every portal agreement is removed, each after a
      // refresh so the removal carries the latest LastUpdate.
      foreach (GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementInfo aaInfo in additionalAgreementList)
      {
        currentGisAgreement.Update(this);
        this.Service.AdditionalAgreementRemove(new GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementRemoval()
        {
          Guid = aaInfo.Guid,
          LastUpdate = currentGisAgreement.LastUpdate
        });
      }
      // Every local agreement is then added, each built from a freshly refreshed record; local
      // {1,2,3} against portal {1,2} removes two and adds three.
      foreach (DataAdditionalAgreement additionalAgreement in dataAdditionalAgreementList)
      {
        currentGisAgreement.Update(this);
        GisGkhHttp.Model.Managment.AdditionalAgreement.AdditionalAgreementNew createData = additionalAgreement.GetCreateData(currentGisAgreement);
        this.Service.AdditionalAgreementAdd(createData);
      }
      // Leaves the caller's record in step with the portal after the last add.
      currentGisAgreement.Update(this);
      this.Client.OnLog("Дополнительные соглашения - выгрузка завершена.");
    }
  }
}
