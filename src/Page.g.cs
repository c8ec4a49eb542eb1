// What Silverlight's markup compiler generates from Page.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace CartTest
{
    public partial class Page
    {
        internal Ellipse one;
        internal Ellipse two;
        internal Rectangle Cart;
        internal TextBlock CartList;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/CartTest;component/Page.xaml", UriKind.Relative));
            one = (Ellipse)FindName("one");
            two = (Ellipse)FindName("two");
            Cart = (Rectangle)FindName("Cart");
            CartList = (TextBlock)FindName("CartList");
        }
    }
}
