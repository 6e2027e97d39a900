/*
 * Turns quality-control records for fixed works into the estimation elements sent to the GIS.
 * DataQualityControl reads the service name, cost and day count from a row, and builds one
 * DataQualityControlAct per linked act row, handing down the house, month and year from the shared
 * context. In GetCreateData, each act finds its folder through the file helper, uploads the single
 * file there and returns a violation act carrying the attachment. The element is then matched by
 * service name against the planned or unplanned works of a work-fixing result, whose work and
 * work-type codes it copies.
 */
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    public class DataQualityControl
    {
        private ProfileDataHelper DataHelper { get; set; }
        public string ServiceName { get; set; }
        public double? Cost { get; set; }
        public int? DaysCount { get; set; }
        public List<DataQualityControlAct> Acts { get; set; }
        /// <summary>
        /// Acts are built here, but no file is read until GetCreateData runs. An element with no
        /// act rows gets an empty list, not null.
        /// </summary>
        public DataQualityControl(ProfileDataHelper dataHelper, DBSetExtension.DBRow row, DataQualityControlContext context)
        {
            this.ServiceName = DataBase.GetDBValue<string>("QUALITYCONTROL_SERVICE", row);
            this.Cost = DataBase.GetDBValue<double?>("QUALITYCONTROL_COST", row);
            this.DaysCount = DataBase.GetDBValue<int?>("QUALITYCONTROL_COUNT", row);
            var rowCollection = dataHelper.Set.GetRows("QUALITYCONTROLACT", "QUALITYCONTROL_ID", DataBase.GetDBValue<object>("QUALITYCONTROL_ID", row));
            this.Acts = rowCollection.Select(p =>
            {
                return new DataQualityControlAct(dataHelper, p, context, this.ServiceName);
            }).ToList();
        }

        /// <summary>
        /// Заполняет оригинальный тип объекта для добавления в ГИС
        /// </summary>
        /// <returns></returns>
        internal Model.HouseManagment.EstimationElement GetCreateData(WorkFixingResult workFix)
        {
            // Acts are converted before the work lookup, so a missing or ambiguous act file throws
            // before the service name is checked.
            var data = new Model.HouseManagment.EstimationElement();
            data.Cost = this.Cost;
            data.DaysCount = this.DaysCount;
            // HasViolationActs is true only when at least one act exists; otherwise ViolationActs
            // is left unset.
            if (this.Acts != null && this.Acts.Count > 0)
            {
                data.HasViolationActs = true;
                data.ViolationActs = this.Acts.Select(p => p.GetCreateData()).ToArray();
            }
            else
            {
                data.HasViolationActs = false;
            }
            //Получаем параметры работы или услуги
            var plannedWork = workFix.PlannedWorkList?.Where(p => p?.Work?.WorkName == this.ServiceName).SingleOrDefault();
            var unplannedWork = workFix.UnplannedWorkList?.Where(p => p?.Work?.WorkName == this.ServiceName).SingleOrDefault();
            if (plannedWork == null && unplannedWork == null)
                throw new Exception("Не найдена фиксированная работа/услуга " + this.ServiceName);
            // A planned match takes precedence: when the name appears in both lists, the unplanned
            // entry is ignored.
            if (plannedWork != null)
            {
                data.Work = new Model.HouseManagment.Work();
                data.Work.Guid = plannedWork.Work.Guid;
                data.Work.Code = plannedWork.Work.Code;
                data.WorkType = new Model.HouseManagment.WorkType();
                data.WorkType.Guid = plannedWork.WorkType.Guid;
                data.WorkType.Code = plannedWork.WorkType.Code;
            }
            else
            {
                data.Work = new Model.HouseManagment.Work();
                data.Work.Guid = unplannedWork.Work.Guid;
                data.Work.Code = unplannedWork.Work.Code;
                data.WorkType = new Model.HouseManagment.WorkType();
                data.WorkType.Guid = unplannedWork.WorkType.Guid;
                data.WorkType.Code = unplannedWork.WorkType.Code;
            }
            return data;
        }
    }

    /// <summary>
    /// One violation act. Its date and number come from the row, while the context's address, FIAS
    /// code, month and year, plus the parent's service name, are kept only to locate the act's
    /// file.
    /// </summary>
    public class DataQualityControlAct
    {
        public DateTime? StartDate { get; set; }
        public string Number { get; set; }

        private ProfileDataHelper dataHelper;
        private int? Month;
        private int? Year;
        private string Address;
        private string HomeFias;
        private string ServiceName;

        public DataQualityControlAct(ProfileDataHelper dataHelper, DBSetExtension.DBRow row, DataQualityControlContext context, string ServiceName)
        {
            this.dataHelper = dataHelper;
            this.StartDate = DataBase.GetDBValue<DateTime?>("QUALITYCONTROLACT_DATE", row);
            this.Number = DataBase.GetDBValue<string>("QUALITYCONTROLACT_NUMBER", row);
            this.HomeFias = context.HomeFias;
            this.Address = context.HomeAddress;
            this.Month = context.Month;
            this.Year = context.Year;
            this.ServiceName = ServiceName;
        }

        /// <summary>
        /// Заполняет оригинальный тип объекта для добавления в ГИС
        /// </summary>
        /// <returns></returns>
        internal Model.HouseManagment.ViolationAct GetCreateData()
        {
            var path = "";
            //Выбираем метод получения пути папки
            if (string.IsNullOrEmpty(this.Address))
            {
                // The folder is keyed by FIAS code when the address is null or empty, and by
                // address otherwise. Month, year, service name and act number complete the lookup.
                // A null month or year becomes an empty string through the nullable's ToString.
                path = dataHelper.FileHelper.GetEstimationAct(
                   this.HomeFias,
                   this.Month.ToString(),
                   this.Year.ToString(),
                   this.ServiceName,
                   Number);
            }
            else
            {
                path = dataHelper.FileHelper.GetEstimationAct(
                   this.Address,
                   this.Month.ToString(),
                   this.Year.ToString(),
                   this.ServiceName,
                   Number);

            }
            var data = new Model.HouseManagment.ViolationAct();
            data.RegDate = this.StartDate;
            data.Number = this.Number;
            // Guid stays null, so the act is sent without an existing identifier.
            data.Guid = null;
            // The upload runs on every call, once per act, and its returned file info fills the
            // attachment.
            var UploadedFileData = UploadFile(path);
            data.Attachment = new Model.HouseManagment.Attachment();
            data.Attachment.ContentGuid = UploadedFileData.FileInfo.ContentGuid;
            data.Attachment.ContentType = UploadedFileData.FileInfo.ContentType;
            data.Attachment.FileName = UploadedFileData.FileInfo.FileName;
            data.Attachment.FileSize = UploadedFileData.FileInfo.FileSize;
            return data;
        }
        /// <summary>
        /// Загружает файл
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private Model.FileData.FileData UploadFile(string folderPath)
        {
            var files = new Model.Common.FileDetails();
            string[] fileEntries = null;
            // A missing folder is created so that it exists for later runs. Being new, it is empty
            // and leads straight to the no-file error below.
            if (Directory.Exists(folderPath))
            {
                fileEntries = Directory.GetFiles(folderPath);
            }
                
            else
            {
                Directory.CreateDirectory(folderPath);
                fileEntries = Directory.GetFiles(folderPath);
            }
            
            // Exactly one file must be present. Zero files, or more than one, throws with the
            // folder path in the message, so Single below cannot fail.
            if (fileEntries.Length == 0)
            {
                throw new System.Exception("Отсутсвуют необходимый файл по пути " + folderPath);
            }
            else if (fileEntries.Length > 1)
            {
                throw new System.Exception("По пути " + folderPath + " находится более одного файла");
            }
            // The file is uploaded in the homemanagement context, and the returned file data
            // supplies the attachment fields.
            return dataHelper.Service.UploadFile(Model.Files.Enums.FileContext.homemanagement, fileEntries.Single(), null);
        }
    }
}
