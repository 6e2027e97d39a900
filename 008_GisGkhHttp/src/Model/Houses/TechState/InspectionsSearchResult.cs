using GisGkhHttp.Helpers.Data;
using System.Collections.Generic;

namespace GisGkhHttp.Model.Houses.TechState
{
    /// <summary>
    /// Результат поиска обследований 
    /// </summary>
    public class InspectionsSearchResult : IResource
    {
        /// <summary>
        /// Items starts empty so that a response without "items" still gives a usable list. An
        /// explicit JSON null would replace it.
        /// </summary>
        public InspectionsSearchResult()
        {
            Items = new List<InspectionDto>();
        }

        /// <summary>
        /// Уникальный номер дома
        /// </summary>
        public string[] GuidHouse { get; set; }

        /// <summary>
        /// Общее кол-во найденных обследований 
        /// </summary>
        public int? Total { get; set; }
        
        /// <summary>
        /// Обследования
        /// </summary>
        public List<InspectionDto> Items { get; set; }
        
    }
}
