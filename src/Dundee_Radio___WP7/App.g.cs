// The rest of App, as the phone's markup compiler makes it from App.xaml.
using System;
using System.Windows;

namespace Dundee_Radio
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/Dundee_Radio;component/App.xaml", UriKind.Relative));
        }
    }
}
