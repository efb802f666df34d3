// 替身：SOMAWP7 广告 SDK 的广告条。不联网，只记下设置和是否已启动
using System.Windows;

namespace SOMAWP7
{
    public class SomaAdViewer : FrameworkElement
    {
        public int Pub { get; set; }

        public int Adspace { get; set; }

        public int Age { get; set; }

        public string Country { get; set; }

        internal bool Started { get; private set; }

        public void StartAds()
        {
            this.Started = true;
        }

        public void StopAds()
        {
            this.Started = false;
        }
    }
}
