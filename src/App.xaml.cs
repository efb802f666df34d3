using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace 英语谚语900句
{
    public partial class App : Application
    {
        private bool phoneApplicationInitialized = false;

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Subscribed before the rest of startup so later unhandled exceptions reach the
            // handler, which only breaks into an attached debugger.
            UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);
            InitializeComponent();
            InitializePhoneApplication();
           if (Debugger.IsAttached)
            {
               // Keeps the phone from locking while a debugger is attached; runs without a
               // debugger keep the default idle behaviour.
               PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Handled is never set here, so the runtime's default treatment of the exception still
            // applies.
            if (Debugger.IsAttached)
            {
           // An unhandled exception has occurred; break into the debugger
           Debugger.Break();
            }
        }

        #region Phone application initialization

        private void InitializePhoneApplication()
        {
            // Guard so a second call does not replace RootFrame with a new frame.
            if (phoneApplicationInitialized)
                return;

       RootFrame = new PhoneApplicationFrame();
       // RootVisual is assigned only after the first navigation completes, so the frame is not
       // shown before a page has loaded; the handler then detaches itself.
       RootFrame.Navigated += CompleteInitializePhoneApplication;
       RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
       if (RootVisual != RootFrame)
           RootVisual = RootFrame;

       RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
