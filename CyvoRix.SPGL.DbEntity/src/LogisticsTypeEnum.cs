/*
 * Two logistics types; express is 0, so it is the enum's default value.
 */
namespace CyvoRix.SPGL.DbEntity
{
    public enum LogisticsTypeEnum
    {
        express = 0,
        fetch = 1
    }
}
