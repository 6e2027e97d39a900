/*
 * Loads lookup tables for export: a fixed boolean mapping plus dictionaries of repository rows
 * keyed by their ID. The dictionaries must start empty, since adding a key that is already present
 * throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;


namespace ObmeVio.Xml
{
    partial class Export2Xml112
    {
        public void LoadDictionaries()
        {
            DBRepository rep = RepositoryFactory.CreateRepository();
            dictBoolValues.Add(0, new { INDEX = 2, VALUE = "нет" });
            dictBoolValues.Add(1, new { INDEX = 1, VALUE = "да" });
            FillDict(dictCoatingType, rep.GetAllCoatingType(), "COATINGTYPE");
            FillDict(dictHomeType, rep.GetAllHomeType(), "HOMETYPE");
            FillDict(dictWallType, rep.GetAllTypeWalls(), "TYPEWALLS");
            FillDict(dictFirms, rep.GetAllFirm(), "FIRM");
            FillDict(dictORGN, rep.GetAllOGRN(), "OGRN");
            // Adds key 0 with a null value; Add throws if a loaded row already has ID 0.
            dictFirms.Add(0, null);
            dictORGN.Add(0, null);
        }

        private void FillDict(Dictionary<long, object> dictionary, IBindingList bList, string tableName)
        {
            foreach (Object item in bList)
            {
                // Reads the ID column named by the table name plus "_ID", e.g. "FIRM" gives
                // FIRM_ID.
                dictionary.Add(DBRepository.GetValue<long>(item, tableName + "_ID"), item);
            }
        }
    }
}
