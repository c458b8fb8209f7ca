/*
 * Shows saved screenshots as a strip of thumbnails and deletes them after confirmation. On entry,
 * LoadThumbs discards old thumbnails and builds one per PNG in the capture folder, and the first
 * one is clicked. Each thumbnail's name holds its list position as "Thumb_N". Deletion uses that
 * number to choose which thumbnail to select next, then renumbers the survivors. The delete button
 * is shown only while at least one thumbnail exists.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using static Assets.Scripts.Application;
using Assets.FenvilorLib.Unity3D.Layout;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Strip;
using Assets.FenvilorLib.Unity3D.Timer;
using Assets.Scripts.Pages.Gallery;
using UnityEngine;

#endregion

namespace Assets.Scripts.Pages
{
	public class GalleryPage : PageBase
	{
		private const string ThumbName = "Thumb_";

		/// <summary>
		/// This must match the folder that the screenshot saver writes into.
		/// </summary>
		private const string CapturePath = "/capture/";

        /// <summary>
        /// A negative bias makes sampling favor sharper mip levels.
        /// </summary>
        private const float MipMapBias = -1.5f;
		
		private const int MaxItemsInLine = 5;
		public GalleryThumbs ThumbPrefab;

		public GameObject ConfirmationPopup;

		public UIButtonSimple ButtonDelete;

		public UIButtonSimple ButtonYes;

		public UIButtonSimple ButtonNo;

		public Transform TextureBackground;

		public StripManager StripManager;

		public UITexture ScreenshotImage;

		private DispatcherTimer _timer;
		private int _thumbIndex;
		private readonly List<GalleryThumbs> _thumbs = new List<GalleryThumbs>();
		private readonly Vector2 _stripStartPosition = new Vector2(-800f, 0);

		private void OnEnable()
		{
			// The confirmation popup starts hidden every time the page is enabled.
			ConfirmationPopup.SetActive(false);
		}

		protected override void Awake()
		{
			base.Awake();
			ButtonDelete.Click += (sender, args) => ConfirmationPopup.SetActive(true);
			ButtonNo.Click += (sender, args) => ConfirmationPopup.SetActive(false);
			ButtonYes.Click += (sender, args) => OnDeletionConfirmed();
			TextureBackground.gameObject.GetComponent<Scaler>().Scale();
			// The background is scaled first, so the strip's drag can use the resulting x scale.
			StripManager.ScaleCoeffForDrag = TextureBackground.localScale.x;
		}

		public override void OnNavigatedTo(object arg)
		{
			StripManager.enabled = true;
			// Thumbnails are built before the base navigation runs, and the first one is selected
			// after it.
			LoadThumbs();
			base.OnNavigatedTo(arg);
		    SelectFirstThumb();
			CheckThumbsCount();
		}

		private void OnDeletionConfirmed()
		{
			foreach (GalleryThumbs thumb in _thumbs)
			{
				if (thumb.IsSelected)
				{
					// Removes the files on disk before the matching thumbnails are removed from
					// the list.
					File.Delete(thumb.ImagePath);
				}
			}


			DeleteSelectedThumb();

			ConfirmationPopup.SetActive(false);
			if (_timer != null)
			{
				// Any previous timer is destroyed, so at most one exists at a time.
				Destroy(_timer);
			}
			_timer = gameObject.AddComponent<DispatcherTimer>();
			_timer.Interval = TimeSpan.FromMilliseconds(10);
			_timer.DestroyOnDisable = false;

			_timer.Tick += (sender, e) =>
			{
				// The timer stops on its first tick.
				_timer.Stop();
			};

			_timer.Begin();
			
		}
        
        private void SelectFirstThumb()
        {
            if (_thumbs.Count == 0)
            {
                return;
            }
            _thumbs[0].OnClick();
	    }


		private void LoadThumbs()
		{
			foreach (GalleryThumbs thumb in _thumbs)
			{
				// Old thumbnails are destroyed so that re-entering the page does not duplicate
				// them.
				Destroy(thumb.gameObject);
			}

			_thumbs.Clear();
			StripManager.Items.Clear();
			String filesPath = UnityEngine.Application.persistentDataPath + CapturePath;

			CreateThumbs(filesPath);
		}

		private void CreateThumbs(string path)
		{
			if (!Directory.Exists(path))
			{
				return;
			}

			StripManager.RemoveAllItems();

			var folderInfo = new DirectoryInfo(path);
			FileInfo[] screenshots = folderInfo.GetFiles("*.png");
			int thumbIndex = 0;
			foreach (FileInfo screenshot in screenshots)
			{
				GalleryThumbs thumbObject = Instantiate(ThumbPrefab);
				thumbObject.name = ThumbName + thumbIndex;
				thumbObject.gameObject.SetActive(true);
				thumbObject.ImagePath = screenshot.FullName;
				// Every thumbnail reports clicks to the same handler.
				thumbObject.OnClickEvent += OnClickGalleryThumb;
				_thumbs.Add(thumbObject);

				byte[] bytes = File.ReadAllBytes(screenshot.FullName);

			    // LoadImage resizes the texture to the PNG's own size. The format comes from the
			    // value stored when the screenshot was saved.
			    var texture = new Texture2D(thumbObject.ThumbImage.width, thumbObject.ThumbImage.height,
			        (TextureFormat) AppOptions.ScreenFormat(), false)
			    {
			        mipMapBias = MipMapBias
			    };
				texture.LoadImage(bytes);
				thumbObject.ThumbImage.mainTexture = texture;
				thumbIndex++;
				StripManager.AddNewItem(thumbObject.GetComponent<StripItem>());
			}
			StripManager.Redraw();
		}

		private void OnClickGalleryThumb()
		{
			// Clears the selection flag on every thumbnail; this handler never sets a flag itself.
			foreach (GalleryThumbs thumb in _thumbs)
			{
				thumb.IsSelected = false;
			}
		}

		private void DeleteSelectedThumb()
		{
			for (int i = 0; i < _thumbs.Count; i++)
			{
				GalleryThumbs thumb = _thumbs[i];
				if (!thumb.IsSelected)
				{
					continue;
				}

				// Reads N from the name "Thumb_N". If the last thumbnail was deleted, the index
				// moves back by one. For example, with 4 thumbnails, deleting Thumb_3 sets the
				// index to 2, so the new last item gets selected.
				_thumbIndex = Int32.Parse(thumb.name.Remove(0, ThumbName.Length));

				if (_thumbIndex == _thumbs.Count - 1)
				{
					_thumbIndex--;
				}

				_thumbs.Remove(thumb);
				Destroy(thumb.gameObject);
				StripManager.Items.Remove(thumb.GetComponent<StripItem>());
				StripManager.Redraw();

			}
			// The large preview is cleared, since its image may belong to a deleted file.
			ScreenshotImage.mainTexture = null;
			RefreshThumbsContainer();
		}

		private void RefreshThumbsContainer()
		{
			int count = 0;
			foreach (GalleryThumbs thumb in _thumbs)
			{
				// Renumbers the names to match the new positions. The thumbnail now at _thumbIndex
				// is clicked; after Thumb_1 is deleted, the former Thumb_2 becomes Thumb_1 and is
				// selected.
				thumb.name = ThumbName + count;
				if (_thumbIndex == count)
				{
				    thumb.OnClick();
				}
				count++;
			}
			CheckThumbsCount();
		}

		private void CheckThumbsCount()
		{
			ButtonDelete.gameObject.SetActive(_thumbs.Count > 0);
		}
	}
}
