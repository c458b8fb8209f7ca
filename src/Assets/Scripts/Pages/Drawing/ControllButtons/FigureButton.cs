/*
 * Toggle button for one figure shape. Its sprites are built from the figure's image prefix and the
 * current color. A click reports the figure to the controller, and the controller's callbacks then
 * set the highlight according to figure, color and mode.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing.ControllButtons
{
    public sealed class FigureButton : ToggleImageButton
    {
        public GameFigure Figure;
        public DrawingPageController DrawingPageController;

        protected override void ClickBehaviour()
        {
            DrawingPageController.OnFigureChanged(Figure);
        }

        /// <summary>
        /// Unlike the base version, the usual state is the color-specific shadow sprite that
        /// OnColorChanged stored in disabledSprite, and the size is left unchanged.
        /// </summary>
        protected override void ReturnToUsualState()
        {
            ImageButton.normalSprite = ImageButton.disabledSprite;
            BackgroundSprite.spriteName = ImageButton.normalSprite;
            IsActive = false;
        }

        public void OnColorChanged(GameColor color)
        {
            // Throws for a figure missing from FigureImagesMap. For SmallSquare and White this
            // builds "cut_square_white_shadow" and "cut_square_white_light".
            string figureImagePrefix = DataManager.FigureImagesMap[Figure];
            string disabledState = string.Format("cut_{0}_{1}_shadow", figureImagePrefix, color.ToString().ToLower());
            string activeState = string.Format("cut_{0}_{1}_light", figureImagePrefix, color.ToString().ToLower());
            // Keeps the highlight if the button is already active, so a color change does not
            // clear the selected figure.
            ImageButton.normalSprite = IsActive ? activeState : disabledState;
            // disabledSprite stores the inactive sprite that ReturnToUsualState restores.
            ImageButton.disabledSprite = disabledState;
            ImageButton.pressedSprite = activeState;
            ImageButton.hoverSprite = activeState;

            BackgroundSprite.spriteName = ImageButton.normalSprite;
        }

        public void OnGameModeChanged(GameMode mode)
        {
            // Only leaving Drawing clears the highlight. Entering Drawing leaves the highlight to
            // OnFigureChanged.
            if (mode != GameMode.Drawing)
            {
                ReturnToUsualState();
            }
        }

        public void OnFigureChanged(GameFigure newFigure)
        {
            if (Figure != newFigure)
            {
                ReturnToUsualState();
            }
            else
            {
                ChangeState();
            }
        }
    }
}
