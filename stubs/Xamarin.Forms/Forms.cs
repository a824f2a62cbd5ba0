// Stand-in for the Xamarin.Forms members that MyApp.cs calls; no rendering.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Xamarin.Forms
{
    public class Application
    {
        public Page MainPage { get; set; }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }
    }

    public class Page
    {
        internal Dictionary<string, Page> Names = new();

        public string Title { get; set; }

        public Page ParentView { get; set; }

        /// <summary>
        /// A name that was never registered throws KeyNotFoundException in this stub, where
        /// Xamarin.Forms returns null.
        /// </summary>
        public T FindByName<T>(string name) where T : Page
        {
            return (T)Names[name];
        }
    }

    public class ContentPage : Page
    {
    }

    public class MultiPage<T> : Page where T : Page
    {
        private T currentPage;

        public List<T> Children { get; } = new();

        public event EventHandler CurrentPageChanged;

        public T CurrentPage
        {
            get
            {
                return currentPage ?? Children[0];
            }
            set
            {
                if (value != CurrentPage)
                {
                    currentPage = value;
                    CurrentPageChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }

    public class TabbedPage : MultiPage<Page>
    {
    }

    public class CarouselPage : MultiPage<ContentPage>
    {
    }
}

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        public static void LoadFromXaml(this Page view, Type callingType)
        {
            Load(view, view, XElement.Load(callingType.Assembly.GetManifestResourceStream(callingType.FullName + ".xaml")));
        }

        private static void Load(Page view, Page page, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name.LocalName == "Name")
                {
                    view.Names[attribute.Value] = page;
                }
                // Attribute values are set as raw strings, without the type conversion
                // Xamarin.Forms applies, and attributes with no matching property are ignored.
                page.GetType().GetProperty(attribute.Name.LocalName)?.SetValue(page, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                Page childPage = (Page)Activator.CreateInstance(Type.GetType("Xamarin.Forms." + child.Name.LocalName));
                childPage.ParentView = page;
                ((dynamic)page).Children.Add((dynamic)childPage);
                Load(view, childPage, child);
            }
        }
    }
}
