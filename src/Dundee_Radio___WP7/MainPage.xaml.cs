/*
 * Lets the user pick one of four internet radio stations and play it through the phone's
 * background audio player, keeping the page and the app's first live tile in step with playback.
 * Each station button passes a preset track to playRadio, which loads and starts it and then calls
 * playing. The stop button goes through stopRadio to stopped. Only playing and stopped switch
 * between the two layouts: the now-playing text with the stop button, or the four station buttons.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.BackgroundAudio;
using Microsoft.Phone.Shell;

namespace Dundee_Radio
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// The four tracks are built once per page; the empty string and null fill the album and
        /// album-art arguments of AudioTrack.
        /// </summary>
        AudioTrack discover = new AudioTrack(new Uri("http://discoverradio.dundee.ac.uk:8000/; stream.mp3"), "Discover Radio", "University Of Dundee", "", null);
        AudioTrack tayAM = new AudioTrack(new Uri("http://icy-e-05.sharp-stream.com:80/tayam.mp3"), "Tay AM", "Bauer Media", "", null);
        AudioTrack tayFM = new AudioTrack(new Uri("http://icy-e-03.sharp-stream.com:80/tayfm.mp3"), "Tay FM", "Bauer Media", "", null);
        AudioTrack wave102 = new AudioTrack(new Uri("http://webradio.radiomonitor.com/stream/Wave-Dundee"), "Wave102", "New Wave Media", "", null);

        // Constructor
        public MainPage()
        {
            InitializeComponent();

            // Check to see if the background audio is currently playing
            // and update the page accordingly
            if (BackgroundAudioPlayer.Instance.PlayerState == PlayState.Playing)
            {
                // Only the Playing state counts here, so a paused or any other state shows the
                // station buttons.
                playing();
            }
            else
            {
                stopped();
            }          
        }

        private void stopRadio() 
        {
            // Stop is called only when the player is not already stopped, but stopped() runs
            // either way so the page always resets.
            if (BackgroundAudioPlayer.Instance.PlayerState != PlayState.Stopped)
            {
                BackgroundAudioPlayer.Instance.Stop();
            }
            stopped();
        }

        private void playRadio(AudioTrack station) 
        {
            // Setting Track replaces whatever station was loaded before Play starts the new one.
            BackgroundAudioPlayer.Instance.Track = station;
            BackgroundAudioPlayer.Instance.Play();
            playing();
        }

        private void playing() 
        {
            // Title and artist are read back from the player rather than from a parameter, so this
            // works when the constructor finds audio already playing; for Tay FM the text is "Tay
            // FM" above "Bauer Media".
            nowPlaying.Text = BackgroundAudioPlayer.Instance.Track.Title + "\n" + BackgroundAudioPlayer.Instance.Track.Artist;

            // Update the tile to show the current station
            ShellTile TileToFind = ShellTile.ActiveTiles.First();
            if (TileToFind != null)
            {
                // Only the back face of the tile is set, showing "now playing" over the station
                // title.
                StandardTileData NewTileData = new StandardTileData
                {
                    BackBackgroundImage = new Uri("Background.png", UriKind.Relative),
                    BackTitle = "now playing",
                    BackContent = BackgroundAudioPlayer.Instance.Track.Title,
                    
                };

                TileToFind.Update(NewTileData);
            }

            nowPlaying.Visibility = Visibility.Visible;
            btnStop.Visibility = Visibility.Visible;

            // With the station buttons hidden, changing station means pressing stop first.
            btnDiscover.Visibility = Visibility.Collapsed;
            btnTayAM.Visibility = Visibility.Collapsed;
            btnTayFM.Visibility = Visibility.Collapsed;
            btnWave102.Visibility = Visibility.Collapsed;
        }

        private void stopped() 
        {
            // Clear the back of the tile
            ShellTile TileToFind = ShellTile.ActiveTiles.First();
            if (TileToFind != null)
            {
                // Blanks the back-of-tile fields that playing() filled in.
                StandardTileData NewTileData = new StandardTileData
                {
                    BackBackgroundImage = new Uri("", UriKind.Relative),
                    BackTitle = String.Empty,
                    BackContent = String.Empty,

                };

                TileToFind.Update(NewTileData);
            }

            nowPlaying.Visibility = Visibility.Collapsed;
            btnStop.Visibility = Visibility.Collapsed;

            btnDiscover.Visibility = Visibility.Visible;
            btnTayAM.Visibility = Visibility.Visible;
            btnTayFM.Visibility = Visibility.Visible;
            btnWave102.Visibility = Visibility.Visible;
        }

        private void btnDiscover_Click(object sender, RoutedEventArgs e)
        {
            playRadio(discover);   
        }

        private void btnTayAM_Click(object sender, RoutedEventArgs e)
        {
            playRadio(tayAM);
        }

        private void btnTayFM_Click(object sender, RoutedEventArgs e)
        {
            playRadio(tayFM);
        }

        private void btnWave102_Click(object sender, RoutedEventArgs e)
        {
            playRadio(wave102);
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            stopRadio();
        }

    }
}
