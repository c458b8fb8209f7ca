/*
 * Base for NGUI image buttons with an active and an inactive look. Active shows the hover sprite
 * as the normal sprite, and inactive restores the sprite and size captured in Awake. Subclasses
 * supply ClickBehaviour, which OnClick invokes, and call ChangeState or ReturnToUsualState from
 * their notifications.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Drawing.ControllButtons
{
    public abstract class ToggleImageButton : MonoBehaviour
    {
        /// <summary>
        /// Serialized so that a button can start active from the inspector. Awake applies this
        /// value.
        /// </summary>
        [SerializeField]
        protected bool IsActive;

        private string _defaultButtonSpriteName;
        protected UIImageButton ImageButton;
        protected UISprite BackgroundSprite;
        private Vector2 _defaultDimensions;


        protected abstract void ClickBehaviour();

        private void Awake()
        {
            ImageButton = gameObject.GetComponent<UIImageButton>();
            BackgroundSprite = gameObject.GetComponent<UISprite>();
            // Defaults are captured only when a UIImageButton exists. BackgroundSprite is then
            // assumed to exist as well.
            if (ImageButton != null)
            {
                // Captured before any state change, so that ReturnToUsualState can restore the
                // original look.
                _defaultButtonSpriteName = ImageButton.normalSprite;

                _defaultDimensions.x = BackgroundSprite.width;
                _defaultDimensions.y = BackgroundSprite.height;
            }

            if (IsActive)
            {
                ChangeState();
            }
        }

        private void OnClick()
        {
            ClickBehaviour();
        }

        /// <summary>
        /// Requires ImageButton but guards BackgroundSprite. It takes whatever hover sprite is
        /// currently set, so subclasses set hoverSprite first.
        /// </summary>
        protected void ChangeState()
        {
            ImageButton.normalSprite = ImageButton.hoverSprite;
            if (BackgroundSprite != null)
            {
                BackgroundSprite.spriteName = ImageButton.normalSprite;
            }            

            IsActive = true;
        }

        /// <summary>
        /// Depends on the defaults from Awake, which Unity runs before OnEnable on the same
        /// component, so subclass OnEnable calls are safe. Called before Awake, it would apply null
        /// and zero.
        /// </summary>
        protected virtual void ReturnToUsualState()
        {
            ImageButton.normalSprite = _defaultButtonSpriteName;
            BackgroundSprite.spriteName = ImageButton.normalSprite;
            BackgroundSprite.width = (int)_defaultDimensions.x;
            BackgroundSprite.height = (int)_defaultDimensions.y;
            IsActive = false;
        }
    }
}
