/*
 * Holds thirteen on/off choices for the technical-state data to load: twelve inspection kinds and
 * an overall state assessment, each drawn through a Boolean type converter. ToString reports "Да"
 * when Equals finds any flag on and "Нет" otherwise. The parameterless constructor switches on the
 * twelve inspection flags and leaves TechStates at its default of false. The constructor taking a
 * HouseTechState copies those twelve flags instead, and it also leaves TechStates false. Unlike
 * OJF and VAQOCRAS, this class has no PropertyGridInitialExpanded attribute.
 */
using System.ComponentModel;
using FenveVik.Controls;
using FenveVik.Controls.Elements;
using System;

namespace GkhImport.FormSetting.Elements
{
    public class OJFTechState
    {
        [DisplayName("Осмотр крыши с мягкой кровлей")]
        [Description("Осмотр крыши с мягкой кровлей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsONE { get; set; }

        [DisplayName("Осмотр крыши с жесткой кровлей")]
        [Description("Осмотр крыши с жесткой кровлей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTWO { get; set; }

        [DisplayName("Осмотр мест общего пользования и подвальных помещений")]
        [Description("Осмотр мест общего пользования и подвальных помещений")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTHREE { get; set; }

        [DisplayName("Осмотр наружных каменных конструкций крупнопанельного дома")]
        [Description("Осмотр наружных каменных конструкций крупнопанельного дома")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsFOUR { get; set; }

        [DisplayName("Осмотр наружных каменных конструкций кирпичного дома")]
        [Description("Осмотр наружных каменных конструкций кирпичного дома")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsFIVE { get; set; }

        [DisplayName("Осмотр наружных конструкций деревянного дома")]
        [Description("Осмотр наружных конструкций деревянного дома")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsSIX { get; set; }

        [DisplayName("Осмотр электрических сетей")]
        [Description("Осмотр электрических сетей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsSEVEN { get; set; }

        [DisplayName("Осмотр инженерных сетей")]
        [Description("Осмотр инженерных сетей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsEIGHT { get; set; }

        [DisplayName("Осмотр вентканалов и дымоходов")]
        [Description("Осмотр вентканалов и дымоходов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsNINE { get; set; }

        [DisplayName("Осмотр печей")]
        [Description("Осмотр печей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTEN { get; set; }

        [DisplayName("Внутриквартирный осмотр")]
        [Description("Внутриквартирный осмотр")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsELEVEN { get; set; }

        [DisplayName("Осмотр мусоропровода")]
        [Description("Осмотр мусоропровода")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTWELVE { get; set; }

        /// <summary>
        /// Neither constructor nor SetFields assigns this flag, so it stays false until its setter
        /// is called.
        /// </summary>
        [DisplayName("Оценка состояния")]
        [Description("Оценка состояния")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean TechStates { get; set; }

        /// <summary>
        /// The text shown for the object, based on Equals.
        /// </summary>
        public override string ToString()
        {
            return Equals() ? "Да" : "Нет";
        }

        /// <summary>
        /// Checks the thirteen flags in order and returns true at the first one set. It returns
        /// false only when all are off. A fresh default instance therefore gives true, because its
        /// twelve inspections start on. It takes no arguments and does not compare two objects.
        /// </summary>
        public bool Equals()
        {
            if (InspectionsONE) return true;
            else if (InspectionsTWO) return true;
            else if (InspectionsTHREE) return true;
            else if (InspectionsFOUR) return true;
            else if (InspectionsFIVE) return true;
            else if (InspectionsSIX) return true;
            else if (InspectionsSEVEN) return true;
            else if (InspectionsEIGHT) return true;
            else if (InspectionsNINE) return true;
            else if (InspectionsTEN) return true;
            else if (InspectionsELEVEN) return true;
            else if (InspectionsTWELVE) return true;
            else if (TechStates) return true;
            else return false;
        }

        /// <summary>
        /// Twelve flags are set to true. TechStates stays false, yet Equals still returns true.
        /// </summary>
        public OJFTechState()
        {
            InspectionsONE = true;
            InspectionsTWO = true;
            InspectionsTHREE = true;
            InspectionsFOUR = true;
            InspectionsFIVE= true;
            InspectionsSIX = true;
            InspectionsSEVEN = true;
            InspectionsEIGHT = true;
            InspectionsNINE = true;
            InspectionsTEN = true;
            InspectionsELEVEN = true;
            InspectionsTWELVE = true;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so no flag is set to true
        /// first. The twelve inspections take the values from export, and TechStates keeps the
        /// Boolean default of false. If every copied flag is false, Equals returns false and
        /// ToString gives "Нет".
        /// </summary>
        public OJFTechState(HouseTechState export) 
        {
            SetFields(this, export);
        }

        /// <summary>
        /// This method is private, so only the copying constructor uses it. Each InspectionsN flag
        /// is copied one-for-one from the member of export with the same name.
        /// </summary>
        private static void SetFields(OJFTechState import, HouseTechState export)
        {
            import.InspectionsONE = export.InspectionsONE;
            import.InspectionsTWO = export.InspectionsTWO;
            import.InspectionsTHREE = export.InspectionsTHREE;
            import.InspectionsFOUR = export.InspectionsFOUR;
            import.InspectionsFIVE = export.InspectionsFIVE;
            import.InspectionsSIX = export.InspectionsSIX;
            import.InspectionsSEVEN = export.InspectionsSEVEN;
            import.InspectionsEIGHT = export.InspectionsEIGHT;
            import.InspectionsNINE = export.InspectionsNINE;
            import.InspectionsTEN = export.InspectionsTEN;
            import.InspectionsELEVEN = export.InspectionsELEVEN;
            import.InspectionsTWELVE = export.InspectionsTWELVE;
        }

    }
}
