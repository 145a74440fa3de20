// The rest of MainPage, as the phone's markup compiler makes it from MainPage.xaml: a field for each x:Name that the page uses.
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Dundee_Radio
{
    public partial class MainPage : PhoneApplicationPage
    {
        internal Button btnDiscover;
        internal Button btnTayAM;
        internal Button btnTayFM;
        internal Button btnWave102;
        internal TextBlock nowPlaying;
        internal Button btnStop;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/Dundee_Radio;component/MainPage.xaml", UriKind.Relative));
            btnDiscover = (Button)FindName("btnDiscover");
            btnTayAM = (Button)FindName("btnTayAM");
            btnTayFM = (Button)FindName("btnTayFM");
            btnWave102 = (Button)FindName("btnWave102");
            nowPlaying = (TextBlock)FindName("nowPlaying");
            btnStop = (Button)FindName("btnStop");
        }
    }
}
