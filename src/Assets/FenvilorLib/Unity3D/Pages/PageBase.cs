/*
 * Pressing Escape during a page's Update goes back one page, and leaving a page deactivates its
 * object, so inactive pages stop updating. The two entry hooks do nothing unless a subclass
 * overrides them.
 */
using Assets.FenvilorLib.Unity3D.Application;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Pages
{
    public class PageBase : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Update()
        {
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
            {
                ApplicationBase.NavigationController.GoBack(ApplicationBase.LoadPage.LoadingPage);
            }
        }

        public virtual void OnNavigatedTo(object arg)
        {
        }

        public virtual void OnNavigatedToCompleted()
        {
        }

        public virtual void OnNavigatedFrom()
        {
            gameObject.SetActive(false);
        }
    }
}
