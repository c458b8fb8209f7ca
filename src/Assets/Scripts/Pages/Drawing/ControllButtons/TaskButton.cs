/*
 * Task thumbnail button: UpdateSprite loads its theme's atlas from Resources and picks a sprite by
 * task number, and a click saves that task number.
 */
using UnityEngine;
using Assets.FenvilorLib.Unity3D.Pages;

namespace Assets.Scripts.Pages.Drawing.ControllButtons
{
    public class TaskButton : MonoBehaviour
    {
        public int TaskNumber;
        public UISprite Background;
        public GameTheme Theme;
        public UIButtonSimple ButtonSimple;

        public void UpdateSprite()
        {
            // For Theme X and TaskNumber 3, this loads "Graphics/Atlases/Tasks_X/Tasks_X" and uses
            // sprite "cut_x_3". The atlas path keeps the enum's case, but the sprite name
            // lowercases it.
            var atlasName = string.Format("Tasks_{0}/Tasks_{0}", Theme);
            var newAtlas = (UIAtlas)Resources.Load("Graphics/Atlases/" + atlasName, typeof(UIAtlas));
            Background.atlas = newAtlas;
            var spriteName = string.Format("cut_{0}_{1}", Theme.ToString().ToLower(), TaskNumber);
            Background.spriteName = spriteName;
        }

        /// <summary>
        /// NGUI calls this by message name on click.
        /// </summary>
        protected void OnClick()
        {
            Application.AppOptions.SaveCurrentTaskNumber(TaskNumber);
        }
    }
}
