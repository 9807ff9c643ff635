using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enum representing layout gravity.  Used to specify where popups should
    /// be displayed on Android.
    /// </summary>
    /// <remarks>
    /// These values must match Gravity.java from the Android SDK
    /// </remarks>
    public enum Gravity
    {
        /// <summary>
        /// These are Android Gravity bit flags and can be OR-combined, e.g. TOP | CENTER_HORIZONTAL
        /// = 48 | 1 = 49.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
}
