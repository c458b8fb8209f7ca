/*
 * Saves a PNG of the screen area between two marker objects into a capture folder under
 * persistentDataPath, naming each file with a seconds timestamp. CaptureScreen measures the area,
 * reads those pixels into a texture, and hands the texture to MakeCapture. MakeCapture records the
 * texture format for later loading, writes the file, and then keeps only the newest
 * ScreenshotsLimit PNGs in the folder. Start must run before a capture, since it sets the folder
 * path.
 */
#region

using System;
using System.IO;
using static Assets.Scripts.Application;
using UnityEngine;

#endregion

namespace Assets.Scripts.Pages.Drawing
{
	public class SaveScreenshot : MonoBehaviour
	{
		/// <summary>
		/// Leading and trailing slashes let the folder name be appended directly to
		/// persistentDataPath.
		/// </summary>
		private const string CaptureFolder = "/capture/";
		private const string ScreenshotPath = "screenshot";
		private const string ImageExtension = ".png";
		private const int ScreenshotsLimit = 10;
		public GameObject ScreenshotPointTopLeft;

		public GameObject ScreenshotPointBottomRight;

		private string _capturePath;
		/// <summary>
		/// Timestamps are whole seconds counted from this instant.
		/// </summary>
		private static readonly DateTime EpochStart = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);

		// Use this for initialization
		private void Start()
		{
			_capturePath = UnityEngine.Application.persistentDataPath + CaptureFolder;
		}

		public void CaptureScreen()
		{
			Rect captureRect = GetCaptureRect();

			var tex = new Texture2D((int) captureRect.width, (int) captureRect.height);

			MakeCapture(captureRect, tex);
		}

		private Rect GetCaptureRect()
		{
			var rect = new Rect();

			// Both points come back in pixels measured down from the top of the screen.
			Vector2 topLeft = WorldToScreenPixels(ScreenshotPointTopLeft.transform.position, Camera.main);
			Vector2 bottomRight = WorldToScreenPixels(ScreenshotPointBottomRight.transform.position, Camera.main);
			rect.x = (int) topLeft.x;
			// ReadPixels counts y up from the bottom, so the lower edge is flipped. For example,
			// on a 1000-pixel-high screen with the bottom marker at 700 from the top, rect.y =
			// 300.
			rect.y = Screen.height - (int) bottomRight.y;

			rect.width = (int) (bottomRight.x - topLeft.x);
			// Top-down y grows toward the bottom marker, so this is positive. For example, 700 -
			// 200 = 500.
			rect.height = (int) (bottomRight.y - topLeft.y);
			return rect;
		}

		private static Vector2 WorldToScreenPixels(Vector3 point, Camera camera)
		{
			Vector3 p = camera.WorldToViewportPoint(point);

			float x = p.x*Screen.width;
			// Viewport y runs bottom-up, so it is flipped to count from the top.
			float y = (Screen.height - p.y*Screen.height);
			return new Vector2(x, y);
		}

		private void MakeCapture(Rect captureRect, Texture2D texture)
		{
			// Reads from the render target that is active at call time into the texture's origin.
			texture.ReadPixels(captureRect, 0, 0);
			texture.Apply();
			byte[] bytes = texture.EncodeToPNG();
			AppOptions.SaveScreenFormat((int) texture.format);
			Destroy(texture);


			string filename = _capturePath + ScreenshotPath + TimeStamp() + ImageExtension;
			Debug.Log(filename);
			if (!Directory.Exists(_capturePath))
			{
				Directory.CreateDirectory(_capturePath);
			}
			File.WriteAllBytes(filename, bytes);
			var folderInfo = new DirectoryInfo(_capturePath);
			FileInfo[] screenshots = folderInfo.GetFiles(@"*" + ImageExtension);
			// Stamps of equal length sort by age, so the oldest files come first.
			Array.Sort(screenshots, (a, b) => string.CompareOrdinal(a.Name, b.Name));
			int fileCount = screenshots.Length;
			// With 12 files and a limit of 10, indices 0 and 1 (the two oldest) are deleted.
			for (int i = 0; i < fileCount - ScreenshotsLimit; i++)
			{
				screenshots[i].Delete();
			}
		}

		private static long TimeStamp()
		{
			var ts = DateTime.UtcNow - EpochStart;
			return (long) ts.TotalSeconds;
		}
	}
}
