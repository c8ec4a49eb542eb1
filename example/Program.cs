// The start: does the Silverlight plug-in's part for CartTest on a console. Reads "move X Y", "down" or "up", one
// a line, and after each prints the page's elements.
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

var plugin = new Silverlight.Plugin(new CartTest.App());
var page = (UserControl)plugin.RootVisual;
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    if (words[0] == "move")
        plugin.Move(double.Parse(words[1]), double.Parse(words[2]));
    else if (words[0] == "down")
        plugin.Down();
    else if (words[0] == "up")
        plugin.Up();
    Console.WriteLine("> " + line);
    foreach (Shape shape in ((Canvas)page.Content).Children.OfType<Shape>())
        Console.WriteLine($"  {shape.Name}: {shape.Visibility} at ({Canvas.GetLeft(shape)}, {Canvas.GetTop(shape)}), "
            + typeof(Colors).GetProperties().First(p => p.GetValue(null).Equals(((SolidColorBrush)shape.Fill).Color)).Name);
    Console.WriteLine($"  CartList: \"{((TextBlock)page.FindName("CartList")).Text.Replace("\n", "\\n")}\"");
}
