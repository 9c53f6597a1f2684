/*
 * Checks how the main window starts from, and writes back to, the settings file that Ui.NewFolder
 * puts in the current folder. Tests build that file with a base destination and per-board lines
 * named board_SourcePath. They open ROMCopier on the test thread and read its private controls
 * through Ui.Field. Changes made through the boxes or folder dialogs are then looked for in the
 * file, or in a second window opened on the same folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RomCopy.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsSavedFoldersWithCps2Selected()
        {
            var dir = Ui.NewFolder("/roms/dest", "cps2_SourcePath=/roms/cps2");
            // No BaseTargetFolder line at all; the destination box is then expected to show the
            // current folder, which Ui.Run sets to noDest.
            var noDest = Ui.NewFolder(null);
            Ui.Run(dir, () =>
            {
                using (var form = new ROMCopier())
                {
                    Assert.Equal(Ui.Text("APP_TITLE"), form.Text);
                    Assert.Equal(32, form.Icon.Width);
                    Assert.Equal("/roms/dest", Ui.Field<TextBox>(form, "destPathTextBox").Text);
                    var boards = Ui.Field<ComboBox>(form, "machineComboBox");
                    Assert.Equal(new[] { "cps1", "cps2", "cps3", "neogeo", "naomi", "atomiswave", "model2" }, boards.Items.Cast<string>());
                    Assert.Equal("cps2", boards.SelectedItem);
                    Assert.Equal("/roms/cps2", Ui.Field<TextBox>(form, "sourcePathTextBox").Text);
                    // /roms/cps2 does not exist on the test machine, and its size is expected as
                    // zero.
                    Assert.Equal("0.00 GB", Ui.Field<Label>(form, "sourcePathSizeLabel").Text);
                }
            });
            Ui.Run(noDest, () =>
            {
                using (var form = new ROMCopier())
                    Assert.Equal(noDest, Ui.Field<TextBox>(form, "destPathTextBox").Text);
            });
        }

        [Fact]
        public void TypedDestinationIsSavedAndShownAfterRestart()
        {
            var dir = Ui.NewFolder("/roms/dest");
            Ui.Run(dir, () =>
            {
                using (var form = new ROMCopier())
                    Ui.Field<TextBox>(form, "destPathTextBox").Text = "/roms/typed";
                // The line must already be in the file once the first form is disposed, and it
                // ends with a bare \n.
                Assert.Contains("BaseTargetFolder=/roms/typed\n", File.ReadAllText(Ui.SettingsFile(dir)));
                using (var form = new ROMCopier())
                    Assert.Equal("/roms/typed", Ui.Field<TextBox>(form, "destPathTextBox").Text);
            });
        }

        [Fact]
        public void BoardSwitchShowsItsSourceFolderAndSize()
        {
            var neogeo = Ui.NewFolder();
            Directory.CreateDirectory(Path.Combine(neogeo, "sub"));
            // 1610612736 bytes is 1.5 × 2^30 and sits in a subfolder, so the expected "1.50 GB"
            // means subfolders are counted and a gigabyte is taken as 2^30 bytes.
            using (var file = File.Create(Path.Combine(neogeo, "sub", "big.zip"))) file.SetLength(1610612736);
            File.WriteAllText(Path.Combine(neogeo, "kof98.zip"), "");
            var dir = Ui.NewFolder("/roms/dest", "cps2_SourcePath=/roms/cps2", "neogeo_SourcePath=" + neogeo);
            Ui.Run(dir, () =>
            {
                using (var form = new ROMCopier())
                {
                    Ui.Field<ComboBox>(form, "machineComboBox").SelectedItem = "neogeo";
                    Assert.Equal(neogeo, Ui.Field<TextBox>(form, "sourcePathTextBox").Text);
                    Assert.Equal("1.50 GB", Ui.Field<Label>(form, "sourcePathSizeLabel").Text);
                }
            });
        }

        [Fact]
        public void FolderDialogsSetDestinationAndBoardSource()
        {
            var dir = Ui.NewFolder("/roms/dest", "cps2_SourcePath=/roms/cps2");
            var picked = Directory.CreateDirectory(Path.Combine(dir, "picked")).FullName;
            // 1 << 26 bytes is 0.0625 × 2^30, which shows as 0.06 with two decimals.
            using (var file = File.Create(Path.Combine(picked, "sfa.zip"))) file.SetLength(1 << 26);
            Action<Form> choosePicked = dialog =>
            {
                // The dialog's folder tree holds a parentDialog field pointing to its
                // FolderBrowserDialog, whose SelectedPath is set directly instead of clicking
                // through the tree.
                var tree = dialog.Controls.OfType<TreeView>().First();
                Ui.Field<FolderBrowserDialog>(tree, "parentDialog").SelectedPath = picked;
                Ui.Button(dialog, "OK").PerformClick();
            };
            Ui.Run(dir, () =>
            {
                using (var form = new ROMCopier())
                using (var dialogs = new Dialogs(choosePicked, choosePicked))
                {
                    form.Show();
                    Ui.Field<Button>(form, "sourcePathButton").PerformClick();
                    Assert.Equal(picked, Ui.Field<TextBox>(form, "sourcePathTextBox").Text);
                    Assert.Equal("0.06 GB", Ui.Field<Label>(form, "sourcePathSizeLabel").Text);
                    Ui.Field<Button>(form, "destPathButton").PerformClick();
                    Assert.Equal(picked, Ui.Field<TextBox>(form, "destPathTextBox").Text);
                }
            });
            var ini = File.ReadAllText(Ui.SettingsFile(dir));
            // Picking the source writes the line for the selected board, cps2, alongside the base
            // destination.
            Assert.Contains("cps2_SourcePath=" + picked + "\n", ini);
            Assert.Contains("BaseTargetFolder=" + picked + "\n", ini);
        }
    }
}
