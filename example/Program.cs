// Does the phone's part: launches Dundee Radio, prints its screen and the back of its tile,
// and reads one tap a line: a shown button's caption taps it; "back" closes the app and launches it again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Shell;

namespace Dundee_Radio.Example
{
    public static class Program
    {
        private static App app;

        public static void Main()
        {
            Launch();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line == "back")
                {
                    // Closing goes to the running app before a new App is built. The player and
                    // the tile belong to the process, so they survive into the new launch.
                    PhoneApplicationService.Current.RaiseClosing();
                    Launch();
                    continue;
                }
                // Only a button that is on screen can be tapped, so a collapsed button's caption
                // does nothing; a line that matches no caption just prints the screen again.
                Button button = Shown(app.RootFrame).OfType<Button>().FirstOrDefault(shown => (string)shown.Content == line);
                if (button != null)
                {
                    button.OnClick();
                }
                Print();
            }
            // When input ends, the app is closed just as "back" would close it, but it is not
            // launched again.
            PhoneApplicationService.Current.RaiseClosing();
        }

        private static void Launch()
        {
            app = new App();
            // RaiseLaunching reads PhoneApplicationService.Current, so it must come after new
            // App(). The page is opened only after Launching, as on the phone.
            PhoneApplicationService.Current.RaiseLaunching();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Print();
        }

        private static void Print()
        {
            foreach (UIElement element in Shown(app.RootFrame))
            {
                if (element is TextBlock text)
                {
                    Console.WriteLine(text.Text);
                }
                else if (element is Button button)
                {
                    Console.WriteLine("[" + button.Content + "]");
                }
            }
            StandardTileData back = ShellTile.ActiveTiles.First().Data;
            Console.WriteLine("tile back: " + back.BackTitle + " | " + back.BackContent + " | " + back.BackBackgroundImage);
            Console.WriteLine();
        }

        // The elements on the screen, in the XAML's order: a collapsed one is skipped with all it holds.
        private static IEnumerable<UIElement> Shown(UIElement element)
        {
            if (element.Visibility == Visibility.Collapsed)
            {
                yield break;
            }
            yield return element;
            // A ContentControl holds one child. Content that is not an element, such as a button's
            // string caption, yields nothing further.
            IEnumerable<object> children = element is Panel panel ? panel.Children : element is ContentControl control ? new[] { control.Content } : new object[0];
            foreach (UIElement child in children.OfType<UIElement>())
            {
                foreach (UIElement shown in Shown(child))
                {
                    yield return shown;
                }
            }
        }
    }
}
