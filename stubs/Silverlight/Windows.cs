// Stand-in for the Silverlight 2 runtime (System.Windows), which no registry serves: only the members CartTest
// calls or its XAML sets, and XAML loading. It draws nothing.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows;

public delegate void StartupEventHandler(object sender, StartupEventArgs e);

public class StartupEventArgs : EventArgs
{
}

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject { get; set; }
    public bool Handled { get; set; }
}

public class Application
{
    public event StartupEventHandler Startup;
    // Nothing closes the plug-in here, so Exit is never raised.
    public event EventHandler Exit { add { } remove { } }
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
    public UIElement RootVisual { get; set; }

    internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());

    // Returns whether a handler marked the exception handled.
    internal bool OnUnhandledException(Exception ex)
    {
        var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
        UnhandledException?.Invoke(this, e);
        return e.Handled;
    }

    // Builds the component's tree from its XAML, embedded as "File.xaml" for "/Assembly;component/File.xaml".
    public static void LoadComponent(object component, Uri resourceLocator)
    {
        string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
        using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
        Build(component, XElement.Load(stream), component);
    }

    // Sets the element's attributes, joins its events to the component's methods, and adds its child elements;
    // property elements such as Application.Resources are skipped.
    static void Build(object target, XElement element, object component)
    {
        foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.LocalName != "Class"))
        {
            string name = attribute.Name.LocalName.Replace("Canvas.", ""), value = attribute.Value;
            EventInfo e = target.GetType().GetEvent(name);
            PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (e != null)
                e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, value));
            else
                p.SetValue(target, p.PropertyType == typeof(Brush) ? new SolidColorBrush((Color)typeof(Colors).GetProperty(value).GetValue(null))
                    : Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture));
        }
        foreach (XElement x in element.Elements().Where(x => !x.Name.LocalName.Contains('.')))
        {
            string type = x.Name.LocalName;
            var child = (UIElement)Activator.CreateInstance(Type.GetType("System.Windows.Controls." + type) ?? Type.GetType("System.Windows.Shapes." + type));
            Build(child, x, component);
            if (target is Canvas canvas)
                canvas.Children.Add(child);
            else
                ((UserControl)target).Content = child;
        }
    }
}

public enum Visibility { Visible, Collapsed }

public record struct Point(double X, double Y);

public record struct Rect(double X, double Y, double Width, double Height);

public class UIElement
{
    internal static UIElement Captured;

    public Visibility Visibility { get; set; }
    // Canvas.Left and Canvas.Top.
    internal double Left { get; set; }
    internal double Top { get; set; }
    internal virtual IEnumerable<UIElement> VisualChildren() => new UIElement[0];

    public event MouseEventHandler MouseMove, MouseEnter, MouseLeave;
    public event MouseButtonEventHandler MouseLeftButtonDown, MouseLeftButtonUp;

    internal void Raise(string name, MouseButtonEventArgs e)
    {
        switch (name)
        {
            case "MouseMove": MouseMove?.Invoke(this, e); break;
            case "MouseEnter": MouseEnter?.Invoke(this, e); break;
            case "MouseLeave": MouseLeave?.Invoke(this, e); break;
            case "MouseLeftButtonDown": MouseLeftButtonDown?.Invoke(this, e); break;
            default: MouseLeftButtonUp?.Invoke(this, e); break;
        }
    }

    /// <summary>
    /// This always takes capture and returns nothing, unlike Silverlight, whose CaptureMouse
    /// returns a bool telling whether capture was taken.
    /// </summary>
    public void CaptureMouse() => Captured = this;

    public void ReleaseMouseCapture()
    {
        if (Captured == this)
            Captured = null;
    }

    // The shown elements of this subtree whose bounds meet the rect, topmost first.
    public IEnumerable<UIElement> HitTest(Rect rect)
    {
        if (Visibility == Visibility.Collapsed)
            return new UIElement[0];
        var self = this as FrameworkElement;
        bool meets = self != null && rect.X <= Left + self.ActualWidth && Left <= rect.X + rect.Width
            && rect.Y <= Top + self.ActualHeight && Top <= rect.Y + rect.Height;
        return VisualChildren().Reverse().SelectMany(c => c.HitTest(rect)).Concat(meets ? new[] { this } : new UIElement[0]);
    }
}

public class FrameworkElement : UIElement
{
    public string Name { get; set; }
    /// <summary>
    /// An unset Width is 0 here, unlike Silverlight, where it is NaN, and ActualWidth only copies
    /// Width instead of coming from layout.
    /// </summary>
    public double Width { get; set; }
    public double Height { get; set; }
    public double ActualWidth => Width;
    public double ActualHeight => Height;

    /// <summary>
    /// This searches only descendants, depth first through their visual children, unlike
    /// Silverlight, which looks the name up in the XAML namescope.
    /// </summary>
    public object FindName(string name) =>
        VisualChildren().OfType<FrameworkElement>().Select(c => c.Name == name ? c : c.FindName(name)).FirstOrDefault(c => c != null);
}
