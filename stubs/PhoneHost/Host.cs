// 替身：手机本身。启动应用，把用户的点按、滑动和返回键交给它，每条命令之后打印屏幕
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using SOMAWP7;
using 英语谚语900句;

namespace PhoneHost
{
    public class Host
    {
        // 滑动方向，角度是序号乘 90
        private static readonly string[] Flicks = { "flick right", "flick down", "flick left", "flick up" };
        private readonly App app = new App();

        // 启动应用：Launching，再导航到清单的起始页，或给定的页（如辅助磁贴）
        public Host(string startPage)
        {
            var page = startPage ?? "/" + XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml")).Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
            this.Running = this.Guard(() =>
            {
                PhoneApplicationService.Current.OnLaunching();
                return this.app.RootFrame.Navigate(new Uri(page, UriKind.Relative));
            });
        }

        public bool Running { get; private set; }

        private PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)this.app.RootFrame.Content; }
        }

        public static void Main(string[] args)
        {
            var host = new Host(args.FirstOrDefault());
            while (host.Running)
            {
                Console.WriteLine(host.Screen());
                Console.WriteLine("----");
                var line = Console.ReadLine();
                if (line == null)
                {
                    host.Close();
                    return;
                }
                host.Run(line.Trim());
            }
        }

        // 屏幕：页面上的文字和按钮、运行中的广告条、应用栏的按钮
        public string Screen()
        {
            var lines = new List<string>();
            foreach (var element in this.Elements(this.app.RootVisual))
            {
                if (element is TextBlock text)
                {
                    lines.Add(text.Text);
                }
                else if (element is Button button)
                {
                    lines.Add("[" + button.Content + "]");
                }
                else if (element is SomaAdViewer ad && ad.Started)
                {
                    lines.Add("[广告 Pub=" + ad.Pub + " Adspace=" + ad.Adspace + " Age=" + ad.Age + " Country=" + ad.Country + "]");
                }
            }
            if (this.Page.ApplicationBar != null)
            {
                lines.Add(string.Join(" ", this.Page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().Select(b => "[" + b.Text + "]")));
            }
            return string.Join("\n", lines);
        }

        // 一条命令：按钮的文字、flick left/right/up/down 或 back
        public void Run(string command)
        {
            this.Running = this.Guard(() =>
            {
                var flick = Array.IndexOf(Flicks, command);
                var button = this.Elements(this.Page).OfType<Button>().FirstOrDefault(b => command.Equals(b.Content));
                var barButton = this.Page.ApplicationBar?.Buttons.OfType<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == command);
                if (command == "back")
                {
                    var e = new CancelEventArgs();
                    this.Page.OnBackKeyPress(e);
                    if (!e.Cancel && !this.app.RootFrame.GoBack())
                    {
                        // 第一页上按返回键，应用关闭
                        this.Close();
                        return false;
                    }
                }
                else if (flick >= 0)
                {
                    var e = new FlickGestureEventArgs(flick % 2 == 0 ? Orientation.Horizontal : Orientation.Vertical, flick * 90);
                    foreach (var listener in this.Elements(this.Page).Select(GestureService.GetGestureListener).Where(l => l != null).ToList())
                    {
                        listener.OnFlick(e);
                    }
                }
                else if (button != null)
                {
                    button.OnTap();
                }
                else if (barButton != null)
                {
                    barButton.OnClick();
                }
                else
                {
                    Console.WriteLine("[屏幕上没有这个按钮] " + command);
                }
                return true;
            });
        }

        public void Close()
        {
            PhoneApplicationService.Current.OnClosing();
            this.Running = false;
        }

        // 处理程序抛出的异常交给 Application.UnhandledException，应用随之结束
        private bool Guard(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                // Any exception ends the run once UnhandledException is raised; on the phone, a
                // handler can set Handled to keep the app going, which the args type here cannot
                // carry.
                this.app.OnUnhandledException();
                Console.WriteLine("[未处理的异常] " + e.GetBaseException().Message);
                return false;
            }
        }

        // 元素自身，再是面板的子元素或内容控件的内容
        private IEnumerable<object> Elements(object element)
        {
            IEnumerable<object> children = element is Panel panel ? panel.Children : element is ContentControl control && control.Content != null ? new[] { control.Content } : new object[0];
            return new[] { element }.Concat(children.SelectMany(this.Elements));
        }
    }
}
