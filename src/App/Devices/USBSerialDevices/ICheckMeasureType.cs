/*
 * Numbers the measure types explicitly from 0 to 7, so each keeps a fixed integer value.
 */
using FTD2XX_NET;

namespace ZalsaTia.App.Devices.USBSerialDevices
{
    public enum ICheckMeasureType
    {
        IRON = 0,
        IODINE = 1,
        ZINK = 2,
        CAROTENE = 3,
        CHROMA = 4,
        AQUA = 5,
        EGG = 6,
        FLUORO = 7
    }
}
