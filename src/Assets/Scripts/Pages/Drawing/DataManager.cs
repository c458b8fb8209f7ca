/*
 * Static lookup tables from GameFigure to sprite-name fragments. MasksMap gives the mask base
 * names that DrawingSheet uses for placed figures, and FigureImagesMap gives the prefixes that
 * FigureButton uses for its button sprites. Both tables are filled once in the static constructor
 * and cover the same nine figures.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Pages.Drawing
{
    public static class DataManager
    {
        static DataManager()
        {
            // DrawingSheet appends "_" and the lowercase color, so SmallSquare with White becomes
            // "mask_square_white". Any figure not listed, such as GameFigure.None, throws on
            // lookup.
            MasksMap = new Dictionary<GameFigure, string>
            {
                {GameFigure.SmallLeftTopSector, "mask_circle_1"},
                {GameFigure.SmallRightTopSector, "mask_circle_3"},
                {GameFigure.SmallRightBotSector, "mask_circle_4"},
                {GameFigure.SmallLeftBotSector, "mask_circle_2"},

                {GameFigure.SmallLeftTopTriangle, "mask_triangle_4"},
                {GameFigure.SmallRightBotTriangle, "mask_triangle_2"},
                {GameFigure.SmallRightTopTriangle, "mask_triangle_1"},
                {GameFigure.SmallLeftBotTriangle, "mask_triangle_3"},

                {GameFigure.SmallSquare, "mask_square"}
            };

            // The suffixes do not line up with MasksMap: SmallLeftTopTriangle is "mask_triangle_4"
            // there but "triangle_1" here, so the two tables cannot be derived from each other.
            FigureImagesMap = new Dictionary<GameFigure, string>
            {
                {GameFigure.SmallLeftTopSector, "circle_1"},
                {GameFigure.SmallRightTopSector, "circle_3"},
                {GameFigure.SmallRightBotSector, "circle_4"},
                {GameFigure.SmallLeftBotSector, "circle_2"},

                {GameFigure.SmallLeftTopTriangle, "triangle_1"},
                {GameFigure.SmallRightBotTriangle, "triangle_4"},
                {GameFigure.SmallRightTopTriangle, "triangle_3"},
                {GameFigure.SmallLeftBotTriangle, "triangle_2"},

                {GameFigure.SmallSquare, "square"}
            };
        }

        public static readonly Dictionary<GameFigure, string> MasksMap;
        public static readonly Dictionary<GameFigure, string> FigureImagesMap;
    }
}
