/*
 * Builds the ordered list of browser-automation steps that open one organization's record in a web
 * grid and fill its sections from database rows. GetFillOrganizationInfoSteps reads the firm, its
 * extension row, offences, documents and licenses through a repository. It then appends form-fill,
 * click and timer steps tab by tab, using GetCloseSubTabStep, GetSaveHouseFormSteps and
 * AddFileSteps between tabs. Last, it passes the whole list through CorrectRules. The method sets
 * the thread's current culture to use "." as the decimal separator, and CorrectRules depends on
 * that culture when it converts values to and from double. GetOpenMKDListSteps separately yields
 * the two steps that open the house list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ExampleAppWebPars;
using static ExampleAppWebPars.WebIns;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;
using FenveVik.Export;

namespace ObmeVio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;

    using ExampleAppWebPars;
    using static ExampleAppWebPars.WebIns;

    using ObmeVio.DBModel.Repository;
    using FenveVik.Export;

    internal partial class UploadRulesHelperSelenium882
    {
        /// <summary>
        /// Only builds steps and runs none. Settings choose which blocks appear: ExportOnlyFiles
        /// skips every data-entry block and leaves only the tab-close steps and the finance file
        /// upload. Save adds GetSaveHouseFormSteps after each block. ExportFiles adds file uploads.
        /// DeleteFilesFromSait adds a license-deletion pass. The order of the appended steps is the
        /// order of actions, so blocks must stay in sequence. The homeRow parameter is not read
        /// here.
        /// </summary>
        public List<ItemStep> GetFillOrganizationInfoSteps(object homeRow, ReformaExportSettings882 settings, DBInfo dbInfo)
        {
            var rules = new List<ItemStep>();

            // The original culture is captured here, but only the clone below is installed on the
            // thread.
            var cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A clone is modified so the current culture object is not changed in place. From here
            // on, number parsing and formatting on this thread use "." as the decimal separator,
            // including the Convert calls in CorrectRules.
            var ci = Thread.CurrentThread.CurrentCulture.Clone() as System.Globalization.CultureInfo;
            ci.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = ci;

            DBRepository repository = RepositoryFactory.CreateRepository(dbInfo);
            // Only the first firm-extension row is used. It supplies FIRM_ID and, later, the
            // FIRMEXTEN_FP_* finance values.
            var firmRow = repository.GetAllFirmExten().Cast<object>().FirstOrDefault();

            var firmID = DBRepository.GetValue<long>(firmRow, "FIRM_ID");

            // Finds the firm row with the same FIRM_ID as the extension row. Its FIRM_INN value
            // becomes the key for the grid row and for the file paths.
            var firm = repository.GetAllFirm().Cast<object>().FirstOrDefault(f => DBRepository.GetValue<long>(f, "FIRM_ID") == firmID);
            var guid = DBRepository.GetStringValue(firm, "FIRM_INN");
            // The license check runs before any step is added, so an organization without a
            // license produces an exception and no step list.
            if (!LicenseHelper.CorrectINN(guid))
            {
                throw new LicenseNotSupportedException("Для выгружаемой организации не установлена лицензия");
            }
            // The file path helper is keyed by the same INN value, so the finance, penalty and
            // license file folders all belong to this organization.
            var filePathHelper = new ReformaFilePathHelper882(guid);

            // Steps that set only ItemTimer sit between actions. They appear with 800, 1000, 2000,
            // 3000 or 5000 throughout the list.
            rules.Add(new ItemStep { ItemTimer = 2000 });
            // Clicks the "Открыть" element whose parent has class x-grid-data-row and text equal
            // to the INN. This opens that one organization's card, and every later step acts
            // inside it.
            rules.Add(
                new ItemStep
                    {
                        ParentItem = new ItemStep
                                         {
                                             ItemClass = "x-grid-data-row",
                                             ItemText = guid
                                         },
                        ItemText = "Открыть",
                        ItemAction = ItemActions.Click,
                        ItemNum = 0
                    });
            rules.Add(new ItemStep { ItemTimer = 2000 });

            // First sub-tab: company requisites and dispatcher/profile fields, all taken from the
            // firm row. Each step names an input by ItemName and writes ItemValue into its "value"
            // parameter.
            if (!settings.ExportOnlyFiles)
            {
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyRequisites[ogrn]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_NUMBEROGRN")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyRequisites[phone]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_TELEPHONE")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyRequisites[fax]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_FAX")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyRequisites[email]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_EMAIL")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyRequisites[site]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_SITE")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyRequisites[workTime]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_MODEOPERAT")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[dispatcherPhone]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_DISPSERVPHONES")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[dispatcherWorkTime]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_DISPSERVWORKMODE")
                        });
                // The two share values (FIRM_SHARERF, FIRM_SHAREMUN) are later passed through
                // CorrectRules. For example, "33.333" is rounded to "33.33".
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[proportionSf]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_SHARERF")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[proportionMo]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_SHAREMUN")
                        });

                // Saving happens before the sub-tab is closed. Moving the save after the close
                // step would act on a form that is no longer open.
                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps());
                }
            }

            // This close step is added even when ExportOnlyFiles skipped the block above.
            rules.AddRange(GetCloseSubTabStep());

            // Second tab, "Общие сведения": the staff counts and the membership field. It opens
            // the tab, waits, fills, optionally saves, then closes.
            if (!settings.ExportOnlyFiles)
            {
                rules.Add(new ItemStep { ItemText = "Общие сведения", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemTimer = 5000 });

                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[staffRegularTotal]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFTOTAL")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[staffRegularAdministrative]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFADMIN")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[staffRegularEngineers]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFENGINEER")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[staffRegularLabor]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_STAFFWORKER")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "morgProfile[membershipInformation]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firm, "FIRM_SHAREORG")
                        });

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps());
                }

                rules.AddRange(GetCloseSubTabStep());
            }

            // Finance tab. Unlike the earlier blocks, these values come from firmRow, the
            // extension row, not from the firm row.
            if (!settings.ExportOnlyFiles)
            {
                rules.Add(new ItemStep { ItemText = "Основные финансовые показатели", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemTimer = 5000 });

                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][incomeOfMng]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_1")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][spendingOfMng]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_4")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoForKu]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][thermalEnergy]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_9")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByHeating]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_1")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByHotWater]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_7")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByHW]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_4")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByColdWater]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_5")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoBySewerage]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_6")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByGaz]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_3")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByElectro]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_2")
                        });
                rules.Add(
                    new ItemStep
                        {
                            ItemName = "companyProfile[morgReport][debtUoByOther]",
                            ItemParemetr = "value",
                            ItemValue = DBRepository.GetStringValue(firmRow, "FIRMEXTEN_FP_6_8")
                        });

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps());
                }
            }

            // When ExportOnlyFiles is set, the finance tab was never opened above, so it is opened
            // here before the upload. Otherwise the upload goes into the finance tab that is still
            // open.
            if (settings.ExportFiles)
            {
                if(settings.ExportOnlyFiles)
                {
                    rules.Add(new ItemStep { ItemText = "Основные финансовые показатели", ItemAction = ItemActions.Click });
                    rules.Add(new ItemStep { ItemTimer = 5000 });
                }

                // "Добавить файл" is the button text passed to AddFileSteps for the finance
                // attachment, taken from AnketaFinancePath.
                AddFileSteps(settings, filePathHelper.AnketaFinancePath, rules, "Добавить файл");
            }

            // Closes the finance tab in every case, including when neither data nor files were
            // added to it.
            rules.AddRange(GetCloseSubTabStep());

            // Violations tab. Existing entries are first cleared, the tab is saved and closed,
            // then reopened and refilled from FIRMOFFENSE rows.
            if (!settings.ExportOnlyFiles)
            {
                rules.Add(new ItemStep { ItemText = "Нарушения", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemTimer = 2000 });

                // The delete, "Да", "OK" sequence is repeated a fixed 5 times, whatever number of
                // entries exists. Each click has TryCount 1 and AllowOneStapBreak, and the fill
                // steps come after these rounds.
                for (int i = 0; i < 5; i++)
                {
                    rules.Add(
                        new ItemStep
                            {
                                ItemText = "Удалить",
                                ItemClass = "x-action-text",
                                ItemAction = ItemActions.Click,
                                AllowOneStapBreak = true,
                                TryCount = 1
                            });
                    rules.Add(new ItemStep { ItemTimer = 800 });

                    rules.Add(
                        new ItemStep
                            {
                                ItemText = "Да",
                                ItemClass = "x-btn-button",
                                ItemAction = ItemActions.Click,
                                AllowOneStapBreak = true,
                                TryCount = 1
                            });
                    rules.Add(new ItemStep { ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, TryCount = 1 });
                }

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps());
                }

                rules.AddRange(GetCloseSubTabStep());

                // The tab is reopened after the save and close. Then the hasMorgDisturbances
                // control is clicked and "Да" chosen before any violation is added.
                rules.Add(new ItemStep { ItemText = "Нарушения", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemTimer = 2000 });
                rules.Add(new ItemStep { ItemName = "hasMorgDisturbances", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemText = "Да", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemTimer = 1000 });

                // One add-form cycle per offence row: "Добавить", the fields, an optional
                // document, "Сохранить", then "OK". With zero rows, only the header steps above
                // and the save and close below are produced.
                var rowsFirmOffense = repository.GetAllFirmOffense();
                for (int i = 0; i < rowsFirmOffense.Count; i++)
                {
                    var rowPlan = rowsFirmOffense[i];
                    rules.Add(new ItemStep { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, ItemNum = 0, AllowOneStapBreak = true });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "dateOfResponsibility",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_PERSONDATE", DateFormat)
                            });

                    // A PERSONTYPE_ID that is not a key in dictPersonType gives typeName "Не
                    // заполнено". That text is then clicked in the dropdown opened by the
                    // personType step.
                    var typeID = DBRepository.GetValue<long>(rowPlan, "PERSONTYPE_ID");
                    var rowType = dictPersonType.ContainsKey(typeID) ? dictPersonType[typeID] : null;

                    var typeName = "Не заполнено";
                    if (rowType != null)
                    {
                        typeName = DBRepository.GetValue<string>(rowType, "PERSONTYPE_NAME");
                    }

                    rules.Add(new ItemStep { ItemName = "personType", ItemAction = ItemActions.Click });
                    rules.Add(new ItemStep { ItemText = typeName, ItemAction = ItemActions.Click });

                    // FIO and position fields are added only when PERSONTYPE_ID equals 2. Every
                    // other type skips them.
                    if (typeID == 2)
                    {
                        rules.Add(
                            new ItemStep
                                {
                                    ItemName = "personFio",
                                    ItemParemetr = "value",
                                    ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_PERSONFIO")
                                });
                        rules.Add(
                            new ItemStep
                                {
                                    ItemName = "personPosition",
                                    ItemParemetr = "value",
                                    ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_PERSONPOST")
                                });
                    }

                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "subjectOfDisturbance",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_OBJECT")
                            });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "supervisoryAuthorityName",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_CONTROLORGAN")
                            });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "numberOfDisturbances",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_COUNT")
                            });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "amountOfPenalty",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_FINESUM")
                            });

                    // Only the first document row for DOCUMENT_ID is used. If none is found, the
                    // document name, date, number and file steps are all left out for this
                    // offence.
                    var documentid = DBRepository.GetValue<long>(rowPlan, "DOCUMENT_ID");
                    var rowDocument = repository.GetDocument(documentid).Cast<object>().FirstOrDefault();
                    if (rowDocument != null)
                    {
                        rules.Add(
                            new ItemStep
                                {
                                    ItemName = "documentName",
                                    ItemParemetr = "value",
                                    ItemValue = DBRepository.GetStringValue(rowDocument, "DOCUMENT_NAME")
                                });
                        rules.Add(
                            new ItemStep
                                {
                                    ItemName = "documentDate",
                                    ItemParemetr = "value",
                                    ItemValue = DBRepository.GetStringValue(rowDocument, "DOCUMENT_DATE", DateFormat)
                                });
                        rules.Add(
                            new ItemStep
                                {
                                    ItemName = "documentNumber",
                                    ItemParemetr = "value",
                                    ItemValue = DBRepository.GetStringValue(rowDocument, "DOCUMENT_NUMBER")
                                });
                        if (settings.ExportFiles)
                        {
                            var filename = DBRepository.GetStringValue(rowDocument, "DOCUMENT_FILE");
                            // The penalty file path is the AnketaPenalty folder joined with the
                            // stored DOCUMENT_FILE name. The button text and the trailing 1 are
                            // passed on to AddFileSteps.
                            AddFileSteps(settings, Path.Combine(filePathHelper.AnketaPenalty, filename), rules, "Выбрыть файл", 1);
                        }
                    }

                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "measuresToEliminate",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowPlan, "FIRMOFFENSE_ELIMINATION")
                            });
                    // "Сохранить" here sets ItemNum 1 together with both AllowOneStapBreak and
                    // EnabledStapBreak. The following "OK" step has neither flag.
                    rules.Add(
                        new ItemStep
                            {
                                ItemText = "Сохранить",
                                ItemClass = "x-btn-button",
                                ItemAction = ItemActions.Click,
                                ItemNum = 1,
                                AllowOneStapBreak = true,
                                EnabledStapBreak = true
                            });
                    rules.Add(new ItemStep { ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click });
                }

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps());
                }

                rules.AddRange(GetCloseSubTabStep());
            }

            // Licenses tab. The optional pass under DeleteFilesFromSait runs two delete rounds,
            // then saves and closes, before the tab is reopened for filling.
            if (!settings.ExportOnlyFiles)
            {
                if (settings.DeleteFilesFromSait)
                {
                    rules.Add(new ItemStep { ItemText = "Лицензии", ItemAction = ItemActions.Click });
                    rules.Add(new ItemStep { ItemTimer = 3000 });

                    for (int i = 0; i < 2; i++)
                    {
                        rules.Add(
                            new ItemStep
                                {
                                    ItemText = "Удалить",
                                    ItemClass = "x-action-text",
                                    ItemAction = ItemActions.Click,
                                    AllowOneStapBreak = true,
                                    TryCount = 1
                                });
                        rules.Add(new ItemStep { ItemTimer = 800 });

                        // Unlike the violations tab, this "Да" step and the "OK" after it set no
                        // TryCount.
                        rules.Add(
                            new ItemStep { ItemText = "Да", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                        rules.Add(new ItemStep { ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true });
                    }

                    if (settings.Save)
                    {
                        rules.AddRange(GetSaveHouseFormSteps());
                    }

                    rules.AddRange(GetCloseSubTabStep());
                }

                // The tab is opened again whether or not the deletion pass ran. Then hasLicense is
                // clicked and "Да" chosen before the license rows are added.
                rules.Add(new ItemStep { ItemText = "Лицензии", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemTimer = 3000 });
                rules.Add(new ItemStep { ItemName = "hasLicense", ItemAction = ItemActions.Click });
                rules.Add(new ItemStep { ItemText = "Да", ItemAction = ItemActions.Click });

                // One add cycle per FIRMLICENSE row: number, date, issuing authority, an optional
                // file, then "Сохранить" and "OK". Each cycle starts with a 1000 timer step.
                var rowsFirmLicense = repository.GetAllFirmLicense();
                for (int i = 0; i < rowsFirmLicense.Count; i++)
                {
                    var rowLicense = rowsFirmLicense[i];

                    rules.Add(new ItemStep { ItemTimer = 1000 });

                    rules.Add(new ItemStep { ItemText = "Добавить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 0 });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "morgLicense[licenseNumber]",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowLicense, "FIRMLICENSE_NUMBER")
                            });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "morgLicense[licenseReceiptDate]",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowLicense, "FIRMLICENSE_DATE", DateFormat)
                            });
                    rules.Add(
                        new ItemStep
                            {
                                ItemName = "morgLicense[licenseIssuingAuthority]",
                                ItemParemetr = "value",
                                ItemValue = DBRepository.GetStringValue(rowLicense, "FIRMLICENSE_ORGAN")
                            });

                    if (settings.ExportFiles)
                    {
                        var filename = DBRepository.GetStringValue(rowLicense, "FIRMLICENSE_FILE");
                        // The license file path is the AnketaLicense folder joined with
                        // FIRMLICENSE_FILE. It is uploaded only when ExportFiles is set.
                        AddFileSteps(settings, Path.Combine(filePathHelper.AnketaLicense, filename), rules, "Выбрыть файл", 1);
                    }

                    rules.Add(new ItemStep { ItemText = "Сохранить", ItemClass = "x-btn-button", ItemAction = ItemActions.Click, ItemNum = 1 });
                    rules.Add(new ItemStep { ItemText = "OK", ItemClass = "x-btn-button", ItemAction = ItemActions.Click });
                }

                if (settings.Save)
                {
                    rules.AddRange(GetSaveHouseFormSteps());
                }

                rules.AddRange(GetCloseSubTabStep());
            }

            // Runs once over every step, including those from GetSaveHouseFormSteps,
            // GetCloseSubTabStep and AddFileSteps. It must come after all steps are added and
            // while the "." culture is still in effect.
            rules = CorrectRules(rules);
            return rules;
        }
        /// <summary>
        /// Получить шаги закрытия подвкладки.
        /// </summary>
        /// <returns>Шаги.</returns>
        private static List<ItemStep> GetCloseSubTabStep()
        {
            // Returns new ItemStep instances on each call, so the many close blocks in a list
            // never share objects that CorrectRules later changes. It clicks the element with
            // class x-tab-close-btn and ItemNum 1, then adds a 1000 timer step.
            return new List<ItemStep>
                       {
                           new ItemStep { ItemClass = "x-tab-close-btn", ItemAction = ItemActions.Click, AllowOneStapBreak = true, ItemNum = 1 },
                           new ItemStep { ItemTimer = 1000 }
                       };
        }

        private static List<ItemStep> CorrectRules(List<ItemStep> rules)
        {
            foreach (var rule in rules)
            {
                try
                {
                    // Parsing uses the thread's current culture, which
                    // GetFillOrganizationInfoSteps set to use "." as the decimal separator. So
                    // "1234.5678" parses as 1234.5678 and is written back as "1234.57", while "15"
                    // comes back as "15".
                    var s = Convert.ToDouble(rule.ItemValue);
                    s = Math.Round(s, 2);
                    rule.ItemValue = Convert.ToString(s);
                }
                catch (Exception)
                {
                }
            }

            return rules;
        }

        /// <summary>
        /// Builds two steps: one naming "Стартовая страница" with no ItemAction set, then a click
        /// on "Мои дома". GetFillOrganizationInfoSteps does not call it.
        /// </summary>
        public List<ItemStep> GetOpenMKDListSteps()
        {
            return new List<ItemStep>
                       {
                           new ItemStep { ItemText = "Стартовая страница" },
                           new ItemStep { ItemText = "Мои дома", ItemAction = ItemActions.Click }
                       };
        }
    }
}
