/*
 * Page that, in Awake, wires its buy and cancel buttons to the application's full-version helper.
 */
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.FullVersionHelper;
using Assets.FenvilorLib.Unity3D.Pages;

namespace Assets.Scripts.Pages
{
    public class BuyFullPage: PageBase
    {
        protected override void Awake()
        {
            // Base setup runs before the click handlers are attached.
            base.Awake();

            BuyFullButton.Click += (a,b)=>ApplicationBase.FullVersionHelper.Buy(true, FullVersionHelperBase.PageForAioPopup.PreviousPage);
            CancelButton.Click += (a, b) => ApplicationBase.FullVersionHelper.Cancel();
        }

        public UIButtonLockable BuyFullButton;
        public UIButtonSimple CancelButton;
    }
}
