/*
 * Lets the user pick one of the given file names from a non-editable drop-down and opens a web
 * search for it. The search button sits to the right of the list and the close button below it.
 * The form is sized to enclose both buttons with a 50-pixel margin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using RomCopy;

/// <summary>
///欠損しているファイル名をWeb検索するフォーム
/// </summary>
public class SearchForm : Form
{
    private ComboBox targetItemComboBox;
    private Button closeButton;
    private Button searchButton;
    public SearchForm(List<string> files)
    {
        this.Text = Resource.WEB_ROM_SEARCH;
        ShowInTaskbar = false;
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterParent;

        this.targetItemComboBox = new ComboBox();
        this.targetItemComboBox.Location = new Point(10, 10);
        // The width is 30 times the truncated font size and the height is fixed at 20.
        this.targetItemComboBox.Size = new Size((int)(this.targetItemComboBox.Font.Size) * 30, 20);
        this.targetItemComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        Controls.Add(this.targetItemComboBox);

        this.searchButton = new Button();
        this.searchButton.Size = new Size(100, 20);
        this.searchButton.Location = new Point(this.targetItemComboBox.Location.X + this.targetItemComboBox.Size.Width + 20, this.targetItemComboBox.Location.Y);
        this.searchButton.Click += (sender, e) =>
        {
            // The selected name is URL-escaped, so spaces and symbols in file names stay intact in
            // the query. Search terms for rom download are appended before the URL is handed to
            // Process.Start.
            System.Diagnostics.Process.Start("https://www.bing.com/search?q=" + Uri.EscapeDataString(this.targetItemComboBox.SelectedItem.ToString()) + "+rom+download");
        };

        this.searchButton.Text = Resource.WEB_ROM_SEARCH;
        Controls.Add(this.searchButton);

        this.closeButton = new Button();
        this.closeButton.Size = new Size(100, 20);
        // Right-aligns the close button with the search button and places it 10 pixels below it.
        this.closeButton.Location = new Point(this.searchButton.Location.X + this.searchButton.Size.Width - this.closeButton.Size.Width, this.searchButton.Location.Y + this.searchButton.Size.Height + 10);
        this.closeButton.Text = Resource.LABEL_CLOSE;
        this.closeButton.Click += (sender, e) =>
        {
            Close();
        };

        Controls.Add(this.closeButton);

        files.ForEach(x =>
        {
            this.targetItemComboBox.Items.Add(x);
        });
        // Index 0 needs at least one name, and an empty list makes this setter throw
        // ArgumentOutOfRangeException. When it succeeds, SelectedItem is never null in the search
        // handler.
        this.targetItemComboBox.SelectedIndex = 0;
        this.searchButton.Select();
        FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Size = new Size(this.closeButton.Location.X + this.closeButton.Size.Width + 50, this.closeButton.Location.Y + this.closeButton.Size.Height + 50);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
    }
}
