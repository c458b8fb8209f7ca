/*
 * A gallery thumbnail: clicking it shows its texture in the shared screenshot view, raises
 * OnClickEvent, and then marks itself selected by switching its background sprite.
 */
#region

using UnityEngine;

#endregion

namespace Assets.Scripts.Pages.Gallery
{
	public class GalleryThumbs : MonoBehaviour
	{
		private bool _isSelected;

		public UITexture ScreenshotImage;

		public UITexture ThumbImage;

		public UISprite OwnBackground;

		public string ImagePath;

		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
			    OwnBackground.spriteName = value ? "thumb_bg_light" : "thumb_bg";
			}
		}

		public void OnClick()
		{
			ScreenshotImage.mainTexture = ThumbImage.mainTexture;

			// Handlers run before IsSelected is set, so during the event they see this thumb as
			// not yet selected.
			if (OnClickEvent != null)
			{
				OnClickEvent();
			}

			IsSelected = true;
		}


		public event OnClickEventContainer OnClickEvent;
		public delegate void OnClickEventContainer();
	}
}
