/*
 * Drives the proverb app through the Host as a user would, sending button taps, flicks and back
 * presses, then checking the printed screen, the console output and the saved NowCount setting.
 * Start stores a reading position before each Host is built, and the tests expect the main page to
 * open at that position. Launchers and message boxes only print, so the tests match their text in
 * the captured console.
 */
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
        /// <summary>
        /// xUnit builds a new instance for each test, so each test's writer holds only its own
        /// output, including the message box and launcher lines the host prints.
        /// </summary>
        private readonly StringWriter console = new StringWriter();

        public AppTests()
        {
            Console.SetOut(this.console);
        }

        // 以保存的位置启动
        private Host Start(string nowCount, string page = null)
        {
            // The setting is stored before the Host is built because the main page is expected to
            // show the saved position as soon as it is created.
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

        [Fact]
        public void NextGoesToTheEndAndRoundAgain()
        {
            // From 4, one 下一条 reaches 5, the last proverb; the next one shows the end message and
            // wraps to 1 instead of going on to 6.
            var host = this.Start("4");
            host.Run("下一条");
            Assert.Contains("Actions speak louder than words.\n\n事实胜于雄辩。", host.Screen());
            Assert.Equal("5", IsolatedStorageHelper.GetIsoSetting("NowCount"));
            host.Run("下一条");
            Assert.Contains("[消息] 已经到最后一条了！将重新从第一条开始！", this.console.ToString());
            Assert.Contains("Where there is a will, there is a way.\n\n有志者，事竟成。", host.Screen());
            Assert.Equal("1", IsolatedStorageHelper.GetIsoSetting("NowCount"));
        }

        [Fact]
        public void PreviousStopsAtTheFirst()
        {
            var host = this.Start("2");
            host.Run("上一条");
            Assert.Equal("1", IsolatedStorageHelper.GetIsoSetting("NowCount"));
            var first = host.Screen();
            Assert.Contains("Where there is a will, there is a way.\n\n有志者，事竟成。", first);
            host.Run("上一条");
            Assert.Contains("[消息] 已经是第一条记录了！", this.console.ToString());
            Assert.Equal(first, host.Screen());
            Assert.Equal("1", IsolatedStorageHelper.GetIsoSetting("NowCount"));
        }

        [Fact]
        public void HorizontalFlicksPageAndVerticalOnesDoNot()
        {
            // Flick left is index 2 (horizontal, angle 180) and moves from 2 to 3. Flick right is
            // index 0 (horizontal, angle 0) and moves back. Vertical flicks change nothing.
            var host = this.Start("2");
            host.Run("flick left");
            Assert.Contains("Time is money.\n\n时间就是金钱。", host.Screen());
            host.Run("flick right");
            var second = host.Screen();
            Assert.Contains("Practice makes perfect.\n\n熟能生巧。", second);
            host.Run("flick up");
            host.Run("flick down");
            Assert.Equal(second, host.Screen());
            Assert.Equal("2", IsolatedStorageHelper.GetIsoSetting("NowCount"));
        }

        [Fact]
        public void StartResumesAtTheSavedPlace()
        {
            Assert.Contains("A friend in need is a friend indeed.\n\n患难见真情。", this.Start("4").Screen());
            var host = this.Start("0");
            Assert.Contains("英语谚语900句：点“下一条”或向左滑动开始\n", host.Screen());
            host.Run("下一条");
            Assert.Contains("Where there is a will, there is a way.\n\n有志者，事竟成。", host.Screen());
        }

        [Fact]
        public void SmsCarriesTheProverbOnScreen()
        {
            // The SMS body is expected to be the proverb at position 3 with an empty recipient,
            // and the page is expected to be unchanged after returning from the launcher.
            var host = this.Start("3");
            var screen = host.Screen();
            host.Run("发短信");
            Assert.Contains("[短信] 收件人：\nTime is money.\n\n时间就是金钱。\n", this.console.ToString());
            Assert.Equal(screen, host.Screen());
        }

        [Fact]
        public void AboutSearchesMarketplaceAndBackReturnsToTheSamePage()
        {
            var host = this.Start("2");
            var screen = host.Screen();
            host.Run("关于");
            Assert.Equal("[更多应用]", host.Screen());
            host.Run("更多应用");
            Assert.Contains("[Marketplace 搜索] Applications：GarlaLio", this.console.ToString());
            // 新建的主页会按保存的位置显示第 4 条
            IsolatedStorageHelper.SetSetting("NowCount", "4");
            // Back restores the main page object kept on the frame's back stack rather than
            // building it again, so the screen stays at item 2.
            host.Run("back");
            Assert.Equal(screen, host.Screen());
        }

        [Fact]
        public void BackOnMainPageStopsAdsAndCloses()
        {
            var host = this.Start("1");
            // With an empty back stack, back raises Closing and stops the host. The screen is
            // expected to lose the ad line, which Screen shows only while the banner is started.
            host.Run("back");
            Assert.False(host.Running);
            Assert.DoesNotContain("[广告", host.Screen());
        }

        [Fact]
        public void MpageStartsFromItsTileAndPagesEnglish900()
        {
            var host = this.Start("", "/Mpage.xaml");
            Assert.Contains("英语900句：日常英语，点“下一条”开始\n[广告 Pub=0 Adspace=0 Age=20 Country=China]", host.Screen());
            host.Run("下一条");
            Assert.Contains("How are you?\n\n你好吗？", host.Screen());
        }

        [Fact]
        public void FilesAreSavedReadAndDeleted()
        {
            // ReadFromFile is expected to join the saved lines with nothing between them.
            // DeleteFile gives true once, then false for a file already deleted or a folder that
            // does not exist.
            IsolatedStorageHelper.SaveToFile("notes", "a.txt", "Time is money.\n时间就是金钱。");
            Assert.Equal("Time is money.时间就是金钱。", IsolatedStorageHelper.ReadFromFile("notes\\a.txt"));
            Assert.True(IsolatedStorageHelper.DeleteFile("notes", "a.txt"));
            Assert.False(IsolatedStorageHelper.DeleteFile("notes", "a.txt"));
            Assert.False(IsolatedStorageHelper.DeleteFile("missing", "a.txt"));
        }
    }
}
