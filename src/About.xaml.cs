/*
 * Shows the about page and, on a button tap, opens the phone's Marketplace search for applications
 * matching a fixed term.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace 英语谚语900句
{
    public partial class About : PhoneApplicationPage
    {
        // 构造函数
        public About()
        {
            InitializeComponent();
        }

        private void Button_Tap(object sender, GestureEventArgs e)
        {
            MarketplaceSearchTask marketplaceSearchTask = new MarketplaceSearchTask();
            // Restricts results to applications, not other Marketplace content types.
            marketplaceSearchTask.ContentType = MarketplaceContentType.Applications;
            marketplaceSearchTask.SearchTerms = "GarlaLio";
            marketplaceSearchTask.Show();
        }
    }
}
