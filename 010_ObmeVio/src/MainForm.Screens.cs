using System.Windows.Forms;
using ObmeVio.Controls;
using ObmeVio.Controls.Importer;

namespace ObmeVio
{
    public partial class MainForm
    {
        private readonly Button btnTools = CreateButton("Сервис");

        partial void JoinScreens()
        {
            panelButtons.Controls.Add(btnTools);
            btnImport.Enabled = btnExport.Enabled = btnActs.Enabled = true;
            btnImport.Click += (s, e) => ShowScreen(new ImporterControl());
            btnExport.Click += (s, e) => ShowScreen(new ExportControl());
            btnActs.Click += (s, e) => ShowScreen(new AktGenerator());
            btnTools.Click += (s, e) => ShowScreen(new ToolsControl());
        }
    }
}
