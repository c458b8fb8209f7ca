/*
 * Keeps the current page, its argument and a stack of earlier pages. Navigate hides the current
 * page and pushes it before showing the new one. GoBack hides the current page, then reshows the
 * top of the stack with its original argument, or quits the application when the stack is empty.
 * Showing activates the page's object, then calls OnNavigatedTo and then OnNavigatedToCompleted.
 */
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;

namespace Assets.FenvilorLib.Unity3D.Pages
{
    public class NavigationController
    {
        private readonly Stack<KeyValuePair<PageBase, object>> _history = new Stack<KeyValuePair<PageBase, object>>();
        private PageBase _currentPage;
        private object _currentArg;

        public void Navigate(PageBase page, object arg)
        {
            if (_currentPage != null)
            {
                _currentPage.OnNavigatedFrom();
                _history.Push(new KeyValuePair<PageBase, object>(_currentPage, _currentArg));
            }
            Show(page, arg);
        }

        public void GoBack(ApplicationBase.LoadPage loadPage)
        {
            if (_currentPage != null)
            {
                _currentPage.OnNavigatedFrom();
                _currentPage = null;
            }
            if (_history.Count == 0)
            {
                UnityEngine.Application.Quit();
                return;
            }
            var previous = _history.Pop();
            Show(previous.Key, previous.Value);
        }

        private void Show(PageBase page, object arg)
        {
            _currentPage = page;
            _currentArg = arg;
            page.gameObject.SetActive(true);
            page.OnNavigatedTo(arg);
            page.OnNavigatedToCompleted();
        }
    }
}
