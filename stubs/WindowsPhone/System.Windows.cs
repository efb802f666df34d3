// 替身：Silverlight for Windows Phone 的 System.Windows，只有应用用到的类型和成员
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Resources;

namespace System.Windows
{
    // 元素的基类；XAML 里的 x:Name 记在根元素上，由 FindName 找回
    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return this.names.TryGetValue(name, out var element) ? element : null;
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal void OnUnhandledException()
        {
            this.UnhandledException?.Invoke(this, new ApplicationUnhandledExceptionEventArgs());
        }

        // "/程序集;component/路径"：程序集里按路径嵌入的资源，找不到时为 null
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            var parts = uriResource.OriginalString.TrimStart('/').Split(";component/");
            var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            return stream == null ? null : new StreamResourceInfo(stream);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, GetResourceStream(resourceLocator).Stream);
        }
    }

    /// <summary>
    /// Lacks the ExceptionObject and Handled that Silverlight's version has, so handlers get no
    /// exception and cannot keep the app running.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    // 手机弹出的消息框，打印为一行
    public static class MessageBox
    {
        /// <summary>
        /// Prints and returns at once with no result; the phone's MessageBox.Show blocks until it
        /// is dismissed and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("[消息] " + messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<Input.GestureEventArgs> Tap;

        internal void OnTap()
        {
            this.Tap?.Invoke(this, new Input.GestureEventArgs());
        }
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            this.Stream = stream;
        }

        public Stream Stream { get; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return this.frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
