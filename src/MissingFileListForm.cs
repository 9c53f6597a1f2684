/*
 * Lists the given file names in a read-only text box, one per line, with a button that opens the
 * search dialog for the same names. The button position and the form size are derived from the
 * text box's bounds.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using RomCopy;

public class MissingFileListForm : Form
{
    private TextBox missingFiles;
    private Button searchButton;
    private List<string> missingFileNameList;
    public MissingFileListForm(List<string> files)
    {
        this.missingFileNameList = files;

        this.Text = Resource.FORM_TITLE_FAILCOPYLIST;
        StartPosition = FormStartPosition.CenterParent;
        ShowIcon = false;
        ShowInTaskbar = false;

        this.missingFiles = new TextBox();
        this.missingFiles.Location = new Point(10, 10);
        this.missingFiles.ReadOnly = true;
        // The box is square, 30 times the truncated font size on each side, so a font size of 9
        // gives 270 by 270 pixels.
        this.missingFiles.Size = new Size((int)(this.missingFiles.Font.Size) * 30, (int)(this.missingFiles.Font.Size) * 30);
        this.missingFiles.ScrollBars = ScrollBars.Both;
        this.Controls.Add(this.missingFiles);
        this.missingFiles.Multiline = true;

        this.searchButton = new Button();
        this.searchButton.Size = new Size(100, 20);
        // Right-aligns the button with the box and places it 10 pixels below it.
        this.searchButton.Location = new Point(this.missingFiles.Location.X + this.missingFiles.Size.Width - this.searchButton.Size.Width, this.missingFiles.Location.Y + this.missingFiles.Size.Height + 10);
        this.searchButton.Text = Resource.WEB_ROM_SEARCH;
        this.searchButton.Click += (sender, e) =>
        {
            var searchForm = new SearchForm(this.missingFileNameList);
            searchForm.ShowDialog(this);
        };
        this.Controls.Add(this.searchButton);

        string fileList = "";
        files.ForEach(x =>
        {
            fileList += x;
            fileList += "\r\n";
        });
        this.missingFiles.Text = fileList;
        // The text is empty only when the list is empty, because each name adds a line break.
        // Hiding the button then keeps SearchForm, which selects its first item, from opening with
        // no names.
        if (this.missingFiles.Text == "")
        {
            this.searchButton.Visible = false;
        }
        FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Size = new Size(this.missingFiles.Size.Width + 50, this.missingFiles.Size.Height + 90);
        this.searchButton.Select();
        this.MaximizeBox = false;
        this.MinimizeBox = false;
    }
}
