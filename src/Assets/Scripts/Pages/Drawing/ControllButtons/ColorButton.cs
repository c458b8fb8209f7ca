/*
 * Toggle button for one drawing color. A click reports its color to DrawingPageController, which
 * calls back through ColorButtonSet so that only the matching button shows as active.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing.ControllButtons
{
    public sealed class ColorButton : ToggleImageButton
    {
        public GameColor Color;
        public DrawingPageController DrawingPageController;

        private void OnEnable()
        {
            // The white button starts highlighted, matching DrawingSheet, which resets its color
            // to White in its own OnEnable. Awake has already captured the default sprite by this
            // point.
            if (Color == GameColor.White)
            {
                OnColorChanged(GameColor.White);
            }
            else
            {
                ReturnToUsualState();
            }
        }

        public void OnGameModeChanged()
        {
            ReturnToUsualState();
        }

        public void OnColorChanged(GameColor newColor)
        {
            // Non-matching buttons go back to the default sprite, and the matching one takes its
            // hover sprite.
            if (Color != newColor)
            {
                ReturnToUsualState();
            }
            else
            {
                ChangeState();
            }
        }

        protected override void ClickBehaviour()
        {
            DrawingPageController.OnColorChanged(Color);
        }
    }
}
