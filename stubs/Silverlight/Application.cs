// Stand-in for Silverlight's System.Windows: the application, its start and the element base classes.
// No layout or drawing: elements hold their state, and LoadComponent reads a page's XAML into them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class StartupEventArgs : EventArgs { }
    public class RoutedEventArgs : EventArgs { }

    public class Application
    {
        public event StartupEventHandler Startup;
        public UIElement RootVisual { get; set; }

        /// <summary>The plug-in's call once it has created the application.</summary>
        public void RaiseStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        /// <summary>Opens "/Assembly;component/file" from that assembly's resources, or gives null.</summary>
        public static Stream GetResourceStream(Uri uriResource)
        {
            string[] parts = uriResource.OriginalString.TrimStart('/').Split(";component/");
            return Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            using (Stream xaml = GetResourceStream(resourceLocator))
                Build(XElement.Load(xaml), (FrameworkElement)component, component);
        }

        // Attributes set the property or hook the component's handler of that name; layout
        // attributes with no property here are passed over. Child elements become children.
        private static void Build(XElement xaml, FrameworkElement element, object component)
        {
            foreach (XAttribute attribute in xaml.Attributes())
            {
                string name = attribute.Name.LocalName;
                EventInfo handler = element.GetType().GetEvent(name);
                PropertyInfo property = element.GetType().GetProperty(name);
                if (handler != null)
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else if (property != null)
                    property.SetValue(element, Convert(attribute.Value, property.PropertyType));
            }
            foreach (XElement childXaml in xaml.Elements())
            {
                // Every element that the page names lives in System.Windows.Controls.
                Type type = typeof(Control).Assembly.GetType("System.Windows.Controls." + childXaml.Name.LocalName, true);
                FrameworkElement child = (FrameworkElement)Activator.CreateInstance(type);
                child.Parent = element;
                Build(childXaml, child, component);
                if (element is Panel panel)
                    panel.Children.Add(child);
                else if (element is ItemsControl items)
                    items.Items.Add(child);
                else
                    ((ContentControl)element).Content = child;
            }
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(ImageSource))
                return new BitmapImage(new Uri(value, UriKind.Relative));
            if (type == typeof(bool) || type == typeof(bool?))
                return bool.Parse(value);
            return value;
        }
    }

    public class DependencyObject { }

    public class UIElement : DependencyObject { }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public DependencyObject Parent { get; internal set; }

        public object FindName(string name)
        {
            return PageElements().OfType<FrameworkElement>().FirstOrDefault(element => element.Name == name);
        }

        /// <summary>Every element of the page that holds this one, parents first.</summary>
        internal IEnumerable<DependencyObject> PageElements()
        {
            FrameworkElement root = this;
            while (root.Parent != null)
                root = (FrameworkElement)root.Parent;
            return Below(root);
        }

        private static IEnumerable<DependencyObject> Below(DependencyObject element)
        {
            yield return element;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
                foreach (DependencyObject below in Below(VisualTreeHelper.GetChild(element, i)))
                    yield return below;
        }
    }
}
