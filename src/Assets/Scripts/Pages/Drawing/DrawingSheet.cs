/*
 * Grid canvas of 14 by 12 cells, 71 units each, on which pointer positions place or erase figure
 * sprites. ProceedMousePosition maps a screen point to sheet-local coordinates and then to cell
 * indices, and acts only when the cell differs from the last one visited. In Drawing mode it
 * toggles or replaces figures; in Erasing mode it removes them. Each figure in _figures owns one
 * child UISprite, which is destroyed whenever the figure is removed or the sheet is cleared.
 */
using UnityEngine;
using Assets.FenvilorLib.Unity3D.Input;
using System.Collections.Generic;
using System;

namespace Assets.Scripts.Pages.Drawing
{
    public class DrawingSheet : MonoBehaviour
    {
        /// <summary>
        /// Grid size matches the sheet rect: 71 × 14 = 994 and 71 × 12 = 852.
        /// </summary>
        private const int CellSize = 71;
        private const int CellCountH = 14;
        private const int CellCountV = 12;
        private const int ChildrenDepth = 0;

        /// <summary>
        /// Drawing needs a figure type present in MasksMap, because CreateSpriteForFigure looks it
        /// up there.
        /// </summary>
        private GameFigure _figureType = GameFigure.None;
        private GameColor _figureColor = GameColor.None;
        private GameMode _mode = GameMode.None;

        public SaveScreenshot ScreenshotSaver;
        public MouseController MouseController;

        public UIAtlas Atlas;

        public PointerManipulationReporter TouchReporter;

        [HideInInspector]
        public int ActiveCellIndexH = -1;
        [HideInInspector]
        public int ActiveCellIndexV = -1;

        private readonly List<Figure> _figures = new List<Figure>();
        private Transform _transform;

        public bool IsEmpty
        {
            get
            {
                return _figures.Count < 1;
            }
        }

        public GameFigure FigureType
        {
            get { return _figureType; }
            set { _figureType = value; }
        }

        public GameColor FigureColor
        {
            get { return _figureColor; }
            set { _figureColor = value; }
        }

        public GameMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        private void OnEnable()
        {
            // Resets the color to White on every enable, matching the white ColorButton
            // highlighted in its own OnEnable.
            _figureColor = GameColor.White;           
        }

        private void Awake()
        {
            _transform = transform;
        }

        private Rect GetSheetRect()
        {
            // Centered on the local origin: x runs from -497 to 497 and y from -426 to 426.
            return new Rect(-497.0f, -426, 994f, 852f);
        }

        /// <summary>
        /// Plays the sound even when a figure is removed. The outcomes are: no overlap creates a
        /// figure; an overlap whose first figure has the same type and color is removed, which
        /// toggles it off; any other overlap is replaced by the new figure.
        /// </summary>
        private void AddFigure(int cellHorizontalIndex, int cellVerticalIndex)
        {
            Application.AppMediaPlayer.PlaySound(MediaPlayer.PlaceShapeSound, false);
            var figuresToRemove = FindFigures(cellHorizontalIndex, cellVerticalIndex);

            if (figuresToRemove.Count == 0)
            {
                CreateFigure(cellHorizontalIndex, cellVerticalIndex, CreateSpriteForFigure());
            }
            else
            {
                // Only the first overlapping figure is compared. All overlapping figures are
                // removed either way.
                if (figuresToRemove[0].FigureType == FigureType &&
                    figuresToRemove[0].FigureColor == _figureColor)
                {
                    RemoveFigures(figuresToRemove);
                }
                else
                {
                    RemoveFigures(figuresToRemove);
                    CreateFigure(cellHorizontalIndex, cellVerticalIndex, CreateSpriteForFigure());
                }
            }
        }

        private void DeleteFigure(int cellHorizontalIndex, int cellVerticalIndex)
        {
            Application.AppMediaPlayer.PlaySound(MediaPlayer.EraseSound, false);
            var figuresToRemove = FindFigures(cellHorizontalIndex, cellVerticalIndex);
            
            if (figuresToRemove.Count > 0)
            {
                RemoveFigures(figuresToRemove);
            }
        }

