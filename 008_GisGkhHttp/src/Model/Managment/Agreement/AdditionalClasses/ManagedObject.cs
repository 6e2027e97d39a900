namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    public class ManagedObject
    {
        public string BaseDocumentGuid { get; set; }

        //номер версии Договора управления, в сервисном объекте, за кем закреплен объект ()
        public string BaseDocumentVersionNumber { get; set; }
        public string ManagedObjectGuid { get; set; }
    }
}
