using System;
using System.IO;
using PhoneHost;
using Xunit;

// 测试共用 Application.Current、设置和控制台，不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 英语谚语900句.Tests
{
    // 经宿主驱动应用，如同用户在手机上操作
    public class AppTests
    {
        private readonly StringWriter console = new StringWriter();

        public AppTests()
        {
            Console.SetOut(this.console);
        }

        // 以保存的位置启动
        private Host Start(string nowCount, string page = null)
        {
            IsolatedStorageHelper.SetSetting("NowCount", nowCount);
            return new Host(page);
        }

        [Fact]
        public void StartShowsHeadingAndSavesZero()
        {
            var host = this.Start("");
            Assert.Equal("英语谚语900句\n英语谚语900句：点“下一条”或向左滑动开始\n[广告 Pub=0 Adspace=0 Age=20 Country=]\n[上一条] [发短信] [关于] [下一条]", host.Screen());
            Assert.Equal("0", IsolatedStorageHelper.GetIsoSetting("NowCount"));
        }
    }
}
