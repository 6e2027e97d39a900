/*
 * Reads an organization's questionnaire page through Request.Text, cached under a key made by
 * prefixing the page URL, into a TableContainer. The container name comes from the first span with
 * class loc_name. The five sub-tabs, found by element id, are then passed to
 * pargeOrganizationSubTab in the fixed order 1 to 5, each with its section title.
 */
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using GkhImport.ImportCore.FormatHandler;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;

namespace GkhImport.Form
{
    public partial class Form_reformagkh : ImportBase
    {
        internal partial class Reforma_v1
        {
            private Form_reformagkh importForm;

            //params
            private GkhImport.FormSetting.Setting_reformagkh setting;

            public TableContainer GetOrganizationInfo(string url_anketa)
            {
                string localFilePath = "reformagkh_anketa_" + url_anketa;
                var fileData = Request.Text(url_anketa, localFilePath, null, setting.UpdateCache);
                TableContainer container = new TableContainer();
                var reader = new HTMLReader(fileData);

                // The first match is read without a count check, so the page must contain such a
                // span.
                var tryNodes = reader._FindElements(reader.MainNode,
                    x => x.Name == "span" && x.Attributes.Contains("class") && x.Attributes["class"].Value == "loc_name");
                container.Name = getText(tryNodes[0].InnerText);

                var tab = reader.GetElementById("tab2-subtab1");
                pargeOrganizationSubTab(container, tab, "Общие сведения об организации");
                tab = reader.GetElementById("tab2-subtab2");
                pargeOrganizationSubTab(container, tab, "Жилищный фонд");
                tab = reader.GetElementById("tab2-subtab3");
                pargeOrganizationSubTab(container, tab, "Основные финансовые показатели");
                tab = reader.GetElementById("tab2-subtab4");
                pargeOrganizationSubTab(container, tab, "Задолженности");
                tab = reader.GetElementById("tab2-subtab5");
                pargeOrganizationSubTab(container, tab, "Деятельность по управлению МКД");


                return container;
            }
        }
    }
}
