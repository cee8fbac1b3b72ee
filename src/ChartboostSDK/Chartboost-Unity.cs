/*
 * Enum types for the Chartboost plugin: status bar handling, player level categories, and reasons
 * an ad click failed.
 */
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore = 0,
        RespectButtons,
        Respect
    }

    public enum CBLevelType
    {
        /// <summary>
        /// Numbering starts at 1, so CURRENT_AREA is 2.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL
    }

    public enum CBClickError
    {
        UriInvalid = 0,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }
}
