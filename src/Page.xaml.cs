/*
 * Lets the user drag shapes onto a cart shape, recoloring both as the pointer moves, and records
 * each shape dropped on the cart. Shared fields track a drag from button down to button up, and
 * while dragging the shape handlers hit-test against the cart's bounds and call the cart handlers
 * directly. A dropped shape is hidden, stored, and its name appended to the cart text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace CartTest
{
    public partial class Page : UserControl
    {
        private bool dragging = false;
        /// <summary>
        /// True while the cart is shown highlighted during a drag.
        /// </summary>
        private bool isCartActivated = false;
        /// <summary>
        /// Previous root-relative pointer position, so each move adds only the delta, e.g. moving
        /// from (10,10) to (15,12) shifts the shape 5 right and 2 down.
        /// </summary>
        Point lastPoint;
        Shape draggingShape;

        /// <summary>
        /// Shapes dropped on the cart, in drop order.
        /// </summary>
        List<Shape> cartListShape;

        public Page()
        {
            InitializeComponent();
            cartListShape = new List<Shape>();
        }

        #region shapes event
        private void onMouseMove(object sender, MouseEventArgs e)
        {
            Shape r = sender as Shape;
            r.Fill = new SolidColorBrush(Colors.Cyan);
            
            if (dragging)
            {
                Point newPoint = e.GetPosition(null);
                Canvas.SetLeft(r, Canvas.GetLeft(r) + (newPoint.X - lastPoint.X));
                Canvas.SetTop(r, Canvas.GetTop(r) + (newPoint.Y - lastPoint.Y));

                lastPoint = newPoint;
                // The cart is unhighlighted on each move and re-highlighted below if still
                // overlapping, so dragging off the cart clears the highlight.
                if (isCartActivated)
                {
                    Cart_MouseLeave(Cart, new MouseEventArgs());
                }

                // Overlap is computed from the cart's canvas position and actual size, because the
                // captured shape, not the cart, receives the mouse events.
                if (r.HitTest(new Rect(Canvas.GetLeft(Cart), Canvas.GetTop(Cart), Cart.ActualWidth, Cart.ActualHeight)).Count() > 0)
                {
                    Cart_MouseEnter(Cart, new MouseEventArgs());
                }
            }
        }
        private void onMouseEnter(object sender, MouseEventArgs e)
        {
            Shape r = sender as Shape;
            r.Fill = new SolidColorBrush(Colors.Yellow);
        }

        private void onMouseLeave(object sender, MouseEventArgs e)
        {
            Shape r = sender as Shape;
            r.Fill = new SolidColorBrush(Colors.Green);
        }

        private void onMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Shape r = sender as Shape;
            // Capture keeps move and up events on this shape even when the pointer outruns it.
            r.CaptureMouse();
            lastPoint = e.GetPosition(null);
            draggingShape = r;
            dragging = true;
        }

        private void onMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Shape r = sender as Shape;
            
            r.ReleaseMouseCapture();
            if (r.HitTest(new Rect(Canvas.GetLeft(Cart), Canvas.GetTop(Cart), Cart.ActualWidth, Cart.ActualHeight)).Count() > 0)
            {
                Cart_MouseLeftButtonUp(Cart, new MouseButtonEventArgs());
            }

            // Cleared only after the cart handler runs, since it needs draggingShape and dragging
            // still set.
            draggingShape = null;
            dragging = false;
        }
        #endregion


        #region Cart event
        private void Cart_MouseEnter(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                isCartActivated = true;
                Shape r = sender as Shape;
                r.Fill = new SolidColorBrush(Colors.LightGray);
            }
        }

        private void Cart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (dragging)
            {
                if (draggingShape != null)
                {
                    draggingShape.Visibility = Visibility.Collapsed;
                    dragging = false;
                    cartListShape.Add(draggingShape);
                    CartList.Text += draggingShape.Name + "\n";
                }
            }
            // The cart returns to brown whether or not a shape was dropped.
            Shape r = sender as Shape;
            r.Fill = new SolidColorBrush(Colors.Brown);
        }

        private void Cart_MouseLeave(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                isCartActivated = false;
                Shape r = sender as Shape;
                r.Fill = new SolidColorBrush(Colors.Brown);
            }
        }



        #endregion
    }
}
