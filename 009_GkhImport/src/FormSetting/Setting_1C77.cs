/*
 * Settings for the 1C 7.7 source; only the import type differs.
 */
namespace GkhImport.FormSetting
{
    public class Setting_1C77 : Setting_1C
    {
        public override ImportType ImportType
        {
            get
            {
                return ImportType.OneS77;
            }
        }
    }
}
