/*
 * Holds an array of all NSI work entries and two internal lists of organization works, split into
 * actual and non-actual ones.
 */
using GisGkhHttp.Data.NsiCustom;
using GisGkhHttp.Model.Nsi;
using System.Collections.Generic;

namespace GisGkhHttp.Data.OrganizationWork
{
    public class ListWork
    {
        public NsiDefaultType[] AllWorks { get; set; }

        internal List<DataOrganizationWork> ActualWorks { get; set; }

        internal List<DataOrganizationWork> NonActualWorks { get; set; }        
    }
}
