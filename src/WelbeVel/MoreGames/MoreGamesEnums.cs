/*
 * Declares a serializable struct of banner fields (ids, links, messages, button colors, a featured
 * flag) and three small enums.
 */
using System;
using UnityEngine;

namespace WelbeVel.MoreGames
{
    [Serializable]
    public struct AdBannerData
    {
        public string BundleID;
        public string Name;

        public string MarketLink;

        public string IconURL;
        public string ImageURL;

        public int AdID;

        public bool IsFeatured;

        public string InstallMessage;
        public Color ButtonColor;
        public Color ButtonTextColor;

        public string UpdateMessage;
    }

    public enum ScreenOrientationType { Landscape, Portrait }

    /// <summary>
    /// Values are distinct powers of two, so they can be combined bitwise; for example, Left | Up
    /// gives 5. No [Flags] attribute is declared.
    /// </summary>
    public enum TweenDirection
    {
        None  = 0,
        Left  = 1, Right = 2, Up = 4, Down = 8,
    }

    public enum TweenRotationDirection { Clockwise, CounterClockwise }
}
