namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    /// <summary>
    /// Serialized as the body of the managed-object search.
    /// </summary>
    public class ManageObjectListRequest
    {
        public string AgreementVersionGuid { get; set; }

        //обязательный параметр, фильтр поиска объект могут иметь следующие статусы
        //("APPLICATION", "DECLINED", "DRAFT", "APPROVED", "ARCHIVED")


        public string[] ManagedObjectStatusList { get; set; }
    }
}
