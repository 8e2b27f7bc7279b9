/*
 * Declares the ad type enum, whose only member is NONE.
 */
namespace CurvyPath
{
    public enum ADTYPE
    {
        NONE
    }
}
