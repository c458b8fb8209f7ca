/*
 * Coordinates the drawing page. Color, figure and eraser clicks update DrawingSheet's color,
 * figure and mode, and push the new state back to ColorButtonSet and FigureButtonSet. Done either
 * returns at once for an empty sheet or opens a save popup; Yes captures a screenshot, shows a
 * timed toast and navigates back, while No clears the sheet and goes back. Lock() runs whenever a
 * popup or toast appears, and OnEnable and the close button clear RestrictToDraw again.
 */
using UnityEngine;
using System.Collections;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Pages;

namespace Assets.Scripts.Pages.Drawing
{
    public class DrawingPageController : MonoBehaviour
    {
        /// <summary>
        /// Seconds the save toast stays visible before navigating back.
        /// </summary>
        private const float ToastDurationTime = 2.0f;

        public DrawingSheet DrawingSheet;

        public GameObject SavePopup;
        public GameObject SaveToast;

        public ColorButtonSet ColorButtonSet;
        public FigureButtonSet FigureButtonSet;

        public UIButtonSimple ButtonConfirmYes;

        public UIButtonSimple ButtonConfirmNo;

        public UIButtonSimple ButtonConfirmClose;

        public UIButtonSimple ButtonDone;
       

        /// <summary>
        /// Also hides any toast left over from an earlier visit to the page.
        /// </summary>
        private void OnEnable()
        {
            DrawingSheet.MouseController.RestrictToDraw = false;
            SaveToast.SetActive(false);
        }

        /// <summary>
        /// Awake runs once per object, so the handlers are not added again when the page is
        /// re-enabled.
        /// </summary>
        private void Awake()
        {
            ButtonConfirmYes.Click += (sender, args) => OnDrawingFinishedWithSave();

            ButtonConfirmNo.Click += (sender, args) => OnDrawingFinishedWithOutSave();

            // HidePopup calls Lock, which sets RestrictToDraw to true, so the reset must come
            // afterwards. Dragging stays true.
            ButtonConfirmClose.Click += (sender, args) =>
            {
                HidePopup();
                DrawingSheet.MouseController.RestrictToDraw = false;
            };

            ButtonDone.Click += (sender, args) => OnDrawingFinished();
        }

        /// <summary>
        /// The popup is deactivated in this frame, and the coroutine waits for the end of the
        /// frame, so the captured frame shows the reset sheet without the popup.
        /// </summary>
        private void OnDrawingFinishedWithSave()
        {
            HidePopup();
            DrawingSheet.ResetSheetPosition();
            StartCoroutine(MakeScreenshotCoroutine());
        }

        private void OnDrawingFinishedWithOutSave()
        {
            HidePopup();
            DrawingSheet.ResetSheetPosition();
            DrawingSheet.Clear();
            ApplicationBase.NavigationController.GoBack(ApplicationBase.LoadPage.LoadingPage);

        }

        private IEnumerator MakeScreenshotCoroutine()
        {
            yield return new WaitForEndOfFrame();
            DrawingSheet.SaveContentToFile();
            // The sheet is cleared only after the capture call, so the saved image is not empty.
            DrawingSheet.Clear();          
            ShowToast();           
        }

        private void HidePopup()
        {
            SavePopup.SetActive(false);
            DrawingSheet.Lock();
        }

        private IEnumerator ShowToastCoroutine()
        {
            // The toast stays up for ToastDurationTime (2 s), then the page navigates back.
            yield return new WaitForSeconds(ToastDurationTime);
            HideToast();
            ApplicationBase.NavigationController.GoBack(ApplicationBase.LoadPage.LoadingPage);
        }

        private void ShowToast()
        {
            SaveToast.SetActive(true);
            DrawingSheet.Lock();
            StartCoroutine(ShowToastCoroutine());
        }

        private void HideToast()
        {
            SaveToast.SetActive(false);
            DrawingSheet.Lock();
        }

        public void OnDrawingFinished()
        {
            // A sheet with at least one figure asks whether to save. An empty one skips the popup.
            if (!DrawingSheet.IsEmpty)
            {
                SavePopup.SetActive(true);
                DrawingSheet.Lock();
            }
            else
            {
                DrawingSheet.ResetSheetPosition();
                ApplicationBase.NavigationController.GoBack(ApplicationBase.LoadPage.LoadingPage);
            }
        }

        /// <summary>
        /// Any color click switches from Erasing or None to Drawing. If the sheet is already
        /// drawing, the button updates above are enough.
        /// </summary>
        public void OnColorChanged(GameColor color)
        {
            DrawingSheet.FigureColor = color;
            ColorButtonSet.OnColorChanged(color);
            FigureButtonSet.OnColorChanged(color);

            if (DrawingSheet.Mode == GameMode.Drawing)            
                return;            

            // Mode must be set before calling OnFigureChanged, because that method calls back into
            // OnColorChanged, and the check above then returns and stops the recursion. Trace from
            // Erasing: OnColorChanged, then OnFigureChanged, then OnColorChanged, which returns.
            DrawingSheet.Mode = GameMode.Drawing;
            // This resets every color button. The nested OnColorChanged call below highlights the
            // chosen one again.
            ColorButtonSet.OnModeChanged();
            FigureButtonSet.OnModeChanged(DrawingSheet.Mode);
            FigureButtonSet.OnFigureChanged(DrawingSheet.FigureType);
            OnFigureChanged(DrawingSheet.FigureType);
        }

        /// <summary>
        /// Picking a figure always enters Drawing mode. The final OnColorChanged call returns early
        /// because Mode is Drawing by then, after refreshing the color buttons.
        /// </summary>
        public void OnFigureChanged(GameFigure figure)
        {
            DrawingSheet.FigureType = figure;
            FigureButtonSet.OnFigureChanged(figure);
            if (DrawingSheet.Mode != GameMode.Drawing)
            {
                DrawingSheet.Mode = GameMode.Drawing;
            }

            ColorButtonSet.OnModeChanged();
            FigureButtonSet.OnModeChanged(DrawingSheet.Mode);
            FigureButtonSet.OnColorChanged(DrawingSheet.FigureColor);
            OnColorChanged(DrawingSheet.FigureColor);
        }

        public void OnEraserSwitchedOn(bool isSwitchedOn)
        {
            // False is ignored. True switches to Erasing and resets the figure and color buttons.
            if (!isSwitchedOn)
            {
                return;
            }            

            DrawingSheet.Mode = GameMode.Erasing;
            FigureButtonSet.OnModeChanged(DrawingSheet.Mode);
            ColorButtonSet.OnModeChanged();
        }
    }
}
