using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.BackgroundAudio;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Xunit;

namespace Dundee_Radio.Tests
{
    // The player and the tile are the process's, as on the phone: each test starts from a stopped player.
    public class JobsTests
    {
        private static readonly string[] Stations = { "btnDiscover", "btnTayAM", "btnTayFM", "btnWave102" };

        public JobsTests()
        {
            BackgroundAudioPlayer.Instance.Stop();
        }

        // As the phone launches the app from Start or its tile.
        private static PhoneApplicationPage Launch()
        {
            // Unlike the example host, this does not raise Launching, so only App's constructor
            // and the navigation run before the page is read.
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            // The stub frame never sets RootVisual, so this checks that App itself made its frame
            // the root once navigation returns.
            Assert.Same(app.RootFrame, app.RootVisual);
            return (PhoneApplicationPage)app.RootFrame.Content;
        }

        private static void AssertShown(PhoneApplicationPage page, bool playing)
        {
            // With playing true, the four station buttons must be Collapsed while nowPlaying and
            // btnStop are Visible; with false it is the other way round.
            Visibility station = playing ? Visibility.Collapsed : Visibility.Visible;
            Visibility stop = playing ? Visibility.Visible : Visibility.Collapsed;
            Assert.All(Stations, name => Assert.Equal(station, ((UIElement)page.FindName(name)).Visibility));
            Assert.Equal(stop, ((UIElement)page.FindName("nowPlaying")).Visibility);
            Assert.Equal(stop, ((UIElement)page.FindName("btnStop")).Visibility);
        }

        private static void AssertTileBack(string title, string content, string image)
        {
            StandardTileData back = ShellTile.ActiveTiles.First().Data;
            // The three values are compared as one array so that a failure shows them together. A
            // back image that is null throws here instead of failing the assertion, so a cleared
            // back must still hold a Uri with empty text.
            Assert.Equal(new[] { title, content, image }, new[] { back.BackTitle, back.BackContent, back.BackBackgroundImage.OriginalString });
        }

        [Fact]
        public void LaunchShowsTheStationsAndClearsTheTileBack()
        {
            // Seeding a stale back title shows that launching actively clears the tile, not that
            // it was already blank.
            ShellTile.ActiveTiles.First().Update(new StandardTileData { BackTitle = "now playing" });

            PhoneApplicationPage page = Launch();

            Assert.Equal("DUNDEE RADIO", ((TextBlock)page.FindName("ApplicationTitle")).Text);
            Assert.Equal(new[] { "Discover Radio", "Tay AM", "Tay FM", "Wave102" }, Stations.Select(name => ((Button)page.FindName(name)).Content));
            AssertShown(page, false);
            AssertTileBack("", "", "");
        }

        [Theory]
        [InlineData("btnDiscover", "http://discoverradio.dundee.ac.uk:8000/; stream.mp3", "Discover Radio", "University Of Dundee")]
        [InlineData("btnTayAM", "http://icy-e-05.sharp-stream.com:80/tayam.mp3", "Tay AM", "Bauer Media")]
        [InlineData("btnTayFM", "http://icy-e-03.sharp-stream.com:80/tayfm.mp3", "Tay FM", "Bauer Media")]
        [InlineData("btnWave102", "http://webradio.radiomonitor.com/stream/Wave-Dundee", "Wave102", "New Wave Media")]
        public void TappingAStationPlaysItsTrack(string button, string source, string title, string artist)
        {
            PhoneApplicationPage page = Launch();

            ((Button)page.FindName(button)).OnClick();

            AudioTrack track = BackgroundAudioPlayer.Instance.Track;
            Assert.Equal(PlayState.Playing, BackgroundAudioPlayer.Instance.PlayerState);
            Assert.Equal(new[] { source, title, artist }, new[] { track.Source.OriginalString, track.Title, track.Artist });
            // The label joins the title and the artist with a single newline, for example "Tay
            // AM\nBauer Media".
            Assert.Equal(title + "\n" + artist, ((TextBlock)page.FindName("nowPlaying")).Text);
            AssertShown(page, true);
            AssertTileBack("now playing", title, "Background.png");
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StopStopsThePlayerAndBringsTheStationsBack(bool paused)
        {
            PhoneApplicationPage page = Launch();
            ((Button)page.FindName("btnTayFM")).OnClick();
            if (paused)
            {
                // The player is paused directly, outside the page, so Stop is checked from both
                // Paused and Playing.
                BackgroundAudioPlayer.Instance.Pause();
            }

            ((Button)page.FindName("btnStop")).OnClick();

            Assert.Equal(PlayState.Stopped, BackgroundAudioPlayer.Instance.PlayerState);
            AssertShown(page, false);
            AssertTileBack("", "", "");
        }

        [Fact]
        public void LaunchWhilePlayingShowsTheStationThatPlays()
        {
            ((Button)Launch().FindName("btnWave102")).OnClick();
            // Closing leaves the static player playing Wave102, so the new page can only show it
            // by reading the player's current track.
            PhoneApplicationService.Current.RaiseClosing();

            PhoneApplicationPage page = Launch();

            Assert.Equal("Wave102\nNew Wave Media", ((TextBlock)page.FindName("nowPlaying")).Text);
            AssertShown(page, true);
            AssertTileBack("now playing", "Wave102", "Background.png");
        }
    }
}
