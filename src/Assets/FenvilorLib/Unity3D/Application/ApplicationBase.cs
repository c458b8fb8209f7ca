/*
 * Awake replaces the static NavigationController with a new one, so navigation history starts
 * empty whenever an application component wakes. Pages, the full-version helper and the host all
 * navigate through that static field.
 */
using Assets.FenvilorLib.Unity3D.FullVersionHelper;
using Assets.FenvilorLib.Unity3D.LocalStorage;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Application
{
    public class ApplicationBase : MonoBehaviour
    {
        public enum LoadPage
        {
            LoadingPage
        }

        public static ApplicationBase Current;
        public static OptionsProviderBase Options;
        public static FullVersionHelperBase FullVersionHelper;
        public static NavigationController NavigationController;

        protected virtual void Awake()
        {
            NavigationController = new NavigationController();
        }
    }
}
