namespace GisGkhHttp.Resource.ServiceResources
{
    /// <summary>
    /// Http-клиент для сервиса Членов ТСЖ
    /// </summary>
    static class HoaMembersService
    {
        /// <summary>
        /// Pass-through kept so that every member address goes through one point, like the other
        /// service classes.
        /// </summary>
        private static string ToUrl(string part)
        {
            // Returned as is. The MemberResource part carries a query string with
            // "actualize=false" and an "agreementGuid=" parameter left empty, and both go out
            // exactly as written.
            return part;
        }

        /// <summary>
        /// Поиск членов ТСЖ
        /// </summary>
        public static HoaMembersResource SearchResource = new HoaMembersResource(ToUrl("/search/list;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        /// Создание объекта члена ТСЖ
        /// </summary>
        public static HoaMembersResource SaveResource = new HoaMembersResource(ToUrl("/save"));

        /// <summary>
        /// Обновление объекта члена ТСЖ
        /// </summary>
        public static HoaMembersResource UpdateResource = new HoaMembersResource(ToUrl("/update"));

        /// <summary>
        /// Проверка собственности дома для сохранения члена ТСЖ
        /// </summary>
        public static HoaMembersResource CheckEgrpOwnershipResource = new HoaMembersResource(ToUrl("/checkEgrpOwnership"));

        /// <summary>
        /// Поиск объекта члена ТСЖ
        /// </summary>
        public static HoaMembersResource MemberResource = new HoaMembersResource(ToUrl("/member?guid=:guid&actualize=false&agreementGuid="));

        /// <summary>
        /// Утверждение члена ТСЖ
        /// </summary>
        public static HoaMembersResource ApproveResource = new HoaMembersResource(ToUrl("/approve"));

        /// <summary>
        /// Актуализация и утверждение члена ТСЖ
        /// </summary>
        public static HoaMembersResource UpdateAndApproveResource = new HoaMembersResource(ToUrl("/updateAndApprove"));

        /// <summary>
        /// Сохранение и утверждение члена ТСЖ
        /// </summary>
        public static HoaMembersResource SaveAndApproveResource = new HoaMembersResource(ToUrl("/saveAndApprove"));

        /// <summary>
        /// Аннулирование члена ТСЖ
        /// </summary>
        public static HoaMembersResource AnnulateResource = new HoaMembersResource(ToUrl("/annulate"));

        /// <summary>
        /// Прекращение члена ТСЖ
        /// </summary>
        public static HoaMembersResource TerminateResource = new HoaMembersResource(ToUrl("/terminate"));
    }
}
