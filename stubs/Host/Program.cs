// Stand-in for the Silverlight browser plug-in: creates FenteVel.App, raises Startup and prints the
// root visual as text. Each line of input names an element to click; end of input quits.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

Application app = new FenteVel.App();
app.RaiseStartup();
FrameworkElement page = (FrameworkElement)app.RootVisual;
Print(page);

string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line == "")
        continue;
    ButtonBase button = page.FindName(line) as ButtonBase;
    if (button == null)
        Console.WriteLine("> " + line + ": nothing of that name to click");
    else if (!button.IsEnabled)
        Console.WriteLine("> " + line + ": disabled");
    else
    {
        Console.WriteLine("> " + line);
        // OnClick is public in the stub ButtonBase so this loop can call it; in Silverlight it is
        // protected, so a real host could not click this way.
        button.OnClick();
        Print(page);
    }
}

static void Print(DependencyObject element)
{
    string name = ((FrameworkElement)element).Name;
    if (element is TabItem tab)
        Console.WriteLine("[" + tab.Header + "]");
    else if (element is TextBlock text)
        Console.WriteLine("  " + name + ": " + text.Text);
    else if (element is Image image)
        Console.WriteLine("  " + name + ": " + ImageFile(image.Source as BitmapImage));
    else if (element is ToggleButton toggle)
        Console.WriteLine("  " + name + ": " + toggle.Content + (toggle.IsChecked == true ? " (checked)" : " (unchecked)"));
    else if (element is ButtonBase button)
        Console.WriteLine("  " + name + ": " + button.Content + (button.IsEnabled ? "" : " (disabled)"));
    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
        Print(VisualTreeHelper.GetChild(element, i));
}

static string ImageFile(BitmapImage bitmap)
{
    if (bitmap == null || bitmap.UriSource == null)
        return "(blank)";
    string uri = bitmap.UriSource.OriginalString;
    string file = uri.Substring(uri.LastIndexOf('/') + 1);
    return Application.GetResourceStream(bitmap.UriSource) == null ? file + " (no such resource)" : file;
}
