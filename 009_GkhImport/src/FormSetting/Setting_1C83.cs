/*
 * Settings for the 1C 8.3 source. They add database connection fields to the shared 1C section
 * flags, and the ImportType property selects the OneS83 handler.
 */
using System.ComponentModel;
using FenveVik;
using FenveVik.Controls;
using FenveVik.Controls.Enums;
using FenveVik.Controls.Elements;

namespace GkhImport.FormSetting
{
    public class Setting_1C83 : Setting_1C
    {
        public override ImportType ImportType
        {
            get
            {
                return ImportType.OneS83;
            }
        }

        /// <summary>
        /// Location of the 1C database, shown first in the connection group.
        /// </summary>
        [Category("Соединение"), DisplayName("01. Путь к базе"), TypeConverter(typeof(int))]
        public string Path { get; set; }

        [Category("Соединение"), DisplayName("02. Имя пользователя"), TypeConverter(typeof(string))]
        public string UserName { get; set; }

        /// <summary>
        /// JsonIgnore keeps Newtonsoft from writing or reading the password, so it is not part of
        /// saved settings and must be entered again after loading.
        /// </summary>
        [Category("Соединение"), DisplayName("03. Пароль"), TypeConverter(typeof(string)), PasswordPropertyText(true)]
        [Newtonsoft.Json.JsonIgnore()]
        public string Password { get; set; }
    }
}
