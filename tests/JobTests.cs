/*
 * Drives a CartTest page through the plug-in stub with pointer moves, presses and releases, then
 * checks positions, fills, visibility and the CartList text. Grab leaves the button down so a test
 * can look at a drag in progress, and Drag also releases it.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Silverlight;
using Xunit;

namespace CartTest.Tests;

// What CartTest does, through the plug-in; one class, so no two tests share the pointer capture at once.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own App and page. The Plugin
    /// constructor also clears the static capture that an earlier test may have left.
    /// </summary>
    readonly Plugin plugin = new Plugin(new App());

    FrameworkElement Find(string name) => (FrameworkElement)((Page)plugin.RootVisual).FindName(name);
    Color Fill(string name) => ((SolidColorBrush)((Shape)Find(name)).Fill).Color;
    (double, double) At(string name) => (Canvas.GetLeft(Find(name)), Canvas.GetTop(Find(name)));
    string List => ((TextBlock)Find("CartList")).Text;

    void Grab(double x, double y, double toX, double toY)
    {
        plugin.Move(x, y);
        plugin.Down();
        plugin.Move(toX, toY);
    }

    void Drag(double x, double y, double toX, double toY)
    {
        Grab(x, y, toX, toY);
        plugin.Up();
    }

    [Fact]
    public void StartLoadsThePage()
    {
        Assert.Equal(((20.0, 20.0), (100.0, 20.0), (20.0, 150.0), (200.0, 150.0)), (At("one"), At("two"), At("Cart"), At("CartList")));
        Assert.Equal((50.0, 50.0, 150.0, 100.0), (Find("two").Width, Find("two").Height, Find("Cart").Width, Find("Cart").Height));
        Assert.Equal((Colors.Green, Colors.Green, Colors.Brown, ""), (Fill("one"), Fill("two"), Fill("Cart"), List));
    }

    [Fact]
    public void HoverColoursTheCircle()
    {
        // Entering one turns it yellow, a further move over it turns it cyan, and leaving it for
        // (300, 100) turns it green again.
        plugin.Move(45, 45);
        Assert.Equal(Colors.Yellow, Fill("one"));
        plugin.Move(46, 46);
        Assert.Equal(Colors.Cyan, Fill("one"));
        plugin.Move(300, 100);
        Assert.Equal(Colors.Green, Fill("one"));
    }

    [Fact]
    public void DragKeepsTheGrabOffsetAndDropsOutsideTheCart()
    {
        // Pressing at (30, 30) grabs one 10 pixels right of and below its corner at (20, 20), so
        // releasing at (310, 70) leaves it at (300, 60). The move made after the release does not
        // shift it.
        Grab(30, 30, 300, 60);
        plugin.Move(310, 70);
        plugin.Up();
        plugin.Move(10, 280);
        Assert.Equal(((300.0, 60.0), Visibility.Visible, ""), (At("one"), Find("one").Visibility, List));
    }

    [Fact]
    public void CartIsGreyOnlyWhileADraggedCircleOverlapsIt()
    {
        Grab(45, 45, 45, 175);
        Assert.Equal(Colors.LightGray, Fill("Cart"));
        plugin.Move(45, 45);
        Assert.Equal(Colors.Brown, Fill("Cart"));
    }

    [Fact]
    public void BothCirclesDropIntoTheCartOnce()
    {
        Drag(45, 45, 45, 175);
        Drag(125, 45, 125, 175);
        // This starts where the first circle was dropped, but a collapsed circle is not hit, so
        // nothing is added twice.
        Drag(45, 175, 300, 280);
        Assert.Equal((Visibility.Collapsed, Visibility.Collapsed, "one\ntwo\n", Colors.Brown), (Find("one").Visibility, Find("two").Visibility, List, Fill("Cart")));
    }

    [Fact]
    public void ClickOnTheCartAfterADropOutsideAddsNothing()
    {
        Drag(45, 45, 300, 60);
        Drag(100, 200, 100, 200);
        Assert.Equal(("", Colors.Brown), (List, Fill("Cart")));
    }

    [Fact]
    public void UnhandledErrorGoesToThePageAndThePageKeepsWorking()
    {
        var errors = new StringWriter();
        Console.SetError(errors);
        // The throw goes to the App's UnhandledException handler, which writes a script to
        // standard error with double quotes turned to single. The test goes on, which shows the
        // handler marked the error handled, since Send lets it through otherwise.
        Find("two").MouseEnter += (sender, e) => throw new InvalidOperationException("a \"quoted\" fault");
        plugin.Move(125, 45);
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application a 'quoted' fault", errors.ToString());
        Drag(45, 45, 45, 175);
        Assert.Equal("one\n", List);
    }
}
