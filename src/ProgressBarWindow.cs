/*
 * A fixed-size dialog with a text label and an endless marquee progress bar; callers change the
 * label through UpdateLabel. ShowProgressBar runs it with Application.Run, so that call blocks
 * until the window closes, and the window has to be closed from code.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// マーキー表示の自動進行中ダイアログ
/// </summary>
public class ProgressBarWindow : Form
{
    private ProgressBar progressBar;
    private Label progressMessageLabel;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ProgressBarWindow()
    {
        this.Text = RomCopy.Resource.FORM_TITLE_COPYING;
        this.ShowInTaskbar = false;
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterParent;

        progressMessageLabel = new Label();
        progressMessageLabel.Text = "";
        progressMessageLabel.Location = new Point(0, 0);
        progressMessageLabel.Size = new Size(300, 20);
        this.Controls.Add(progressMessageLabel);

        progressBar = new ProgressBar();
        // Dock Fill makes the bar fill the client area, so the Location and Size set below do not
        // decide where it sits.
        progressBar.Dock = DockStyle.Fill;
        progressBar.Style = ProgressBarStyle.Marquee;
        progressBar.MarqueeAnimationSpeed = 50;

        progressBar.Location = new Point(0, 60);
        progressBar.Size = new Size(300, 20);
        this.Controls.Add(progressBar);

        this.Size = new Size(300, 80);
        // No close button, so the user cannot dismiss the dialog.
        this.ControlBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = FormBorderStyle.FixedSingle;
    }
    public void UpdateLabel(string text)
    { 
        this.progressMessageLabel.Text = text;
    }
    /// <summary>
    /// プログレスバー表示
    /// </summary>
    public static void ShowProgressBar()
    {
            // Application.Run returns only after the window has closed, so the statement after it
            // runs only then.
            var pBarWindow = new ProgressBarWindow();
            Application.Run(pBarWindow);
            pBarWindow.StartPosition = FormStartPosition.CenterParent;
    }
}
