using System.ComponentModel;

namespace GisGkhHttp.Model.Device.Enums
{
    // 21   DeviceMetering_2_1_1_1    Актуальность плановой поверки    значения параметра «Метод М7 InstallationInfo»
    public enum InstallationPlaces
    {
        [Description("Не установлено")]
        NONE,
        [Description("На входе/На подающем трубопроводе")]
        INPUT,
        [Description("На выходе/На обратном трубопроводе")]
        OUTPUT,
    }
}
