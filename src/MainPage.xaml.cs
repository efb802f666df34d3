/*
 * Pages through text records in a UTF-16 resource, where the first line stands alone and each
 * later record spans two lines. nowNumber holds the current record and is saved to the NowCount
 * setting on each move so the constructor can resume. Forward moves keep reading the open reader;
 * resuming, moving back and wrapping reopen the resource and skip lines.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.IO;
using System.Windows.Resources;
using Microsoft.Phone.Tasks;

namespace 英语谚语900句
{
    public partial class MainPage : PhoneApplicationPage
    {
        private StreamResourceInfo sri = Application.GetResourceStream(new Uri("/英语谚语900句;component/Proverbs.txt", UriKind.Relative));
        private StreamReader sr;
        private string aline;
        private int nowNumber;

        // 构造函数
        public MainPage()
        {
            InitializeComponent();
            somaAdViewer.Pub = 0;
            somaAdViewer.Adspace = 0;
            somaAdViewer.Age = 20;
            somaAdViewer.StartAds();
            sr = new StreamReader(sri.Stream, System.Text.Encoding.Unicode);
            string strNowRecord = IsolatedStorageHelper.GetIsoSetting("NowCount");
            if (strNowRecord == "" || strNowRecord == "0")
            {
                this.nowNumber = 0;
                IsolatedStorageHelper.SetSetting("NowCount", "0");
                aline = sr.ReadLine();
                txt_Content.Text = aline;
            }
            else
            {
                this.nowNumber = int.Parse(strNowRecord);
                this.DisplayNowItem();
            }
        }

        private void DisplayNowItem()
        {
            // 显示上次记录的条数
            sri = Application.GetResourceStream(new Uri("/英语谚语900句;component/Proverbs.txt", UriKind.Relative));
            sr = new StreamReader(sri.Stream, System.Text.Encoding.Unicode);
            for (int i = 1; i < this.nowNumber * 2; i++)
            {
                sr.ReadLine();
            }

            txt_Content.Text = sr.ReadLine() +"\n\n"+ sr.ReadLine();
        }
        
        // 下一条
        private void Next_Click(object sender, EventArgs e)
        {
            this.DisplayNextItem();
        }

        // 处理下一条事件
        private void DisplayNextItem()
        {
            this.nowNumber += 1;
            // Saved before reading, so the stored number is already advanced even when the end is
            // reached.
            IsolatedStorageHelper.SetSetting("NowCount", this.nowNumber.ToString());
            aline = sr.ReadLine();
            if (aline != null)
            {
                // 如果不是空就显示这一条记录
                txt_Content.Text = aline + "\n\n" + sr.ReadLine();
            }
            else
            {
                // 已经到最后一条记录了
                this.nowNumber = 1;
                // At end of file this reopens the resource so reading restarts at record 1, not at
                // the lone first line.
                this.DisplayNowItem();
                IsolatedStorageHelper.SetSetting("NowCount", this.nowNumber.ToString());
                MessageBox.Show("已经到最后一条了！将重新从第一条开始！");
            }

        }

        // 上一条
        private void Pre_Click(object sender, EventArgs e)
        {
            this.DisplayPreItem();
        }

        // 处理上一条
        private void DisplayPreItem()
        {
           
            // Stops at record 1, so the lone first line shown at position 0 is never reached by
            // moving back.
            if (this.nowNumber > 1)
            {
                this.nowNumber -=1;
                IsolatedStorageHelper.SetSetting("NowCount", this.nowNumber.ToString());
                this.DisplayNowItem();
            }
            else
            {
                MessageBox.Show("已经是第一条记录了！");
            }

        }

       

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stops the ad viewer when the back key leaves the page; the key press itself is not
            // cancelled.
            somaAdViewer.StopAds();       
        }

        private void AboutUs_Click(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/About.xaml", UriKind.Relative));
        }

        private void GestureListener_Flick(object sender, FlickGestureEventArgs e)
        {
            // Vertical flicks are ignored. Rounded angles strictly between 135 and 225 go forward;
            // below 45 or above 315 go back; angles in between do nothing.
            if (e.Direction == Orientation.Horizontal)
            {
                // 向左滑动
                if ((Math.Round(e.Angle) > 135) && (Math.Round(e.Angle) < 225))
                {
                    this.DisplayNextItem();
                }
                else if ((Math.Round(e.Angle) < 45) || (Math.Round(e.Angle) > 315))
                {
                    this.DisplayPreItem();
                }
            }
        }

        private void SendMessage_Click(object sender, EventArgs e)
        {
            SmsComposeTask sms = new SmsComposeTask();
            sms.To = "";
            sms.Body = txt_Content.Text;
            sms.Show();
        }
        
    }
}
