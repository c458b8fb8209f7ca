/*
 * Opens the app's store page, built from the market URL prefix and the application identifier,
 * then goes back to the previous page through the shared navigation controller; Cancel only goes
 * back.
 */
using Assets.FenvilorLib.Unity3D.Application;

namespace Assets.FenvilorLib.Unity3D.FullVersionHelper
{
    public class FullVersionHelperBase
    {
        private const string StoreUrl = "market://details?id=";

        public enum PageForAioPopup
        {
            PreviousPage
        }

        public void Buy(bool fullVersion, PageForAioPopup pageAfter)
        {
            UnityEngine.Application.OpenURL(StoreUrl + UnityEngine.Application.identifier);
            // PreviousPage is the enum's only member, so each named value leads back.
            if (pageAfter == PageForAioPopup.PreviousPage)
            {
                ApplicationBase.NavigationController.GoBack(ApplicationBase.LoadPage.LoadingPage);
            }
        }

        public void Cancel()
        {
            ApplicationBase.NavigationController.GoBack(ApplicationBase.LoadPage.LoadingPage);
        }
    }
}
