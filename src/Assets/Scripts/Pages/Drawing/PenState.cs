/*
 * Declares plain enumerations for the drawing page's pen mode, figure shape, colour and theme,
 * each numbered from zero in declaration order.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing
{
    public enum GameMode
    {
        Drawing, Erasing, None
    }

    public enum GameFigure
    {
        SmallLeftTopSector, SmallRightTopSector,
        SmallRightBotSector, SmallLeftBotSector,
        
        SmallLeftTopTriangle, SmallRightTopTriangle,
        SmallRightBotTriangle, SmallLeftBotTriangle,

        SmallSquare,

        /// <summary>
        /// Listed last, so None has value 9, equal to the number of real figures above it.
        /// </summary>
        None
    }

    public enum GameColor
    {
        /// <summary>
        /// None is last with value 8, matching the count of real colours.
        /// </summary>
        White, Red, Orange, Yellow, Green, Blue, Purple, Black, None
    }

    public enum GameTheme
    {
        /// <summary>
        /// Themes have no None member.
        /// </summary>
        Aircraft, Animals, Birds, Desserts, Food, Kitchen, Plants, Ships,
        Transport, Underwater
    }
}
