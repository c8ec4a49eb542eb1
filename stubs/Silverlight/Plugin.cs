// Stand-in for the Silverlight 2 plug-in's part: starts an Application and routes the pointer to its RootVisual.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Silverlight;

public class Plugin
{
    readonly Application application;
    UIElement over;
    Point position;

    public Plugin(Application application)
    {
        this.application = application;
        UIElement.Captured = null;
        application.OnStartup();
    }

    public UIElement RootVisual => application.RootVisual;

    public void Move(double x, double y)
    {
        position = new Point(x, y);
        UIElement under = Under();
        if (UIElement.Captured == null && under != over)
        {
            Send(over, "MouseLeave");
            Send(over = under, "MouseEnter");
        }
        else
            Send(UIElement.Captured ?? over, "MouseMove");
    }

    public void Down() => Send(UIElement.Captured ?? Under(), "MouseLeftButtonDown");

    public void Up() => Send(UIElement.Captured ?? Under(), "MouseLeftButtonUp");

    UIElement Under() => RootVisual.HitTest(new Rect(position.X, position.Y, 0, 0)).FirstOrDefault();

    // To the element holding capture, else to the topmost one under the pointer, which gets leave and enter in place
    // of a move when it changes; a handler's exception goes to Application.UnhandledException, and on unless handled.
    void Send(UIElement element, string name)
    {
        try
        {
            element?.Raise(name, new MouseButtonEventArgs { Position = position });
        }
        catch (Exception ex) when (application.OnUnhandledException(ex))
        {
        }
    }
}
