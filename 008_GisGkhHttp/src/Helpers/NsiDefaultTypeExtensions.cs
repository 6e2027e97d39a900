using System;
using System.Linq;
using GisGkhHttp.Model.Nsi;

namespace GisGkhHttp
{
    public static class NsiDefaultTypeExtensions
    {
        /// <summary>
        /// Reads the entry again from the organization's dictionary nsiObjectName: the entry with the
        /// same guid and the given status, else the one named name with that status (a restored
        /// entry may come back under a new guid).
        /// </summary>
        public static NsiDefaultType Update(this NsiDefaultType entry, ProfileDataHelper dataHelper, string name, string nsiObjectName, NsiStatus status)
        {
            var tree = dataHelper.Service.GetOrgNsiRootsAndChilds(nsiObjectName) ?? new NsiDefaultType[0];
            var found = tree.FirstOrDefault(p => p.Guid == entry.Guid && p.Status == status)
                ?? tree.FirstOrDefault(p => $"{p.FieldValue2}" == name && p.Status == status);
            if (found == null)
            {
                throw new Exception($"В справочнике \"{nsiObjectName}\" не найден элемент \"{name}\" в статусе {status}");
            }
            return found;
        }
    }
}
