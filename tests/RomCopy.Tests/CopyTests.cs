/*
 * Drives the main window's copy button end to end on a temporary folder tree, then checks the
 * files that land in the destination and the texts of the modal windows the copy opens. ClickCopy
 * shows the form inside Ui.Run and lets each test fill the folder boxes. It then clicks copy and
 * answers the windows, through Dialogs, in the order they open. Source writes small files whose
 * content is their own name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RomCopy.Tests
{
    public class CopyTests
    {
        /// <summary>
        /// The click returns only after every modal window it opens has been answered, because
        /// those windows run nested message loops on this thread; the form must be enabled again
        /// afterwards.
        /// </summary>
        static List<string> ClickCopy(string dir, Action<ROMCopier> setUp, params Action<Form>[] answers)
        {
            List<string> seen = null;
            Ui.Run(dir, () =>
            {
                using (var form = new ROMCopier())
                using (var dialogs = new Dialogs(answers))
                {
                    // The form is shown before setUp runs, so the boxes are filled on a live
                    // window, as a user would.
                    form.Show();
                    setUp(form);
                    Ui.Field<Button>(form, "copyButton").PerformClick();
                    Assert.True(form.Enabled);
                    seen = dialogs.Seen;
                }
            });
            return seen;
        }

        static string Source(string dir, params string[] files)
        {
            var source = Directory.CreateDirectory(Path.Combine(dir, "source")).FullName;
            // Each file holds its own name, so a copied file can be checked by reading it back.
            foreach (var file in files) File.WriteAllText(Path.Combine(source, file), file);
            return source;
        }

        [Fact]
        public void RomListWindowShowsTheBoardsNamesOneToALine()
        {
            string title = null, text = null;
            Ui.Run(Ui.NewFolder(), () =>
            {
                using (var form = new ROMCopier())
                using (new Dialogs(list =>
                {
                    title = list.Text;
                    text = Ui.Field<TextBox>(list, "romFileList").Text;
                    Ui.Button(list, Ui.Text("LABEL_CLOSE")).PerformClick();
                }))
                {
                    form.Show();
                    Ui.Field<ComboBox>(form, "machineComboBox").SelectedItem = "neogeo";
                    Ui.Field<Button>(form, "sourceRomListShowButton").PerformClick();
                }
            });
            Assert.Equal("neogeo" + Ui.Text("FORM_TITLE_ROMLIST"), title);
            Assert.StartsWith("neogeo.zip\r\nmslug.zip\r\n", text);
            // Counts only non-empty lines, so a trailing line break does not change the 41.
            Assert.Equal(41, text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void CopiesTheListedFilesFoundAndListsTheOthers()
        {
            var dir = Ui.NewFolder();
            var dest = Path.Combine(dir, "dest");
            // notlisted.zip is not in the board's list, so it must be neither copied nor reported
            // as missing.
            var source = Source(dir, "sfa.zip", "ddtod.zip", "notlisted.zip");
            string missing = null;
            var seen = ClickCopy(dir, form =>
            {
                Ui.Field<TextBox>(form, "destPathTextBox").Text = dest;
                Ui.Field<TextBox>(form, "sourcePathTextBox").Text = source;
            },
                Dialogs.Press("OK"), Dialogs.Press("Yes"), list =>
                {
                    missing = Ui.Field<TextBox>(list, "missingFiles").Text;
                    list.Close();
                });
            // cps2 is the board selected at start, so the copy goes into a cps2 subfolder of the
            // destination.
            Assert.Equal(new[] { Ui.Text("MSG_CONFIRM_COPY") + "\r\n" + Ui.Text("MSG_TARGET_DIR") + dest + "\\cps2", Ui.Text("MSG_SUCCESS_COPY"), Ui.Text("FORM_TITLE_FAILCOPYLIST") }, seen);
            Assert.Equal(new[] { "ddtod.zip", "sfa.zip" }, Directory.GetFiles(Path.Combine(dest, "cps2")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal("sfa.zip", File.ReadAllText(Path.Combine(dest, "cps2", "sfa.zip")));
            var notFound = missing.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The listed names that were not found in the source; the two copied ones are left out
            // of this count.
            Assert.Equal(35, notFound.Length);
            Assert.Contains("ssf2.zip", notFound);
            Assert.DoesNotContain("sfa.zip", notFound);
        }

        [Fact]
        public void CopyStopsWithAMessageWhenAFolderIsWrong()
        {
            var dir = Ui.NewFolder();
            var source = Source(dir, "sfa.zip");
            Action<ROMCopier> setSource = form => Ui.Field<TextBox>(form, "sourcePathTextBox").Text = source;

            // Skip(1) drops the text of the first window each run opens, so only the message that
            // follows it is compared.
            Assert.Equal(new[] { Ui.Text("MSG_SET_TARGETPATH") }, ClickCopy(dir, form =>
            {
                setSource(form);
                Ui.Field<TextBox>(form, "destPathTextBox").Text = "";
            }, Dialogs.Press("OK"), Dialogs.Press("OK")).Skip(1));
            // Ui.Run makes dir the current folder, so an empty destination must not create cps2
            // there.
            Assert.False(Directory.Exists(Path.Combine(dir, "cps2")));

            var dest = Path.Combine(dir, "dest");
            Assert.Equal(new[] { Ui.Text("MSG_NOEXIST_SOURCEPATH") }, ClickCopy(dir, form =>
            {
                Ui.Field<TextBox>(form, "sourcePathTextBox").Text = Path.Combine(dir, "nowhere");
                Ui.Field<TextBox>(form, "destPathTextBox").Text = dest;
            }, Dialogs.Press("OK"), Dialogs.Press("OK")).Skip(1));
            Assert.False(Directory.Exists(dest));

            // A plain file at the destination path makes creating the target folder fail.
            File.WriteAllText(dest, "a file, not a folder");
            Assert.Equal(new[] { Ui.Text("MSG_FAIL_MAKE_TARGETDIR") }, ClickCopy(dir, form =>
            {
                setSource(form);
                Ui.Field<TextBox>(form, "destPathTextBox").Text = dest;
            }, Dialogs.Press("OK"), Dialogs.Press("OK")).Skip(1));

            var blocked = Path.Combine(dir, "blocked");
            Directory.CreateDirectory(Path.Combine(blocked, "cps2"));
            // On Linux every write to /dev/full fails, so copying onto this link fails at the copy
            // step itself, after the folders already exist.
            Process.Start("ln", "-s /dev/full " + Path.Combine(blocked, "cps2", "sfa.zip")).WaitForExit();
            Assert.Equal(new[] { Ui.Text("MSG_FAIL_COPY") }, ClickCopy(dir, form =>
            {
                setSource(form);
                Ui.Field<TextBox>(form, "destPathTextBox").Text = blocked;
            }, Dialogs.Press("OK"), Dialogs.Press("OK")).Skip(1));
        }
    }
}
