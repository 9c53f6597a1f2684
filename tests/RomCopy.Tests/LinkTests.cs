/*
 * Checks that the search and link controls pass the right addresses to the system opener, whose
 * log path is given through the XDG_OPEN_LOG environment variable and read back with
 * Ui.OpenedUrls. One test drives the missing-files list and its search window. The other clicks
 * the banner of four main windows and each link label of a fifth.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RomCopy.Tests
{
    /// <summary>The URLs are read from stubs/xdg-open, the browser stand-in, through XDG_OPEN_LOG.</summary>
    public class LinkTests
    {
        [Fact]
        public void WebSearchOpensTheChosenNamesSearchPage()
        {
            var dir = Ui.NewFolder();
            var log = Path.Combine(dir, "urls.txt");
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            bool searchShown = false, emptySearchShown = true;
            Ui.Run(dir, () =>
            {
                using (new Dialogs(search =>
                {
                    // Index 1 picks the name containing a space, which the expected address shows
                    // encoded as %20, with fixed search words appended.
                    Ui.Field<ComboBox>(search, "targetItemComboBox").SelectedIndex = 1;
                    Ui.Field<Button>(search, "searchButton").PerformClick();
                    Ui.Button(search, Ui.Text("LABEL_CLOSE")).PerformClick();
                }))
                using (var list = new MissingFileListForm(new List<string> { "sfa.zip", "19 xx.zip" }))
                using (var empty = new MissingFileListForm(new List<string>()))
                {
                    list.Show();
                    empty.Show();
                    // Read after Show; the empty list must report its search button as not
                    // visible.
                    searchShown = Ui.Field<Button>(list, "searchButton").Visible;
                    emptySearchShown = Ui.Field<Button>(empty, "searchButton").Visible;
                    Ui.Field<Button>(list, "searchButton").PerformClick();
                }
            });
            Assert.True(searchShown);
            Assert.False(emptySearchShown);
            Assert.Equal(new[] { "https://www.bing.com/search?q=19%20xx.zip+rom+download" }, Ui.OpenedUrls(log, 1));
        }

        [Fact]
        public void BlogLinksAndBannerOpenTheirAddresses()
        {
            var dir = Ui.NewFolder();
            var log = Path.Combine(dir, "urls.txt");
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", log);
            var expected = new List<string>();
            Ui.Run(dir, () =>
            {
                for (var i = 0; i < 4; i++)
                    using (var form = new ROMCopier())
                    {
                        form.Show();
                        var banner = Ui.Field<PictureBox>(form, "webAdd");
                        // The banner's image location identifies which entry of the window's own
                        // list was drawn, and that entry's second item is the address its click
                        // should open.
                        var ad = Ui.Field<List<(string, string)>>(form, "webAddList").Single(a => a.Item1 == banner.ImageLocation);
                        Ui.Raise(banner, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                        expected.Add(ad.Item2);
                        Thread.Sleep(50); // a new seed for the next window's random entry
                    }
                using (var form = new ROMCopier())
                    foreach (var link in form.Controls.OfType<LinkLabel>())
                    {
                        Ui.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                        expected.Add(Ui.Text("URL_BLOG"));
                    }
            });
            // Every banner address carries the fixed prefix and the blog address does not, so with
            // four banners this holds only for exactly two link labels: 4 = (4 + 2) − 2.
            Assert.Equal(expected.Count - 2, expected.Count(u => u.StartsWith("https://px.a8.net/")));
            // Both sides are sorted because each click starts its own opener process, and their
            // lines may reach the log in any order.
            Assert.Equal(expected.OrderBy(u => u), Ui.OpenedUrls(log, expected.Count).OrderBy(u => u));
        }
    }
}
