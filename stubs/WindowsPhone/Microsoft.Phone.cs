// 替身：Windows Phone 7 的 Microsoft.Phone 程序集（页面框架、应用服务、应用栏、启动器），只有应用用到的类型和成员
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<object> backStack = new Stack<object>();

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // 由页面 XAML 的 x:Class 建页面，前一页进返回栈
        public bool Navigate(Uri source)
        {
            var assembly = Application.Current.GetType().Assembly;
            var xaml = Application.GetResourceStream(new Uri("/" + assembly.GetName().Name + ";component" + source.OriginalString, UriKind.Relative));
            if (xaml == null)
            {
                this.NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                throw new InvalidOperationException("No XAML was found at the location '" + source + "'.");
            }
            var type = assembly.GetType((string)XDocument.Load(xaml.Stream).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")));
            var page = (PhoneApplicationPage)Activator.CreateInstance(type);
            page.NavigationService = new NavigationService(this);
            if (this.Content != null)
            {
                this.backStack.Push(this.Content);
            }
            this.Content = page;
            // Navigation finishes before this returns, and pages get no OnNavigatedTo or
            // OnNavigatedFrom call. On Windows Phone, navigation completes later and those
            // overrides run.
            this.Navigated?.Invoke(this, new NavigationEventArgs());
            return true;
        }

        // 回到返回栈里的那一页；栈空时为 false
        internal bool GoBack()
        {
            if (this.backStack.Count == 0)
            {
                return false;
            }
            this.Content = this.backStack.Pop();
            return true;
        }
    }

    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }

        public ApplicationBar ApplicationBar { get; set; }

        public event EventHandler<CancelEventArgs> BackKeyPress;

        internal void OnBackKeyPress(CancelEventArgs e)
        {
            this.BackKeyPress?.Invoke(this, e);
        }
    }
}

namespace Microsoft.Phone.Shell
{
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

        internal void OnLaunching()
        {
            this.Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void OnClosing()
        {
            this.Closing?.Invoke(this, new ClosingEventArgs());
        }

        // 启动器：打印手机显示的内容；应用先被停用，回来时再激活
        internal void Launch(string shown)
        {
            // Deactivated and Activated fire back to back here, while on the phone the app can be
            // tombstoned between them.
            Console.WriteLine(shown);
            this.Deactivated?.Invoke(this, new DeactivatedEventArgs());
            this.Activated?.Invoke(this, new ActivatedEventArgs());
        }
    }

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

    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }

        public Uri IconUri { get; set; }

        public event EventHandler Click;

        internal void OnClick()
        {
            this.Click?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class SmsComposeTask
    {
        public string To { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            PhoneApplicationService.Current.Launch("[短信] 收件人：" + this.To + "\n" + this.Body);
        }
    }

    public class MarketplaceSearchTask
    {
        public MarketplaceContentType ContentType { get; set; }

        public string SearchTerms { get; set; }

        public void Show()
        {
            PhoneApplicationService.Current.Launch("[Marketplace 搜索] " + this.ContentType + "：" + this.SearchTerms);
        }
    }

    public enum MarketplaceContentType
    {
        Applications
    }
}
