/*
 * Represents one planned work fixed for a house in a given month. It is read from a database row
 * together with the planned photo dates linked to that row. GetCreateData finds the plan item and
 * work-list item with the same service name and copies the plan item's codes and guids. It adds
 * the row's actual price, amount and cost, the monthly fixed-work data and the photos uploaded
 * from folders on disk. The house and period come from the context and decide which photo folders
 * are searched.
 */
using DBSetExtension;
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.Model.HouseManagment;
using FenveVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    internal class DataWorkFixPlanned
    {
        /// <summary>
        /// Gives access to the data set, the upload service and the file helper, so it must be set
        /// before any row is read.
        /// </summary>
        private ProfileDataHelper dataHelper;

        public String ServiceName { get; set; }

        public DataMonthlyFixedPlannedWork MonthlyFixedWorks { get; set; }
        private string HomeFias { get; set; }
        public double? TotalCost { get; set; }
        public double? Price { get; set; }
        public double? Amount { get; set; }
        private int PeriodMonth { get; set; }
        private int PeriodYear { get; set; }
        private string HomeAddress { get; set; }
        /// <summary>
        /// Holds one entry per PLANPHOTODATES row linked to this plan row. Each entry needs its own
        /// photo folder.
        /// </summary>
        public DateTime?[] PhotoDates { get; set; }

        internal DataWorkFixPlanned(ProfileDataHelper dataHelper, DBRow row, DataWorkFixContext context)
        {
            this.dataHelper = dataHelper;
            // This runs after dataHelper is assigned, because FillFromRow queries dataHelper.Set
            // for the photo dates.
            FillFromRow(row);

            HomeAddress = context.HomeAddress;
            HomeFias = context.HomeFias;
            // .Value throws InvalidOperationException if the context has no month or year.
            PeriodMonth = context.PeriodMonth.Value;
            PeriodYear = context.PeriodYear.Value;
        }

        private void FillFromRow(DBRow row)
        {
            ServiceName = DataBase.GetDBValue<String>("MKDWORKFIXPLAN_SERVICE", row);
            var workFixPlanId = DataBase.GetDBValue<Object>("MKDWORKFIXPLAN_ID", row);
            // Fetches the PLANPHOTODATES rows whose MKDWORKFIXPLAN_ID equals this row's id.
            var plannedPhotoClauses = dataHelper.Set.GetRows("PLANPHOTODATES", "MKDWORKFIXPLAN_ID", workFixPlanId);
            Price = DataBase.GetDBValue<Double?>("MKDWORKFIXPLAN_PRICE", row);
            Amount = DataBase.GetDBValue<Double?>("MKDWORKFIXPLAN_VOLUME", row);
            TotalCost = DataBase.GetDBValue<Double?>("MKDWORKFIXPLAN_COST", row);
            // Null dates are kept and passed to the folder lookup as they are.
            PhotoDates = plannedPhotoClauses.Select(p => DataBase.GetDBValue<DateTime?>("PLANPHOTODATES_DT", p)).ToArray();
            MonthlyFixedWorks = new DataMonthlyFixedPlannedWork(dataHelper, row);
        }

        internal PlannedWork GetCreateData(WorkPlan workPlan, WorkList workList)
        {
            // SingleOrDefault returns null when no item has the name and throws when more than one
            // does. In that second case the error below is never reached.
            var plansWorkPlanItem = workPlan.WorkPlanItems.Where(p => p.Work.WorkName == ServiceName).SingleOrDefault();
            var worksWorkListItem = workList.WorkListItems.Where(p => p.Work.WorkName == ServiceName).SingleOrDefault();

            if (plansWorkPlanItem == null)
                throw new Exception($"В плане за {workPlan.Year} год не найдена услуга с наименованием {ServiceName}");
            // The work-list item only has to exist. The codes and guids below come from the plan
            // item.
            if (worksWorkListItem == null)
                throw new Exception($"В перечне за период \"{workList.Period.From.Month}.{workList.Period.From.Year}-{workList.Period.To.Month}.{workList.Period.To.Year}\" не найдена услуга с наименованием {ServiceName}");

            var plannedWork = new PlannedWork
            {
                Work = new Work
                {
                    Code = plansWorkPlanItem.Work.Code,
                    Guid = plansWorkPlanItem.Work.Guid,
                },
                WorkType = new WorkType
                {
                    Code = plansWorkPlanItem.WorkType.Code,
                    Guid = plansWorkPlanItem.WorkType.Guid
                },
                WorkPlanItemGuid = plansWorkPlanItem.Guid,
                FactPrice = Price,
                FactAmount = Amount,
                FactTotalCost = TotalCost
            };

            plannedWork.MonthlyFixedWork = MonthlyFixedWorks.GetCreateData();

            // UploadPhotos passes on any failure, so a missing folder or failed upload
            // stops the whole work.
            plannedWork.Photos = UploadPhotos();

            return plannedWork;
        }

        /// <summary>
        /// Uploads the file under the homemanagement context and wraps the returned file info as an
        /// attachment. A work date is attached only when a date is given.
        /// </summary>
        private Photo UploadPhoto(string filePath, DateTime? photoDate = null)
        {
            var file = dataHelper.Service.UploadFile(FileContext.homemanagement, filePath);
            var photo = new Photo
            {
                Guid = null,
                WorkDate = photoDate == null ? null :
                new WorkDate
                {
                    Date = photoDate
                },
                Attachment = new Attachment
                {
                    ContentGuid = file.FileInfo.ContentGuid,
                    ContentType = file.FileInfo.ContentType,
                    FileName = file.FileInfo.FileName,
                    FileSize = file.FileInfo.FileSize
                }
            };

            return photo;
        }

        /// <summary>
        /// Works in two passes. First comes one folder per planned photo date, and each of these
        /// must contain at least one file. Then comes one folder without a date, which may be
        /// missing or empty. Folders are found by house address when there is one, and otherwise by
        /// FIAS code.
        /// </summary>
        private Photo[] UploadPhotos()
        {
            try
            {
                List<Photo> photos = new List<Photo>();

                foreach (DateTime? photoDate in PhotoDates)
                {
                    var filePaths = new string[] { };
                    var directory = "";
                    if (string.IsNullOrEmpty(HomeAddress))

                        directory = dataHelper.FileHelper.GetPlannedWorkFixDatePhoto(HomeFias, $"{PeriodMonth}", $"{PeriodYear}", ServiceName, photoDate);
                    else
                        directory = dataHelper.FileHelper.GetPlannedWorkFixDatePhoto(HomeAddress, $"{PeriodMonth}", $"{PeriodYear}", ServiceName, photoDate);

                    // When the folder is missing, filePaths stays empty, and the check below
                    // throws with the folder path.
                    if (Directory.Exists(directory))
                    {
                        // GetFiles lists only the top-level files, not those in subfolders.
                        filePaths = Directory.GetFiles(directory);
                    }

                    // Files from earlier dates have already been uploaded when this throws. For
                    // example, if the second of two dates has an empty folder, the first date's
                    // uploads are done but no photos are returned.
                    if (filePaths.Length == 0)
                        throw new Exception("Отсутсвуют необходимый файл по пути " + directory);

                    foreach (var item in filePaths)
                    {
                        photos.Add(UploadPhoto(item, photoDate));
                    }
                }

                {
                    // The same folder lookup without a date gives the folder for undated photos.
                    var filePaths = new string[] { };
                    var directory = "";
                    if (string.IsNullOrEmpty(HomeAddress))
                        directory = dataHelper.FileHelper.GetPlannedWorkFixDatePhoto(HomeFias, $"{PeriodMonth}", $"{PeriodYear}", ServiceName);
                    else
                        directory = dataHelper.FileHelper.GetPlannedWorkFixDatePhoto(HomeAddress, $"{PeriodMonth}", $"{PeriodYear}", ServiceName);

                    if (Directory.Exists(directory))
                    {
                        filePaths = Directory.GetFiles(directory);
                    }

                    // A missing or empty undated folder adds nothing and raises no error.
                    if (filePaths.Length != 0)
                    {
                        {
                            foreach (var item in filePaths)
                            {
                                photos.Add(UploadPhoto(item));
                            }
                        }
                    }
                }

                // Dated photos come first, in PhotoDates order, followed by undated ones. For
                // example, dated folders with 3 and 1 files plus an undated folder with 2 files
                // give 6 photos.
                return photos.ToArray();
            }
            catch (Exception)
            {
                // Rethrows the same exception with its original stack trace.
                throw;
            }
        }
    }
}
