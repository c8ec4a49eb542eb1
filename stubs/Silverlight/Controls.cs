// Stand-in for Silverlight 2's controls, shapes, brushes, pointer events and browser bridge: only the members
// CartTest calls or its XAML sets.
using System.Collections.Generic;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
        internal override IEnumerable<UIElement> VisualChildren() => new[] { Content };
    }

    public class Canvas : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        public Brush Background { get; set; }
        internal override IEnumerable<UIElement> VisualChildren() => Children;

        public static double GetLeft(UIElement element) => element.Left;
        public static void SetLeft(UIElement element, double length) => element.Left = length;
        public static double GetTop(UIElement element) => element.Top;
        public static void SetTop(UIElement element, double length) => element.Top = length;
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
    }

    public class Ellipse : Shape
    {
    }

    public class Rectangle : Shape
    {
    }
}

namespace System.Windows.Media
{
    public record struct Color(byte A, byte R, byte G, byte B);

    public static class Colors
    {
        public static Color Brown => new Color(255, 165, 42, 42);
        public static Color Cyan => new Color(255, 0, 255, 255);
        public static Color Green => new Color(255, 0, 128, 0);
        public static Color LightGray => new Color(255, 211, 211, 211);
        public static Color Yellow => new Color(255, 255, 255, 0);
        public static Color White => new Color(255, 255, 255, 255);
    }

    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}

namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class MouseEventArgs : EventArgs
    {
        // The pointer's position in the plug-in.
        internal Point Position;

        /// <summary>
        /// The element passed is ignored and the position is always in the plug-in's coordinates,
        /// unlike Silverlight, which gives it relative to that element, or to the plug-in for null.
        /// </summary>
        public Point GetPosition(UIElement relativeTo) => Position;
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // There is no browser: the script goes to standard error, the page's error console here.
        public void Eval(string code) => Console.Error.WriteLine(code);
    }
}

// Imported by CartTest, which uses nothing from them.
namespace System.Windows.Documents { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
