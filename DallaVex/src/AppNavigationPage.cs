/*
 * Wraps a page in a navigation page with a white bar, dark bar text and a flow direction taken
 * from the stored language setting. It also reports a screen view event through the ITorleRen
 * service whenever a child page is added or removed.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    public class AppNavigationPage : NavigationPage
    {
        public AppNavigationPage(Page root, string title = null) : base(root)
        {
            Init();

            // When no title is passed, the navigation page takes the root page's own Title.
            Title = title != null ? title : root.Title;
            IconImageSource = root.IconImageSource;
            NavigationPage.SetBackButtonTitle(root, Shared.Resources.Back);
        }

        public AppNavigationPage()
        {
            Init();
        }

        void Init()
        {
            BarBackgroundColor = Color.White;
            BarTextColor = Color.FromHex("#212121");
            // The stored language string is compared with the enum name of Language.AR. If
            // Settings.Current is null the match fails, so the layout stays left-to-right.
            if (Shared.Settings.Current?.Language == Enum.GetName(typeof(Language), Language.AR))
            {
                FlowDirection = FlowDirection.RightToLeft;
                return;
            }
            FlowDirection = FlowDirection.LeftToRight;
        }

        protected override void OnChildAdded(Element child)
        {
            try
            {
                // The event is sent on a background task, so adding a page does not wait for it.
                Task.Run(() =>
            {

                var pageName = child.GetType().Name;
                var pageFullName = child.GetType().FullName;
                DependencyService.Get<ITorleRen>().SendScreenViewEvent<string>(pageName, pageFullName, pageName + " Screen View", "view", null);
            });

            }catch (Exception err)
            {
                Utility.ErrorLog(err, GetType().FullName + "Infinity SDK");
            }
           
            // The base call runs after the task is queued, even when queuing threw and was logged.
            base.OnChildAdded(child);
        }

        protected override void OnChildRemoved(Element child)
        {

            try
            {
                Task.Run(() =>
            {

                var pageName = child.GetType().Name;
                var pageFullName = child.GetType().FullName;
                // Removal sends the same view event as addition, built from the page's short and
                // full type names.
                DependencyService.Get<ITorleRen>().SendScreenViewEvent<string>(pageName, pageFullName, pageName + " Screen View", "view", null);
            });

            }catch(Exception err)
            {
                Utility.ErrorLog(err, GetType().FullName + "Infinity SDK");
            }
           
            base.OnChildRemoved(child);
        }
    }
}
