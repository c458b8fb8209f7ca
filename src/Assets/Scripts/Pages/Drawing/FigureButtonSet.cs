/*
 * Passes figure, color and mode changes on to every button in FigureButtons, in array order. The
 * eraser button gets only mode changes, after all the figure buttons.
 */
using Assets.Scripts.Pages.Drawing.ControllButtons;
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing
{
    public class FigureButtonSet : MonoBehaviour
    {
		public FigureButton[] FigureButtons;

        public EraserButton EraserButton;

        public void OnFigureChanged(GameFigure newFigure)
        {
            foreach (FigureButton figureButton in FigureButtons)
            {
                figureButton.OnFigureChanged(newFigure);
            }
        }

        public void OnColorChanged(GameColor newColor)
        {
            foreach (FigureButton figureButton in FigureButtons)
            {
                figureButton.OnColorChanged(newColor);
            }
        }

        public void OnModeChanged(GameMode newMode)
        {
            foreach (FigureButton figureButton in FigureButtons)
            {
                figureButton.OnGameModeChanged(newMode);
            }
            // Runs after the loop, so a null FigureButtons array throws before the eraser is told
            // about the mode.
            EraserButton.OnGameModeChanged(newMode);
        }
    }
}