        private UISprite CreateSpriteForFigure()
        {
            var figureSprite = NGUITools.AddChild<UISprite>(gameObject);

            var spriteName = DataManager.MasksMap[_figureType];
            spriteName = spriteName + "_" + _figureColor.ToString().ToLower();
            figureSprite.atlas = Atlas;
            figureSprite.spriteName = spriteName;
            figureSprite.width = figureSprite.height = CellSize;
            figureSprite.depth = ChildrenDepth;

            return figureSprite;
        }

        /// <summary>
        /// Bounds come from the current _figureType and not from each stored figure's type, so what
        /// counts as an overlap depends on the shape about to be placed.
        /// </summary>
        private List<Figure> FindFigures(int indexX, int indexY)
        {
            return _figures.FindAll(obj =>
            {
                var bounds = Figure.CalculateBorder(indexX, indexY, _figureType);
                return obj.Overlaps(bounds);
            });
        }

        private void RemoveFigures(List<Figure> figuresToDelete)
        {
            // Iterates the separate FindAll result, so removing items from _figures inside the
            // loop does not modify the collection being enumerated.
            figuresToDelete.ForEach(figure =>
            {
                // DestroyImmediate removes the sprite at once instead of at the end of the frame.
                DestroyImmediate(figure.Sprite.gameObject);
                _figures.Remove(figure);
            });
        }

        private void CreateFigure(int indexX, int indexY, UISprite sprite)
        {
            var newFigure = new Figure(sprite, indexX, indexY, _figureType, _figureColor);

            _figures.Add(newFigure);
            var spritePosition = sprite.transform.localPosition;
            // Offsets from the sprite's current local position use integer halves 7 and 6. For
            // example, a center x of 9 shifts the sprite by (9 − 7) × 71 = 142.
            spritePosition.x = spritePosition.x + ((newFigure.CenterCoordInCells.x - CellCountH / 2) * CellSize);
            spritePosition.y = spritePosition.y + ((newFigure.CenterCoordInCells.y - CellCountV / 2) * CellSize);
            sprite.transform.localPosition = spritePosition;
        }

        private int LocalXToCellHorizontalIndex(float x)
        {
            // Examples: x = -497 gives 0, x = 0 gives floor(497/71) = 7, and x = 496.9 gives 13.
            // Rect.Contains excludes xMax, so 14 never occurs.
            return Mathf.FloorToInt((x - GetSheetRect().x) / CellSize);
        }

        private int LocalYToCellVerticalIndex(float y)
        {
            // Rows count upward from the bottom edge: y = -426 gives 0, and y just under 426 gives
            // 11.
            return Mathf.FloorToInt((y - GetSheetRect().y) / CellSize);
        }

        public void Init()
        {
            MouseController.InitController();
        }

        public void SaveContentToFile()
        {
            ScreenshotSaver.CaptureScreen();
        }

        public void ProceedMousePosition(Vector3 position)
        {
            Vector3 pointerWorld = Camera.main.ScreenToWorldPoint(position);
            Vector3 local = _transform.InverseTransformPoint(pointerWorld);

            // Points outside the sheet are ignored and leave the active cell unchanged.
            if (!GetSheetRect().Contains(local))
            {
                return;
            }

            var indexX = LocalXToCellHorizontalIndex(local.x);
            var indexY = LocalYToCellVerticalIndex(local.y);

            // Acting only on entering a new cell keeps a drag held over one cell from toggling its
            // figure repeatedly. In mode None the indices still update, but nothing else happens.
            if (indexX != ActiveCellIndexH || indexY != ActiveCellIndexV)
            {
                ActiveCellIndexH = indexX;
                ActiveCellIndexV = indexY;
                switch (_mode)
                {
                    case GameMode.Drawing:
                        AddFigure(ActiveCellIndexH, ActiveCellIndexV);
                        break;

                    case GameMode.Erasing:
                        DeleteFigure(ActiveCellIndexH, ActiveCellIndexV);
                        break;
                }
            }
        }

        public void ResetSheetPosition()
        {
            MouseController.ResetSheetPosition();
        }

        public void Clear()
        {
            // Destroys every sprite first, then empties the list.
            _figures.ForEach(figure =>
            {
                DestroyImmediate(figure.Sprite.gameObject);
            });

            _figures.Clear();
        }

        public void Lock()
        {
            // Sets both MouseController flags. DrawingPageController calls this when a popup or
            // toast appears.
            MouseController.Dragging = true;
            MouseController.RestrictToDraw = true;
        }
    }
}
