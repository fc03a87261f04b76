/*
 * Android density buckets numbered from 1, so zero matches no member.
 */
namespace DallaVex
{
    public enum ScreenDensityAndroid
    {
        MDPI = 1,
        HDPI = 2,
        XHDPI = 3,
        XXHDPI = 4,
        XXXHDPI = 5
    }
}
