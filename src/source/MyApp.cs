/*
 * Shows a tabbed page whose tabs are carousel pages loaded from XAML, and keeps the selected tab
 * and the carousels' positions in step. When any of the three carousels changes page, the shared
 * handler selects the tab at the same index and moves that tab's carousel to the same index.
 * Handlers stay detached during the update so the changes it makes do not re-enter it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SwipeTabbedPageSample
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }

    public class MainPage : TabbedPage
    {
        private CarouselPage Page1;
        private CarouselPage Page2;
        private CarouselPage Page3;

        public MainPage()
        {
            // Must run before attaching handlers, since it fills the three carousel fields.
            InitializeComponent();
            AttachCurrentPageChanged();
        }

        private void AttachCurrentPageChanged()
        {
            Page1.CurrentPageChanged += MultiPage_OnCurrentPageChanged;
            Page2.CurrentPageChanged += MultiPage_OnCurrentPageChanged;
            Page3.CurrentPageChanged += MultiPage_OnCurrentPageChanged;
        }

        private void DetachCurrentPageChanged()
        {
            Page1.CurrentPageChanged -= MultiPage_OnCurrentPageChanged;
            Page2.CurrentPageChanged -= MultiPage_OnCurrentPageChanged;
            Page3.CurrentPageChanged -= MultiPage_OnCurrentPageChanged;
        }

        private void MultiPage_OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Setting CurrentPage below raises this event again, so handlers are removed first and
            // restored at the end.
            DetachCurrentPageChanged();

            CarouselPage multiPage = sender as CarouselPage;
            if (multiPage != null)
            {
                // Example: swiping a carousel to its second child gives index 1, which selects tab
                // 1 and that tab's carousel child 1.
                int index = multiPage.Children.IndexOf(multiPage.CurrentPage);

                TabbedPage parentPage = multiPage.ParentView as TabbedPage;

                if (parentPage != null)
                {
                    // The index must be below the tab count, and below the selected carousel's
                    // child count, or the indexer throws.
                    parentPage.CurrentPage = parentPage.Children[index];

                    CarouselPage siblingPage = parentPage.CurrentPage as CarouselPage;

                    if (siblingPage != null)
                    {
                        siblingPage.CurrentPage = siblingPage.Children[index];
                    }
                }
            }

            AttachCurrentPageChanged();
        }

        private void InitializeComponent()
        {
            this.LoadFromXaml(typeof(MainPage));
            Page1 = this.FindByName<CarouselPage>("Page1");
            Page2 = this.FindByName<CarouselPage>("Page2");
            Page3 = this.FindByName<CarouselPage>("Page3");
        }
    }
}
