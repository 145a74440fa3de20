// Stand-in for the phone's Microsoft.Phone: its pages and frame, application service, tiles and background audio.
// It draws no page or tile and plays no sound: the tile and the player keep what they are given, to be read back.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Makes the page that the XAML at source, embedded in the application's assembly, names in its x:Class.
        public void Navigate(Uri source)
        {
            // Navigation ends and Navigated is raised before Navigate returns. The phone's frame
            // navigates asynchronously.
            try
            {
                Assembly assembly = Application.Current.GetType().Assembly;
                XElement page = Xaml.Read(assembly, source.OriginalString.TrimStart('/'));
                Content = Activator.CreateInstance(assembly.GetType(page.Attribute(XName.Get("Class", Xaml.X)).Value, true));
            }
            catch (Exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        // The host's start of the app (eg, from Start or its tile).
        public void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        // The host's close of the app (eg, Back on its first page).
        public void RaiseClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public class StandardTileData
    {
        public Uri BackBackgroundImage { get; set; }

        public string BackTitle { get; set; }

        public string BackContent { get; set; }
    }

    public class ShellTile
    {
        // The app's own tile, for the whole process, as it stays on Start.
        public static IEnumerable<ShellTile> ActiveTiles { get; } = new ShellTile[] { new ShellTile() };

        public StandardTileData Data { get; private set; } = new StandardTileData();

        public void Update(StandardTileData data)
        {
            Data = data;
        }
    }
}

namespace Microsoft.Phone.BackgroundAudio
{
    public enum PlayState
    {
        Stopped,
        Paused,
        Playing
    }

    public class AudioTrack
    {
        /// <summary>
        /// The album and albumArt arguments are dropped here, unlike the phone's AudioTrack, which
        /// keeps them as Album and AlbumArt.
        /// </summary>
        public AudioTrack(Uri source, string title, string artist, string album, Uri albumArt)
        {
            Source = source;
            Title = title;
            Artist = artist;
        }

        public Uri Source { get; private set; }

        public string Title { get; private set; }

        public string Artist { get; private set; }
    }

    // The phone's audio service: one for the process, so it goes on after the app closes.
    public class BackgroundAudioPlayer
    {
        public static BackgroundAudioPlayer Instance { get; } = new BackgroundAudioPlayer();

        public AudioTrack Track { get; set; }

        public PlayState PlayerState { get; private set; }

        public void Play()
        {
            PlayerState = PlayState.Playing;
        }

        public void Pause()
        {
            PlayerState = PlayState.Paused;
        }

        public void Stop()
        {
            PlayerState = PlayState.Stopped;
        }
    }
}
