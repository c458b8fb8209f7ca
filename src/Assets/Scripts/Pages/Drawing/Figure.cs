/*
 * Holds one drawn shape on a grid of cells: its sprite, type, color and a center point in cell
 * units, and builds a square border around that center for overlap tests. The center is the cell
 * index plus a per-type offset from FigureOffsetInIndexes. The side length of the border comes
 * from FigureSizes. Every listed type has size 1 and offset (0.5, 0.5), so a figure at cell (3, 4)
 * is centered at (3.5, 4.5) and its border is Rect(3, 4, 1, 1). CalculateBorder does the same math
 * from indexes alone, without building a Figure.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Pages.Drawing
{
    public class Figure
    {
        private readonly UISprite _sprite;
        private readonly Vector2 _centerCoordInCells;
        private readonly GameFigure _figureType;
        private readonly GameColor _figureColor;

        /// <summary>
        /// Shared side length, in cells, that every type in FigureSizes maps to.
        /// </summary>
        private static readonly int FigureSize = 1;
        /// <summary>
        /// A half-cell offset that moves a cell index to the middle of that cell.
        /// </summary>
        private static readonly Vector2 FigureOffset = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Side length of each type's square border, in cells; GetBorder and CalculateBorder throw
        /// KeyNotFoundException for a type missing here.
        /// </summary>
        public static readonly Dictionary<GameFigure, int> FigureSizes = new Dictionary<GameFigure, int> {
            { GameFigure.SmallLeftTopSector, FigureSize },
            { GameFigure.SmallRightTopSector, FigureSize },
            { GameFigure.SmallRightBotSector, FigureSize },
            { GameFigure.SmallLeftBotSector, FigureSize },
            { GameFigure.SmallLeftTopTriangle, FigureSize },
            { GameFigure.SmallRightTopTriangle, FigureSize },
            { GameFigure.SmallRightBotTriangle, FigureSize },
            { GameFigure.SmallLeftBotTriangle, FigureSize },
            { GameFigure.SmallSquare, FigureSize },
            { GameFigure.None, FigureSize }
        };

        /// <summary>
        /// Offset added to the cell index to get a figure's center; every type shares the same
        /// half-cell offset.
        /// </summary>
        public static readonly Dictionary<GameFigure, Vector2> FigureOffsetInIndexes = new Dictionary<GameFigure, Vector2> {
            { GameFigure.SmallLeftTopSector, FigureOffset },
            { GameFigure.SmallRightTopSector, FigureOffset },
            { GameFigure.SmallRightBotSector, FigureOffset },
            { GameFigure.SmallLeftBotSector, FigureOffset },
            { GameFigure.SmallLeftTopTriangle, FigureOffset },
            { GameFigure.SmallRightTopTriangle, FigureOffset },
            { GameFigure.SmallRightBotTriangle, FigureOffset },
            { GameFigure.SmallLeftBotTriangle, FigureOffset },
            { GameFigure.SmallSquare, FigureOffset },
            { GameFigure.None, FigureOffset }
        };


        public Figure(UISprite sprite, int indexHorizontal, int indexVertical, GameFigure figureType, GameColor figureColor)
        {
            _sprite = sprite;
            _figureType = figureType;
            _figureColor = figureColor;

            // A type missing from the offset table leaves the center at (0, 0) instead of
            // throwing.
            if (FigureOffsetInIndexes.ContainsKey(FigureType))
            {
                Vector2 offset = FigureOffsetInIndexes[FigureType];
                // For example, indexes (3, 4) with offset (0.5, 0.5) give center (3.5, 4.5).
                _centerCoordInCells = new Vector2(indexHorizontal + offset.x, indexVertical + offset.y);
            }
        }

        public UISprite Sprite { get { return _sprite; } }

        public Vector2 CenterCoordInCells { get { return _centerCoordInCells; } }

        public GameFigure FigureType { get { return _figureType; } }

        public GameColor FigureColor { get { return _figureColor; } }


        /// <summary>
        /// Builds a square of side FigureSizes[type] centered on the center point; center (3.5,
        /// 4.5) with size 1 gives x = 3.5 - 0.5 = 3, y = 4, width and height 1.
        /// </summary>
        private Rect GetBorder()
        {
            int figureSize = FigureSizes[_figureType];
            return new Rect(CenterCoordInCells.x - figureSize / 2.0f, CenterCoordInCells.y - figureSize / 2.0f,
                figureSize, figureSize);
        }

        /// <summary>
        /// Unity's Rect.Overlaps uses strict comparisons, so two borders in neighbouring cells that
        /// only share an edge do not count as overlapping.
        /// </summary>
        public bool Overlaps(Rect rect)
        {
            return GetBorder().Overlaps(rect);
        }

        /// <summary>
        /// Gives the same rect as a Figure built with these arguments would, for example (3, 4)
        /// gives Rect(3, 4, 1, 1); unlike the constructor, it throws for a type missing from either
        /// table.
        /// </summary>
        public static Rect CalculateBorder(int indexHorizontal, int indexVertical, GameFigure figureType)
        {
            Vector2 offset = FigureOffsetInIndexes[figureType];
            int figureSize = FigureSizes[figureType];
            return new Rect(indexHorizontal + offset.x - figureSize / 2.0f, indexVertical + offset.y - figureSize / 2.0f,
                figureSize, figureSize);
        }
    }
}
