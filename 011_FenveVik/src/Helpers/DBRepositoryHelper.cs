/*
 * Returns the INN of the firm whose FIRM_ID is held by the first FirmExten record, or an empty
 * string when there are no such records.
 */
using ObmeVio.DBModel.Repository;
using System.Linq;

namespace FenveVik.Helpers
{
    public static class DBRepositoryHelper
    {
        public static string GetExtenFirmINN(DBRepository repository)
        {

            var extenFirms = repository.GetAllFirmExten();
            var firstExtenFirm = extenFirms.Cast<object>().FirstOrDefault();
            if (firstExtenFirm == null)
                return string.Empty;
            long firmID;
            firmID = DBRepository.GetValue<long>(firstExtenFirm, "FIRM_ID");
            var firms = repository.GetAllFirm();
            // Finds the firm among all firms from GetAllFirm by comparing FIRM_ID values through
            // DBRepository's named-value accessor.
            var firm = firms.Cast<object>().FirstOrDefault(f => DBRepository.GetValue<long>(f, "FIRM_ID") == firmID);
            var innStr = DBRepository.GetStringValue(firm, "FIRM_INN");
            return innStr;
        }
    }
}
