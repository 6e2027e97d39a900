using GisGkhHttp.Helpers;

namespace GisGkhHttp.Model.Files.Enums
{
    /// <summary>
    /// File storage contexts for uploads. StringValue gives the exact lowercase context sent to the
    /// portal, matching the member names. Renaming a member does not change the string that is
    /// sent, but changing the StringValue does. Each summary describes the documents kept in that
    /// context.
    /// </summary>
    public enum FileContext
    {
        [StringValue("homemanagement")]
        homemanagement,
        /// <summary>
        /// Протоколы решений, принятых общим собранием собственников помещений в многоквартирном доме
        /// </summary>
        [StringValue("rki")]
        rki,
        /// <summary>
        /// Информация о голосовании собственника
        /// </summary>
        [StringValue("voting")]
        voting,
        /// <summary>
        /// Акты и предписания органов, осуществляющих государственный контроль (надзор) в сфере жилищных и коммунальных услуг
        /// </summary>
        [StringValue("inspection")]
        inspection,
        /// <summary>
        /// Информация об условиях доступа к системе холодного и горячего водоснабжения, системе водоотведения, к системе ВДГО, электроснабжения, систем теплоснабжения, системе ЛФТП
        /// </summary>
        [StringValue("informing")]
        informing,
        /// <summary>
        /// Сведения о платежных документах
        /// </summary>
        [StringValue("bills")]
        bills,
        /// <summary>
        /// Лицензии на осуществление деятельности в сфере управления многоквартирными домами
        /// </summary>
        [StringValue("licenses")]
        licenses,
        /// <summary>
        /// Заявки на заключение договоров, дополнительные соглашениям и договоры управления и ресурсоснабжения, предоставления коммунальных услуг и оказания услуг по обращению с ТКО, Устав/Внутренний документ ТСЖ хранится в объекте домового хранилища FileDocument)
        /// </summary>
        [StringValue("agreements")]
        agreements,
        /// <summary>
        /// Сети инженерно-технического обеспечения
        /// </summary>
        [StringValue("nsi")]
        nsi,
        /// <summary>
        /// Сведения об объектах жилищного фонда
        /// </summary>
        [StringValue("disclosure")]
        disclosure,
        /// <summary>
        /// Получение информации о региональных программах капитального ремонта и изменениях в программах капитального ремонта
        /// </summary>
        [StringValue("capitalrepairprograms")]
        capitalrepairprograms,
        /// <summary>
        /// Сведения о платежных документах на оплату коммунальных услуг
        /// </summary>
        [StringValue("msp")]
        msp
    }
}
