// Stand-in for the phone's Silverlight runtime (System.Windows): only what Dundee Radio and its XAML use.
// It keeps the elements' tree and state; it draws nothing and routes no input but the host's taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        /// <summary>
        /// The stub never raises this event, whereas Silverlight raises it for an exception that
        /// the app does not handle.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Builds the component from the XAML at "/Assembly;component/Path", embedded in that assembly under Path.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Xaml.Fill(component, Xaml.Read(Assembly.Load(parts[0]), parts[1]), component);
        }
    }

    internal static class Xaml
    {
        internal const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        internal static XElement Read(Assembly assembly, string path)
        {
            return XDocument.Load(assembly.GetManifestResourceStream(path)).Root;
        }

        // Sets the element's names, strings and events on target, then adds its children.
        // What the stand-in has no member for (the phone's look: styles, margins, resources) is skipped.
        internal static void Fill(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name.NamespaceName == X)
                {
                    if (name == "Name" && component is FrameworkElement root)
                    {
                        root.Names[attribute.Value] = target;
                    }
                    continue;
                }
                PropertyInfo property = target.GetType().GetProperty(name);
                EventInfo handler = target.GetType().GetEvent(name);
                // Only string-assignable properties with literal values are set here. Attributes
                // such as Visibility="Collapsed", or values in braces such as {StaticResource},
                // are dropped, so such an element keeps its default. Silverlight would convert the
                // first and resolve the second.
                if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)) && !attribute.Value.StartsWith("{"))
                {
                    property.SetValue(target, attribute.Value);
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    if (property?.GetValue(target) is IList list)
                    {
                        foreach (XElement item in child.Elements())
                        {
                            list.Add(Create(item, component));
                        }
                    }
                }
                else if (target is Controls.Panel panel)
                {
                    panel.Children.Add((UIElement)Create(child, component));
                }
                else
                {
                    ((Controls.ContentControl)target).Content = Create(child, component);
                }
            }
        }

        // The default namespace holds System.Windows.Controls; "clr-namespace:NS;assembly=A" names the others.
        private static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName == Presentation ? "clr-namespace:System.Windows.Controls;assembly=Microsoft.Phone" : element.Name.NamespaceName;
            string[] parts = space.Substring("clr-namespace:".Length).Split(";assembly=");
            object created = Activator.CreateInstance(Type.GetType(parts[0] + "." + element.Name.LocalName + ", " + parts[1], true));
            Fill(created, element, component);
            return created;
        }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        // The host's tap.
        public void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
