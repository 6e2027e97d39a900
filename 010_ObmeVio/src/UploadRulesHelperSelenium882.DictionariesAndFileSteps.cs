/*
 * Builds Selenium upload steps from files on disk and keeps a set of lookup dictionaries.
 * AddFileSteps finds the path under ImportFilesPath and collects either the directory's files or a
 * single file. For each file it appends to rules a file-attach step and then a wait of
 * FileTimeDelay seconds. If any files were found, a final 20-second wait follows. IsNullOrEmpty
 * treats DBNull, null and empty strings alike.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static ExampleAppWebPars.WebIns;

namespace ObmeVio
{
    partial class UploadRulesHelperSelenium882
    {
        /// <summary>
        /// Each of these dictionaries maps an Int64 key to an object and starts empty.
        /// </summary>
        Dictionary<Int64, Object> dictCoatingType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictHomeType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictWallType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictBoolValues = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictFirms = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictORGN = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictState = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictTypeOverlap = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictTypeBaseMent = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictHeatingType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictTypeAccountingDevice = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictHotWSType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictColdWSType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictSeverageType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictElectricityType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictGasType = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictContrAgentDoc = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictZavod = new Dictionary<long, object>();
        Dictionary<Int64, Object> dictPersonType = new Dictionary<long, object>();



        /// <summary>
        /// Файлы добавляются первой кнопкой с текстом buttonText
        /// </summary>
        private static void AddFileSteps(ReformaExportSettings882 settings, string folder, List<ItemStep> rules, string buttonText)
        {
            // Index 0 targets the first button whose text matches buttonText.
            AddFileSteps(settings, folder, rules, buttonText, 0);
        }

        private static void AddFileSteps(ReformaExportSettings882 settings, string folder, List<ItemStep> rules, string buttonText, int index)
        {
            var buttonSteps = new List<ItemStep>();

            var subF = folder;

            // The folder is joined with a backslash, so "C:\Import" and "Docs" give
            // "C:\Import\Docs".
            var path = settings.ImportFilesPath + @"\" + subF;

            var files = new List<string>();

            if (Directory.Exists(path))
            {
                // Only files directly in the directory are taken, not those in subdirectories.
                files.AddRange(Directory.GetFiles(path));
            }
            else if (File.Exists(path))
            {
                files.Add(path);
            }
            else
            {
                // If the path is missing, rules is left untouched.
                return;
            }

            foreach (var file in files)
            {
                var fileSize = new System.IO.FileInfo(file).Length;

                var fileName = Path.GetFileName(file);

                // ItemNum tells the step which of several buttons with the same text receives the
                // file.
                buttonSteps.Add(new ItemStep { ItemText = buttonText, ItemAction = "file", ItemValue = file, ItemNum = index });

                // Добавляем ожидание после добавления файла.
                buttonSteps.Add(new ItemStep { ItemTimer = settings.FileTimeDelay * 1000 });
            }

            // An empty directory adds no steps, not even the final wait.
            if (buttonSteps.Count > 0)
            {
                rules.AddRange(buttonSteps);

                // The 20000 ms wait runs once after all files, on top of each per-file delay.
                rules.Add(new ItemStep { ItemTimer = 20000 });
            }

        }





        private static bool IsNullOrEmpty(object value)
        {
            if (value == DBNull.Value)
            {
                return true;
            }
            // Convert.ToString turns null into an empty string, so null also returns true;
            // whitespace returns false.
            return string.IsNullOrEmpty(Convert.ToString(value));
        }
    }

}
