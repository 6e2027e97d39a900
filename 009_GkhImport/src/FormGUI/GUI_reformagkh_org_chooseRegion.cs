using System.Collections.Generic;
using System.Windows.Forms;

namespace GkhImport.FormGUI
{
    /// <summary>
    /// Lets the user pick the districts to crawl. The data is the flat list of triples (name, href,
    /// item type) parsed from the district page; GetData returns the triples of the checked names.
    /// </summary>
    public class GUI_reformagkh_org_chooseRegion : System.Windows.Forms.Form
    {
        readonly CheckedListBox listRegions = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        List<object> data = new List<object>();

        public GUI_reformagkh_org_chooseRegion()
        {
            Text = "Выбор округов";
            Width = 420;
            Height = 480;
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(listRegions);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public void SetData(List<object> list)
        {
            data = list;
            listRegions.Items.Clear();
            for (int i = 0; i < list.Count; i += 3)
                listRegions.Items.Add(list[i], true);
        }

        public List<object> GetData()
        {
            var result = new List<object>();
            for (int i = 0; i < listRegions.Items.Count; i++)
                if (listRegions.GetItemChecked(i))
                    result.AddRange(data.GetRange(i * 3, 3));
            return result;
        }
    }
}
