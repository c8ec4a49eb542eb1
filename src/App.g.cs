// What Silverlight's markup compiler generates from App.xaml.
using System;
using System.Windows;

namespace CartTest
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/CartTest;component/App.xaml", UriKind.Relative));
        }
    }
}
