/*
 * Holds a template path, an output path and an NPOI XSSFWorkbook field for .xlsx files; the
 * constructor only stores the two paths and opens no file.
 */
using NPOI.XSSF.UserModel;

namespace GisGkhHttp.ExcelTemplate
{
    public class NpoiTemplateBase
    {
        private string _templateFileName;
        private string _outFileName;
        private XSSFWorkbook hssfworkbook;


        public NpoiTemplateBase(string templateFileName,string outFileName)
        {
            TemplateFileName = templateFileName;
            OutFileName = outFileName;
        }

        public string TemplateFileName { get => _templateFileName; set => _templateFileName = value; }
        public string OutFileName { get => _outFileName; set => _outFileName = value; }

        private void Test()
        {
           var sh= hssfworkbook.GetSheetAt(0);
        }
    }
}
