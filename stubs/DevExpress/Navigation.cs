// Stand-in for DevExpress WinForms (commercial, not served): DevExpress.XtraBars.Navigation,
// TabPane on TabControl and its pages on TabPage, with only the members LoRaTool calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageBase : TabPage
    {
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool PageVisible { get; set; } = true;
    }

    public class TabNavigationPage : NavigationPageBase
    {
    }

    public class TabPane : TabControl, ISupportInitialize
    {
        public List<NavigationPageBase> Pages { get; } = new List<NavigationPageBase>();

        public Size RegularSize { get; set; }

        public NavigationPageBase SelectedPage
        {
            get { return (NavigationPageBase)SelectedTab; }
            set { SelectedTab = value; }
        }

        public void BeginInit()
        {
        }

        /* 隐藏的页不显示 */
        public void EndInit()
        {
            foreach (NavigationPageBase page in Pages)
            {
                // PageVisible takes effect here only when EndInit runs; in DevExpress a page hides
                // or shows whenever PageVisible changes.
                if (!page.PageVisible)
                {
                    TabPages.Remove(page);
                }
            }
        }
    }
}
