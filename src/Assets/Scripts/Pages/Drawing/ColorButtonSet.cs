/*
 * Passes color and mode notifications from the drawing controller to every color button in the
 * array, so each button can redraw as selected or unselected.
 */
using Assets.Scripts.Pages.Drawing.ControllButtons;
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing
{
    public class ColorButtonSet : MonoBehaviour
    {
        public ColorButton[] ColorButtons;

        public void OnColorChanged(GameColor newColor)
        {
            foreach (var colorButton in ColorButtons)
            {
                colorButton.OnColorChanged(newColor);
            }
        }

        public void OnModeChanged()
        {
            // A mode change resets every color button, whatever color was selected.
            foreach (var colorButton in ColorButtons)
            {
                colorButton.OnGameModeChanged();
            }
        }
    }
}
