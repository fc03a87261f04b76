/*
 * iOS screen scale factors numbered from 1; zero matches no member.
 */
namespace DallaVex
{
    public enum ScreenDensityiOS
    {
        ONE = 1,
        TWO = 2,
        THREE = 3
    }
}
