/*
 * Declares static NsiResource descriptors for metering-device reference lists under
 * "/nsi/devices", all built by ToUrl with no tokens.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class NsiDeviceService
    {
        /// <summary>
        /// Concatenates "/nsi/devices" with the suffix; "/types" gives "/nsi/devices/types".
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/nsi/devices" + part;
        }

        /**
         * Получить справочник коммунальных ресурсов
         */
        public static NsiResource MunicipalResource =
                new NsiResource(ToUrl("/municipal/resources"));

        /// <summary>
        /// Resolves to "/nsi/devices/municipal/services", beside the municipal/resources path of
        /// MunicipalResource.
        /// </summary>
        public static NsiResource MunicipalServices =
                new NsiResource(ToUrl("/municipal/services"));

        /**
         * Получить список типов устройств учёта
         */
        public static NsiResource DeviceTypesResource =
                new NsiResource(ToUrl("/types"));

        /**
         * Получить список интервалов межповерочного интервала
         */
        public static NsiResource DeviceCalibrationIntervalResource =
                new NsiResource(ToUrl("/calibration/intervals"));

        /**
         * Получить список видов принципов действия приборов учёта
         */
        public static NsiResource ActualDeviceOperationPrincipleTypeResource =
                new NsiResource(ToUrl("/operation/principle/actual/types"));

        /// <summary>
        /// Resolves to "/nsi/devices/operation/principle/types";
        /// ActualDeviceOperationPrincipleTypeResource inserts an actual segment before types.
        /// </summary>
        public static NsiResource DeviceOperationPrincipleTypeResource =
                new NsiResource(ToUrl("/operation/principle/types"));

        public static NsiResource DeviceMountTypeResource =
                new NsiResource(ToUrl("/mount/types"));

        public static NsiResource DeviceConnectionTypeResource =
                new NsiResource(ToUrl("/connection/types"));

        public static NsiResource DeviceTariffTypeResource =
                new NsiResource(ToUrl("/tariff/types"));

        /// <summary>
        /// Resolves to "/nsi/devices/energy/metering/types"; the path says energy where the field
        /// name says Electricity.
        /// </summary>
        public static NsiResource ElectricityMeteringType =
                new NsiResource(ToUrl("/energy/metering/types"));

        /// <summary>
        /// The suffix starts with its own device segment, so the result is
        /// "/nsi/devices/device/archiving/reasons".
        /// </summary>
        public static NsiResource DeviceArchivingReasonResource =
                new NsiResource(ToUrl("/device/archiving/reasons"));

        public static NsiResource DeviceFailureCauseResource =
                new NsiResource(ToUrl("/failure/causes"));

    }
}
