/*
 * Checks that ShowProgressBar blocks while its window runs and returns once that window is closed.
 * A WinForms timer started beforehand ticks inside that window's message loop, finds the window,
 * records its title and bar style, and closes it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RomCopy.Tests
{
    public class ProgressBarTests
    {
        [Fact]
        public void ShowProgressBarRunsTheMarqueeWindowUntilItCloses()
        {
            string title = null;
            var style = ProgressBarStyle.Blocks;
            Ui.Run(Ui.NewFolder(), () =>
            {
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var window = Application.OpenForms.OfType<ProgressBarWindow>().FirstOrDefault();
                    // The window may not be open yet at the first tick; polling goes on every 100
                    // ms until it is.
                    if (window == null) return;
                    timer.Stop();
                    title = window.Text;
                    style = Ui.Field<ProgressBar>(window, "progressBar").Style;
                    window.Close();
                };
                timer.Start();
                ProgressBarWindow.ShowProgressBar();
            });
            Assert.Equal(Ui.Text("FORM_TITLE_COPYING"), title);
            Assert.Equal(ProgressBarStyle.Marquee, style);
        }
    }
}
