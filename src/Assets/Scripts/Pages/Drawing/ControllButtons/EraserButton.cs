/*
 * Eraser toggle: a click asks the controller to switch to erasing, and OnGameModeChanged
 * highlights the button only while the mode is Erasing.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing.ControllButtons
{
    public class EraserButton : ToggleImageButton
    {
        public void OnGameModeChanged(GameMode mode)
        {
            if (mode == GameMode.Erasing)
            {
                ChangeState();
            }
            else
            {
                ReturnToUsualState();
            }
        }

        public DrawingPageController DrawingPageController;

        protected override void ClickBehaviour()
        {
            // Passes true, so the controller's early return for false is never reached from this
            // button.
            DrawingPageController.OnEraserSwitchedOn(true);
        }
    }
}
