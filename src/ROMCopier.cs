/*
 * Copies one arcade machine's ROM files from a source folder into a per-machine subfolder of a
 * base destination folder, using a list of file names embedded in the assembly for that machine.
 * Each of the seven machine groups keeps its own source path in a MachineSetting, and these paths
 * and the base destination are read from an INI file during construction and written back when
 * paths change and when the form closes. The constructor builds every control by hand and must
 * load settings before filling the text boxes. Copying runs on the UI thread, pumping messages
 * between files, and afterwards offers the names that were absent from the source folder. While a
 * network is available, an image banner cycles through a fixed list of image and link pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using HtmlAgilityPack;
using MCDB.Util;
using System.Drawing;
using RomCopy;
using System.Net.Http;

public class ROMCopier : Form
{
    private Label destPathLabel;
    private TextBox destPathTextBox;
    private Button destPathButton;

    private Label destMachineLabel;
    private GroupBox groupMachineSetting;
    private ComboBox machineComboBox;

    private Button sourceRomListShowButton;
    private Label sourcePathLabel;
    private Label sourcePathSizeLabel;
    private TextBox sourcePathTextBox;
    private Button sourcePathButton;

    private Button copyButton;
    private LinkLabel linkBlogLabel;

    private PictureBox pictureBoxArcade;

    private PictureBox webAdd;
    /// <summary>
    /// Each pair is (image URL loaded into webAdd, URL opened when the banner is clicked);
    /// webAddIndex picks the current pair for both the timer and the click handler.
    /// </summary>
    private List<(string, string)> webAddList;
    /// <summary>
    /// Kept in the range 0 to webAddList.Count - 1 by the random start and the wrap-around in the
    /// timer tick.
    /// </summary>
    private int webAddIndex = 0;
    private Timer timer;
    private ReadWriteINIfile iniFile;

    private List<MachineSetting> machineSettings;

    /// <summary>
    /// File name only; the constructor resolves it against the current working directory.
    /// </summary>
    private string settingsFile = RomCopy.Resource.FILENAME_SETTING_INI;

    /// <summary>
    /// Base destination; the actual copy target is this path plus "\" plus the selected machine
    /// name.
    /// </summary>
    private string baseDestPathString;

    private const string INI_GENERAL_SECTION = "BaseSetting";
    private const string INI_GENERAL_TARGETPATH_KEY = "BaseTargetFolder";

    private const string INI_MODEL_SECTION = "MachineSetting";
    /// <summary>
    /// Appended to a machine name to form its key, so "cps2" is stored as "cps2_SourcePath" in the
    /// MachineSetting section.
    /// </summary>
    private const string INI_MODEL_SOURCEPATH_KEY_SUFFIX = "_SourcePath";

    /// <summary>
    /// Order here sets the combo box order; each name also serves as INI key prefix, destination
    /// subfolder name and ROM list resource suffix.
    /// </summary>
    private string[] groupNames = { "cps1", "cps2", "cps3", "neogeo", "naomi", "atomiswave", "model2" };

    public ROMCopier()
    {
        this.Text = RomCopy.Resource.APP_TITLE;
        this.ShowIcon = true;
        var icon = new Icon(RomCopy.Resource.AppIcon, 32, 32);
        this.Icon = icon;

        machineSettings = new List<MachineSetting>();

        foreach (var g in groupNames)
        {
            var setting = new MachineSetting();
            setting.machineName = g;
            // Default such as "C:\Tools\cps2" when run from "C:\Tools"; LoadSettings below
            // replaces it with whatever the INI file holds for that key.
            setting.machineSourcePath = Directory.GetCurrentDirectory() + "\\" + setting.machineName;
            machineSettings.Add(setting);
        }

        var iniPath = Directory.GetCurrentDirectory() + "\\" + settingsFile;

        if (!File.Exists(iniPath))
        {
            File.Create(iniPath);
        }

        iniFile = new ReadWriteINIfile(iniPath);
        // Must run before the text boxes are filled, because it sets baseDestPathString and every
        // machineSourcePath they display.
        LoadSettings();

        // Persists the last edited paths once more when the window closes.
        this.FormClosing += (sender, e) => {
            SaveSettings();
        };

        this.webAddList = new List<(string, string)>()
         {
             ("https://www27.a8.net/svt/bgt?aid=AFFILIATE_ID_1&wid=001&eno=01&mid=s00000021136001018000&mc=1", "https://px.a8.net/svt/ejp?a8mat=AFFILIATE_TOKEN_1"),
             ("https://www22.a8.net/svt/bgt?aid=AFFILIATE_ID_2&wid=001&eno=01&mid=s00000013277002020000&mc=1", "https://px.a8.net/svt/ejp?a8mat=AFFILIATE_TOKEN_2"),
             ("https://www29.a8.net/svt/bgt?aid=AFFILIATE_ID_3&wid=001&eno=01&mid=s00000008903001029000&mc=1", "https://px.a8.net/svt/ejp?a8mat=AFFILIATE_TOKEN_3"),
             ("https://www24.a8.net/svt/bgt?aid=AFFILIATE_ID_4&wid=001&eno=01&mid=s00000024073001012000&mc=1", "https://px.a8.net/svt/ejp?a8mat=AFFILIATE_TOKEN_4"),
             ("https://www27.a8.net/svt/bgt?aid=AFFILIATE_ID_5&wid=001&eno=01&mid=s00000023481003013000&mc=1", "https://px.a8.net/svt/ejp?a8mat=AFFILIATE_TOKEN_5")
         };

        destPathLabel = new Label();
        destPathLabel.Text = RomCopy.Resource.LABEL_DESTPATH_INFO1;
        destPathLabel.Location = new System.Drawing.Point(20, 10);
        destPathLabel.Size = new System.Drawing.Size(500, 20);
        this.Controls.Add(destPathLabel);

        destPathLabel = new Label();
        destPathLabel.Text = RomCopy.Resource.LABEL_DESTPATH_INFO2;
        destPathLabel.Location = new System.Drawing.Point(20, 30);
        destPathLabel.Size = new System.Drawing.Size(500, 20);
        this.Controls.Add(destPathLabel);

        destPathTextBox = new TextBox();

        destPathTextBox.Location = new System.Drawing.Point(20, 50);
        destPathTextBox.Size = new System.Drawing.Size(360, 20);
        destPathTextBox.Text = baseDestPathString;
        // Every edit, typed or set from the folder dialog, updates the field and rewrites the
        // whole INI file.
        destPathTextBox.TextChanged += (sender, e) => {
            baseDestPathString = destPathTextBox.Text;
            SaveSettings();
        };

        this.Controls.Add(destPathTextBox);

        destPathButton = new Button();
        destPathButton.Location = new System.Drawing.Point(390, 50);
        destPathButton.Text = RomCopy.Resource.BUTTON_SELECT_DIR;
        destPathButton.Click += (sender, e) =>
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = destPathTextBox.Text;
            fbd.Description = RomCopy.Resource.LABEL_DESTPATH_INFO1;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // Assigning Text raises TextChanged, which stores and saves the new destination.
                destPathTextBox.Text = fbd.SelectedPath;
            }
        };
        this.Controls.Add(destPathButton);

        // 機種別
        destMachineLabel = new Label();
        destMachineLabel.Text = RomCopy.Resource.LABEL_MACHINE_NAME;
        destMachineLabel.Location = new System.Drawing.Point(30, 90);
        destMachineLabel.Size = new System.Drawing.Size(50, 20);

        this.Controls.Add(destMachineLabel);

        machineComboBox = new ComboBox();

        machineComboBox.Location = new System.Drawing.Point(80, 87);

        // Items follow groupNames order, so index 0 is "cps1".
        machineSettings.ForEach(x => {
            machineComboBox.Items.Add(x.machineName);
        });

        machineComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        // Set before the SelectedIndexChanged handler is attached, so no size update runs here.
        machineComboBox.SelectedIndex = 0;
        // Switching machine reloads that machine's source path into the text box and recomputes
        // its size label.
        machineComboBox.SelectedIndexChanged += (sender, e) =>
        {
            UpdateMachineUsingStorageSize();
        };
        this.Controls.Add(machineComboBox);

        sourcePathSizeLabel = new Label();
        sourcePathSizeLabel.Text = "0 MB";
        // Places the size label 10 pixels to the right of the combo box, nudged down 4 pixels to
        // line up with its text.
        sourcePathSizeLabel.Location = new System.Drawing.Point(machineComboBox.Location.X + machineComboBox.Size.Width + 10, machineComboBox.Location.Y + 4);

        sourcePathSizeLabel.Size = new System.Drawing.Size(80, 20);

        this.Controls.Add(sourcePathSizeLabel);

        // インフォメーション
        groupMachineSetting = new System.Windows.Forms.GroupBox();
        groupMachineSetting.Location = new System.Drawing.Point(20, 90);
        groupMachineSetting.Size = new System.Drawing.Size(450, 80);

        this.Controls.Add(groupMachineSetting);

        sourcePathLabel = new Label();
        sourcePathLabel.Text = RomCopy.Resource.LABEL_TERGET_PASS;
        sourcePathLabel.Location = new System.Drawing.Point(20, 30);
        sourcePathLabel.Size = new System.Drawing.Size(250, 20);
        groupMachineSetting.Controls.Add(sourcePathLabel);

        sourceRomListShowButton = new Button();
        sourceRomListShowButton.Location = new System.Drawing.Point(295, 20);
        sourceRomListShowButton.Size = new System.Drawing.Size(150, 20);
        sourceRomListShowButton.Text = RomCopy.Resource.BUTTON_SHOW_ROMLIST;


        // Opens a modal ROM list for the machine currently selected in the combo box.
        sourceRomListShowButton.Click += (object source, EventArgs e) =>
        {
            RomListViewForm p = new RomListViewForm(machineComboBox.SelectedItem.ToString())
            {
                TopMost = true
            };
            p.ShowDialog(this);
        };

        groupMachineSetting.Controls.Add(sourceRomListShowButton);

        sourcePathTextBox = new TextBox();
        sourcePathTextBox.Location = new System.Drawing.Point(20, 50);
        sourcePathTextBox.Size = new System.Drawing.Size(340, 20);
        // Read-only, so the text changes only through the folder dialog or a machine switch.
        sourcePathTextBox.ReadOnly = true;
        groupMachineSetting.Controls.Add(sourcePathTextBox);

        var usingMachine = machineSettings.Find(x => x.machineName == machineComboBox.SelectedItem.ToString());

        if (usingMachine != null)
        {
            sourcePathTextBox.Text = usingMachine.machineSourcePath;
        }

        // Writes the text back into the selected machine's setting; on a machine switch the
        // assigned text is that machine's own path, so the write leaves it unchanged.
        sourcePathTextBox.TextChanged += (sender, e) =>
        {
            var usingSettings = machineSettings.Find(x => x.machineName == machineComboBox.SelectedItem.ToString());

            if (usingSettings != null)
            {
                usingSettings.machineSourcePath = sourcePathTextBox.Text;
            }
        };

        sourcePathButton = new Button();
        sourcePathButton.Location = new System.Drawing.Point(370, 50);
        sourcePathButton.Text = RomCopy.Resource.BUTTON_SELECT_DIR;
        sourcePathButton.Select();
        sourcePathButton.Click += SourcePathButton_Click;
        groupMachineSetting.Controls.Add(sourcePathButton);

        // コピー
        copyButton = new Button();
        copyButton.Size = new System.Drawing.Size(190, 30);
        // Right-aligns the button with the group box: X = 20 + 450 - 190 = 280, Y = 90 + 80 + 10 =
        // 180.
        copyButton.Location = new System.Drawing.Point(groupMachineSetting.Location.X + groupMachineSetting.Size.Width - copyButton.Size.Width, groupMachineSetting.Location.Y + groupMachineSetting.Height + 10);
        copyButton.Text = RomCopy.Resource.BUTTON_RUN_COPY;
        copyButton.Click += CopyButton_Click;
        this.Controls.Add(copyButton);
        copyButton.Select();

        // Provisional height; the network check at the end replaces it with 400 or 250.
        this.Size = new System.Drawing.Size(Size.Width, copyButton.Location.Y + copyButton.Height + 10);

        // ベース
        var sepLabel = new Label();
        sepLabel.Text = "";

        // A 1-pixel-high bordered label drawn as a horizontal rule at Y = 180 + 20 = 200, three
        // form widths long.
        sepLabel.Location = new System.Drawing.Point(0, copyButton.Location.Y + 20);
        sepLabel.Size = new System.Drawing.Size(Size.Width*3, 1);
        sepLabel.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(sepLabel);

        // アーケードアーカイブブログ用画像
        pictureBoxArcade = new PictureBox();
        // Image at (20, 180), 70 by 90 pixels.
        pictureBoxArcade.Location = new System.Drawing.Point(sepLabel.Location.X + 20, sepLabel.Location.Y - 20);
        pictureBoxArcade.Size = new System.Drawing.Size(70, 90);
        pictureBoxArcade.Image = RomCopy.Resource.ArcadeImage;
        pictureBoxArcade.SizeMode = PictureBoxSizeMode.StretchImage;

        this.Controls.Add(pictureBoxArcade);

        //アーケードアーカイブ・ブログへのリンク
        linkBlogLabel = new LinkLabel();
        linkBlogLabel.Text = RomCopy.Resource.LABEL_BLOG_APPURL;
        // First link at X = 20 + 70 + 20 = 110, Y = 180 + 90 - 50 = 220.
        linkBlogLabel.Location = new System.Drawing.Point(pictureBoxArcade.Location.X + pictureBoxArcade.Size.Width + 20, pictureBoxArcade.Location.Y + pictureBoxArcade.Size.Height - 50);
        linkBlogLabel.Size = new System.Drawing.Size(260, 20);
        this.Controls.Add(linkBlogLabel);
        linkBlogLabel.LinkClicked += (sender, e) =>
        {
            System.Diagnostics.Process.Start(RomCopy.Resource.URL_BLOG);
        };

        //ブログへのリンク
        linkBlogLabel = new LinkLabel();
        linkBlogLabel.Text = RomCopy.Resource.LABEL_BLOG_TITLE;
        linkBlogLabel.Location = new System.Drawing.Point(pictureBoxArcade.Location.X + pictureBoxArcade.Size.Width + 20, pictureBoxArcade.Location.Y + pictureBoxArcade.Size.Height - 30);
        linkBlogLabel.Size = new System.Drawing.Size(260, 20);
        this.Controls.Add(linkBlogLabel);
        linkBlogLabel.LinkClicked += (sender, e) =>
        {
            System.Diagnostics.Process.Start(RomCopy.Resource.URL_BLOG);
        };

        // ベース
        sepLabel.Text = "";

        sepLabel.Location = new System.Drawing.Point(0, linkBlogLabel.Location.Y + 40);
        sepLabel.Size = new System.Drawing.Size(Size.Width*3, 1);
        sepLabel.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(sepLabel);

        // 広告画像
        webAdd = new PictureBox();

        // Banner at Y = 290, 468 by 60, so it lies within the window only at the 400-pixel height
        // used when a network is available.
        webAdd.Location = new System.Drawing.Point(10, 290);
        webAdd.Size = new System.Drawing.Size(468, 60);
        webAdd.SizeMode = PictureBoxSizeMode.StretchImage;

        var rd = new Random();
        // Random start index in [0, Count), so successive launches begin on different banners.
        webAddIndex = rd.Next(webAddList.Count);

        // Load errors such as an unreachable host are swallowed and leave the banner empty.
        try
        {
            webAdd.Load(webAddList[webAddIndex].Item1);
        }
        catch (Exception)
        {
        }
        webAdd.Cursor = Cursors.Hand;
        webAdd.Select();
        this.Controls.Add(webAdd);

        FormBorderStyle = FormBorderStyle.FixedSingle;

        // Selecting by value raises SelectedIndexChanged, which fills the source path box and size
        // label for "cps2".
        machineComboBox.SelectedItem = "cps2";

        // Opens the link of whichever pair the timer last displayed, keeping image and target
        // matched.
        webAdd.MouseClick += (sender, e) =>
        {
            System.Diagnostics.Process.Start(webAddList[webAddIndex].Item2);
        };

        destPathTextBox.Text = baseDestPathString;

        // Re-reads the selected machine's path in case the SelectedIndexChanged handler above
        // found no matching setting.
        var searchTargetMachineSetting = machineSettings.Find(x => x.machineName == machineComboBox.SelectedItem.ToString());

        if (searchTargetMachineSetting != null)
        {
            sourcePathTextBox.Text = searchTargetMachineSetting.machineSourcePath;
        }

        // With a network the window is 400 high and shows the banner; without one it is 250 high,
        // cutting the banner off, and no timer is created.
        if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
        {
            this.Size = new System.Drawing.Size(500, 400);

            // ネットワークがあったら広告更新
            timer = new Timer();
            timer.Interval = 1000 * 20;
            timer.Tick += (sender, e) =>
            {
                // Cycles every 20,000 ms; with five pairs the index goes 0, 1, 2, 3, 4 and then
                // wraps back to 0.
                if (webAddIndex >= webAddList.Count - 1)
                {
                    webAddIndex = 0;
                }
                else
                {
                    webAddIndex++;
                }

                try
                {
                    webAdd.Load(webAddList[webAddIndex].Item1);
                }
                catch (Exception)
                {
                }
            };
            timer.Start();

        }
        else
        {
            this.Size = new System.Drawing.Size(500, 250);
        }
    }

    /// <summary>
    /// Stores a newly chosen folder in the selected machine's setting, saves, and recomputes the
    /// size; settings are saved again even when the dialog is cancelled.
    /// </summary>
    private void SourcePathButton_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog fbd = new FolderBrowserDialog();
        fbd.SelectedPath = sourcePathTextBox.Text;
        fbd.Description = RomCopy.Resource.LABEL_TERGET_PASS;
        if (fbd.ShowDialog() == DialogResult.OK)
        {
            sourcePathTextBox.Text = fbd.SelectedPath;

            // The TextChanged handler has already stored the path; this repeats the store, then
            // saves and refreshes the size label.
            var usingSettings = machineSettings.Find(x => x.machineName == machineComboBox.SelectedItem.ToString());

            if (usingSettings != null)
            {
                usingSettings.machineSourcePath = sourcePathTextBox.Text;
                SaveSettings();

                UpdateMachineUsingStorageSize();
            }
        }

        SaveSettings();
    }

    /// <summary>
    /// Confirms the target, for example "D:\Roms" plus "\" plus "cps2" giving "D:\Roms\cps2", then
    /// loads the machine's file list and copies it.
    /// </summary>
    private void CopyButton_Click(object sender, EventArgs e)
    {
        var destpath = destPathTextBox.Text;
        var sourcepath = sourcePathTextBox.Text;
        var selectedMachine = machineComboBox.SelectedItem.ToString();

        if (
            CustomMessageBox.Show(this,
            RomCopy.Resource.MSG_CONFIRM_COPY + "\r\n" + RomCopy.Resource.MSG_TARGET_DIR + destpath + "\\" + machineComboBox.SelectedItem.ToString(),
            RomCopy.Resource.MSG_CONFIRM, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk) == DialogResult.Cancel)
        {
            return;
        }

        string[] romfilelist = ReadROMFileList(selectedMachine);

        // An empty destination is passed as "" rather than "\cps2", so CopyFiles can reject it
        // with its set-target message.
        CopyFiles(sourcepath, destpath == "" ? "" : destpath + "\\" + machineComboBox.SelectedItem.ToString(), romfilelist);
    }

    /// <summary>
    /// Builds a resource name such as "RomCopy.Resources.ROMFileList_neogeo.txt" and splits its
    /// text on Environment.NewLine, dropping empty lines so a trailing newline adds no entry. A
    /// name with no matching resource yields a null stream, which the StreamReader constructor
    /// rejects with ArgumentNullException.
    /// </summary>
    public static string[] ReadROMFileList(string machine)
    {
        string resourceName = "RomCopy.Resources.ROMFileList_" + machine + ".txt";
        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
        using (StreamReader reader = new StreamReader(stream))
        {
            return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// Checks run in order: empty destination, missing source folder, then creation of the
    /// destination folder, each stopping with an error dialog. Files are then copied one by one,
    /// and names with no source file are collected for the final report.
    /// </summary>
    private void CopyFiles(string sourcePath, string destPath, string[] fileNames)
    {
        var missingFileNames = new List<string>();

        if (destPath == "")
        {
            CustomMessageBox.Show(this, RomCopy.Resource.MSG_SET_TARGETPATH, RomCopy.Resource.MSG_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        if (!Directory.Exists(sourcePath))
        {
            CustomMessageBox.Show(this, RomCopy.Resource.MSG_NOEXIST_SOURCEPATH, RomCopy.Resource.MSG_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            copyButton.Enabled = true;
            return;
        }

        if (!Directory.Exists(destPath))
        {
            try
            {
                Directory.CreateDirectory(destPath);
            }
            catch
            {

                CustomMessageBox.Show(this, RomCopy.Resource.MSG_FAIL_MAKE_TARGETDIR, RomCopy.Resource.MSG_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                copyButton.Enabled = true;
                return;
            }

        }

        // Modeless window owned by this form, so the copy loop below keeps running while it shows.
        var progressBarForm = new ProgressBarWindow();

        progressBarForm.Show(this);
        progressBarForm.TopMost = true;

        this.Cursor = Cursors.WaitCursor;

        // Disabling the form stops clicks from starting a second copy while Application.DoEvents
        // processes input during the loop.
        this.Enabled = false;

        foreach (var fileName in fileNames)
        {
            var sourceFile = Path.Combine(sourcePath, fileName);
            var destFile = Path.Combine(destPath, fileName);

            // A file absent from the source is recorded as missing instead of aborting the copy.
            if (File.Exists(sourceFile))
            {
                try
                {
                    // Overwrites any existing file of the same name in the destination.
                    File.Copy(sourceFile, destFile, true);
                    progressBarForm.UpdateLabel(destFile);
                }
                catch
                {
                    // The first failed copy ends the whole run; files already copied stay in the
                    // destination.
                    progressBarForm.Close();
                    this.Cursor = Cursors.Default;
                    CustomMessageBox.Show(this, RomCopy.Resource.MSG_FAIL_COPY, RomCopy.Resource.MSG_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    copyButton.Enabled = true;
                    this.Enabled = true;
                    return;
                }
            }
            else
            {
                missingFileNames.Add(fileName);
            }

            // Lets the progress window repaint and the UI respond, since the loop runs on the UI
            // thread.
            Application.DoEvents();
        }

        this.Cursor = Cursors.Default;

        progressBarForm.Close();

        this.Enabled = true;

        // Answering Yes shows the collected missing names; the list may be empty when every file
        // was found.
        if (
            CustomMessageBox.Show(this, RomCopy.Resource.MSG_SUCCESS_COPY,
            RomCopy.Resource.MSG_CONFIRM,
            MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes
            )
        {
            MissingFileListForm frm = new MissingFileListForm(missingFileNames);
            frm.ShowDialog(this);
        }
    }

    /// <summary>
    /// Windows Forms dialogs such as FolderBrowserDialog require a single-threaded apartment on the
    /// UI thread.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new ROMCopier());
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        var icon = new Icon(RomCopy.Resource.AppIcon, 32, 32);
        this.Icon = icon;
        this.Name = "SCAR";
    }

    /// <summary>
    /// An empty stored destination falls back to the current working directory; each machine's
    /// source path is taken from its "&lt;name&gt;_SourcePath" key.
    /// </summary>
    private void LoadSettings()
    {
        baseDestPathString = iniFile.ReadINI(INI_GENERAL_SECTION, INI_GENERAL_TARGETPATH_KEY);

        if (baseDestPathString.Equals(""))
        {
            baseDestPathString = Directory.GetCurrentDirectory();
        }

        machineSettings.ForEach(x =>
        {
            x.machineSourcePath = iniFile.ReadINI(INI_MODEL_SECTION, x.machineName + INI_MODEL_SOURCEPATH_KEY_SUFFIX);
        });
    }

    /// <summary>
    /// Writes the base destination and all seven source paths, not just the changed one.
    /// </summary>
    private void SaveSettings()
    {
        if (!File.Exists(iniFile.path))
        {
            File.Create(iniFile.path);
        }

        iniFile.WriteINI(INI_GENERAL_SECTION, INI_GENERAL_TARGETPATH_KEY, baseDestPathString);

        machineSettings.ForEach(x =>
        {
            iniFile.WriteINI(INI_MODEL_SECTION, x.machineName + INI_MODEL_SOURCEPATH_KEY_SUFFIX, x.machineSourcePath);
        });
    }

    /// <summary>
    /// Shows the selected machine's source path and its size in gigabytes, treating
    /// SourceDirectoryUsingSize as bytes: 1610612736 / 1024 / 1024 / 1024 = 1.5, shown as "1.50
    /// GB". Setting the text box also raises its TextChanged handler.
    /// </summary>
    private void UpdateMachineUsingStorageSize()
    {
        var tergetMachineSettings = machineSettings.Find(x => x.machineName == machineComboBox.SelectedItem.ToString());
        if (tergetMachineSettings != null)
        {
            sourcePathTextBox.Text = tergetMachineSettings.machineSourcePath;
            sourcePathSizeLabel.Text = string.Format("{0:F2}", tergetMachineSettings.SourceDirectoryUsingSize / 1024d / 1024d / 1024d) + " GB";
        }
        else
        {
            sourcePathSizeLabel.Text = "0 GB";
        }
    }
}
