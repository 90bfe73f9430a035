// Stand-in for Silverlight's System.Windows.Media: images are only their address, and the visual
// tree is the element tree that LoadComponent builds.
using System.Windows.Controls;

namespace System.Windows.Media
{
    public class ImageSource : DependencyObject { }

    public static class VisualTreeHelper
    {
        public static int GetChildrenCount(DependencyObject reference)
        {
            if (reference is Panel panel)
                return panel.Children.Count;
            if (reference is ItemsControl items)
                return items.Items.Count;
            // A content control's content counts as its only child, and only when it is a
            // UIElement; in Silverlight the visual tree holds the control's template parts
            // instead.
            return reference is ContentControl content && content.Content is UIElement ? 1 : 0;
        }

        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            if (reference is Panel panel)
                return panel.Children[childIndex];
            if (reference is ItemsControl items)
                return (DependencyObject)items.Items[childIndex];
            return (DependencyObject)((ContentControl)reference).Content;
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage() { }

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}
