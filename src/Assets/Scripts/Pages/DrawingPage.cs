/*
 * Runs the drawing page: when the page is entered, it shows the reference image for the current
 * theme and task if the stage argument is 1, plays the main-menu track, and resets the figure to a
 * small square. The drawing sheet is initialized only after navigation completes. Escape ends
 * drawing through the controller, and leaving the page switches back to the menu track.
 */
using System;
using static Assets.Scripts.Application;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.Scripts.Pages.Drawing;
using UnityEngine;

namespace Assets.Scripts.Pages
{
	// ReSharper disable once InconsistentNaming
	public class DrawingPage : PageBase
	{
		public GameObject TaskToDraw;
		public DrawingSheet DrawingSheet;
		public DrawingPageController DrawingPageController;

		/// <summary>
		/// Resolves a Resources path of the form Graphics/Tasks/{theme}/task_{theme}_{level}, with
		/// the theme name lowercased. The `as` cast returns null if no texture is found at that
		/// path.
		/// </summary>
		private Texture2D LoadTaskImage()
		{
			GameTheme theme = AppOptions.CurrentTheme();
			int level = AppOptions.CurrentTaskNumber();
			String imageName = String.Format("task_{0}_{1}", theme.ToString().ToLower(), level);
			String paths = String.Format("Graphics/Tasks/{0}/", theme.ToString().ToLower());
			return Resources.Load(paths + imageName) as Texture2D;
		}

	    protected override void Update()
	    {
	        if (Input.GetKeyDown(KeyCode.Escape))
	        {
				// Escape ends the drawing session through the controller.
				DrawingPageController.OnDrawingFinished();
	        }
	    }

	    public override void OnNavigatedFrom()
	    {
			if (AppMediaPlayer.EnableBackgroundMusic)
			{
                AppMediaPlayer.PlaySound(MediaPlayer.MenuModeSound, true, true);
            }
            base.OnNavigatedFrom();
			
	    }

		public override void OnNavigatedTo(object arg)
		{
		    // arg must be a boxed int; any other type makes this unboxing cast throw.
		    int stage = (int) arg;
			// The reference image is visible only for stage 1.
			TaskToDraw.SetActive(stage == 1);
			if (stage == 1)
			{
				var taskImage = TaskToDraw.GetComponent<UITexture>();
				taskImage.mainTexture = LoadTaskImage();
			}
            
			if (AppMediaPlayer.EnableBackgroundMusic)
			{
                AppMediaPlayer.PlaySound(MediaPlayer.MainMenuSound, true, true);
            }
            DrawingPageController.OnFigureChanged(GameFigure.SmallSquare);

			base.OnNavigatedTo(arg);
		}
		
		public override void OnNavigatedToCompleted()
		{
			base.OnNavigatedToCompleted();
			// The sheet is set up only after the base class finishes navigation.
			DrawingSheet.Init();
		}
	}
}
