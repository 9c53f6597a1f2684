/*
 * Shows one machine's ROM file list, the lines returned by ROMCopier.ReadROMFileList, in a
 * read-only text box. The window title starts with the machine name, and a close button sits under
 * the box.
 */
using System.Drawing;
using System.Windows.Forms;
using RomCopy;

/// <summary>
/// ROMリスト表示フォーム
/// </summary>
public class RomListViewForm : Form
{
    private TextBox romFileList;
    private Button closeButton;
    public RomListViewForm(string machineName)
    {
        this.Text = machineName + Resource.FORM_TITLE_ROMLIST;
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;

        this.romFileList = new TextBox();
        this.romFileList.Location = new Point(10, 10);
        this.romFileList.Size = new Size((int)(this.romFileList.Font.Size) * 30, (int)(this.romFileList.Font.Size) * 30);
        this.romFileList.ReadOnly = true;
        this.romFileList.Multiline = true;
        this.Controls.Add(this.romFileList);

        string[] romFile = ROMCopier.ReadROMFileList(machineName);

        string text = "";
        // Each line gets a CRLF so it shows on its own row in the multiline box, and the text ends
        // with a trailing break after the last line.
        foreach (string line in romFile)
        {
            text += line;
            text += "\r\n";
        }
        this.romFileList.Text = text;
        this.romFileList.Size = new Size((int)(this.romFileList.Font.Size) * 30, (int)(this.romFileList.Font.Size) * 30);
        this.romFileList.ScrollBars = ScrollBars.Both;

        this.closeButton = new Button();
        this.closeButton.Size = new Size(100, 20);
        // Right-aligns the close button with the box and places it 10 pixels below it.
        this.closeButton.Location = new Point(this.romFileList.Location.X + this.romFileList.Size.Width - this.closeButton.Size.Width, this.romFileList.Location.Y + this.romFileList.Size.Height + 10);
        this.closeButton.Text = Resource.LABEL_CLOSE;
        this.closeButton.Click += (sender, e) =>
        {
            Close();
        };
        this.Controls.Add(this.closeButton);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        // The width is the box width plus 50, and the height runs to the button's bottom edge plus
        // 50, leaving room for the border and title bar.
        this.Size = new Size(this.romFileList.Size.Width + 50, this.closeButton.Location.Y + this.closeButton.Size.Height + 50);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.closeButton.Select();
    }
}
