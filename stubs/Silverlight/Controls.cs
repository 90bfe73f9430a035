// Stand-in for Silverlight's controls (System.Windows.Controls and its Primitives): the elements that
// Home.xaml names, with the state the page reads and the clicks the host and tests make.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class ItemsControl : Control
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Page : ContentControl { }
    public class ScrollViewer : ContentControl { }
    public class Label : ContentControl { }
    public class Grid : Panel { }
    public class StackPanel : Panel { }
    public class TabControl : ItemsControl { }
    public class Button : ButtonBase { }
    public class CheckBox : ToggleButton { }

    public class TabItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        /// <summary>Checks this button and unchecks the others of its group on the same page.</summary>
        protected override void OnToggle()
        {
            foreach (RadioButton other in PageElements().OfType<RadioButton>())
                if (other != this && other.GroupName == GroupName)
                    other.IsChecked = false;
            IsChecked = true;
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>Public here so that the host and the tests can click; does nothing while disabled.</summary>
        public virtual void OnClick()
        {
            if (IsEnabled)
                Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ToggleButton : ButtonBase
    {
        private bool? isChecked = false;

        public event RoutedEventHandler Checked;

        /// <summary>Raises Checked whenever the value becomes true.</summary>
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                bool becomesChecked = value == true && isChecked != true;
                isChecked = value;
                if (becomesChecked)
                    Checked?.Invoke(this, new RoutedEventArgs());
            }
        }

        public override void OnClick()
        {
            if (IsEnabled)
                OnToggle();
            base.OnClick();
        }

        protected virtual void OnToggle()
        {
            IsChecked = IsChecked != true;
        }
    }
}
