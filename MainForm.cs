/*
 * Runs a capture-and-stream client window. At load it reads a line-based config file into string
 * fields and fills the device lists, and every later control change writes its old and new value
 * back into that file by text replacement. Start checks the settings, picks free local ports, and
 * runs a relay worker that forwards one local TCP connection to the host parsed from the stream
 * URL. It also runs an ffmpeg worker that builds a command line from the fields and parses the
 * process's stderr status lines into frame, bitrate and bandwidth figures on the UI thread. When
 * ffmpeg ends, the completion handler folds those figures into persisted Settings statistics and
 * re-enables the controls.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using StreamClient.Properties;
using Microsoft.Win32;
using NAudio.CoreAudioApi;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Designer container for the timer; disposed in Dispose so the timer is released with the
    /// form.
    /// </summary>
    private IContainer components;
    private Button startButton;
    private Button stopButton;
    private MenuStrip menuStrip;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem resetSettingsMenuItem;
    private ToolStripSeparator fileMenuSeparator;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripMenuItem helpMenuItem;
    private ToolStripMenuItem aboutMenuItem;
    /// <summary>
    /// Worker lifecycle: Start runs these in order (prepare, relay, then capture/stream or ffmpeg
    /// plus viewer count), Stop and the close handlers cancel them, and IsBusy on them gates Start,
    /// reset and closing.
    /// </summary>
    private BackgroundWorker alternateCaptureWorker;
    private BackgroundWorker alternateStreamWorker;
    private BackgroundWorker prepareWorker;
    private BackgroundWorker ffmpegWorker;
    private BackgroundWorker relayWorker;
    private AForge.Controls.VideoSourcePlayer videoPlayer;
    private ToolStripMenuItem restartMenuItem;
    private System.Windows.Forms.Timer sendKeysTimer;
    private ToolStripMenuItem checkUpdatesMenuItem;
    private ToolStripSeparator helpMenuSeparator;
    private BackgroundWorker spareWorker;
    private FolderBrowserDialog folderBrowserDialog;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel statusStripLabel;
    private PictureBox linkPictureBox;
    private TrackBar volumeTrackBar;
    private TrackBar micTrackBar;
    private Label volumeValueLabel;
    private Label micValueLabel;
    private PictureBox volumeMutePictureBox;
    private PictureBox micMutePictureBox;
    private TabPage settingsTabPage;
    private Button openFolderButton;
    private Button captureRegionButton;
    private TextBox heightTextBox;
    private TextBox widthTextBox;
    private TextBox videoBitrateTextBox;
    private CheckBox saveCheckBox;
    private ComboBox audioOutputComboBox;
    private Label audioOutputLabel;
    private CheckBox streamCheckBox;
    private ComboBox audioChannelsComboBox;
    private ComboBox audioBitrateComboBox;
    private ComboBox frameRateComboBox;
    private Label frameRateLabel;
    private Label sizeSeparatorLabel;
    private Label resolutionLabel;
    private Label audioChannelsLabel;
    private Label audioBitrateLabel;
    private ComboBox presetComboBox;
    private Label presetLabel;
    private Label videoBitrateLabel;
    private Label encodingLabel;
    private ComboBox audioDeviceComboBox;
    private Label audioDeviceLabel;
    private Label videoDeviceLabel;
    private ComboBox videoDeviceComboBox;
    private TabControl tabControl;
    private TabPage optionsTabPage;
    private Label ffmpegOptionsLabel;
    private TextBox ffmpegOptionsTextBox;
    private TextBox alternateModeTextBox;
    private CheckBox alternateModeCheckBox;
    private Button browseSavePathButton;
    private Label savePathLabel;
    private TextBox tempPathTextBox;
    private TextBox savePathTextBox;
    private Button browseTempPathButton;
    private Label tempPathLabel;
    private CheckBox optionCheckBox;
    private CheckBox showLogCheckBox;
    private CheckBox previewCheckBox;
    private CheckBox aeroCheckBox;
    private GroupBox optionsGroupBox;
    private GroupBox outputFileGroupBox;
    private GroupBox advancedGroupBox;
    private GroupBox alternateModeGroupBox;
    private RadioButton thirdFileTypeRadioButton;
    private RadioButton secondFileTypeRadioButton;
    private RadioButton firstFileTypeRadioButton;
    private Label fileTypeLabel;
    private ToolStripMenuItem streamMenuItem;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripMenuItem streamServiceMenuItem;
    private Button streamSettingsButton;
    private TabPage statusTabPage;
    private GroupBox totalsGroupBox;
    private GroupBox statusGroupBox;
    private Label droppedFramesLabel;
    private Label avgFpsLabel;
    private Label frameInfoLabel;
    private Label stateLabel;
    private Label rateInfoLabel;
    private GroupBox statisticsGroupBox;
    private Label lastBandwidthLabel;
    private Label avgBitrateLabel;
    private Label maxViewerLabel;
    private Label streamTimeLabel;
    private Label bandwidthLabel;
    private Label totalBandwidthLabel;
    private Label avgSessionLabel;
    private Label longestSessionLabel;
    private Label totalSessionLabel;
    private BackgroundWorker viewerCountWorker;
    private Button resetStatisticsButton;
    private BackgroundWorker updateWorker;

    /// <summary>
    /// These string fields mirror the config file, one per quoted line, in the order MainForm_Load
    /// reads them. Each change handler passes key + old value + delimiter to ReplaceInConfig, so a
    /// field that stops matching the file text makes later replacements find nothing.
    /// </summary>
    private string videoDevice;
    private string audioDevice;
    private string frameRate;
    private string videoWidth;
    private string videoHeight;
    private string videoBitrate;
    private string preset;
    private string audioChannels;
    private string audioBitrate;
    private string streamEnabled;
    private string saveEnabled;
    private string reservedSetting;
    private string savePath;
    private string audioOutput;
    private string aeroEnabled;
    private string logEnabled;
    private string optionEnabled;
    /// <summary>
    /// Set by StartButton_Click's checks; the launch branch runs only while this is true and
    /// streaming or saving is checked.
    /// </summary>
    private bool canStart;
    /// <summary>
    /// Rebuilt from scratch on every ffmpeg run by FfmpegWorker_DoWork and passed as the process
    /// arguments.
    /// </summary>
    private string ffmpegArguments;
    /// <summary>
    /// Set by RelayWorker_DoWork to the local listener address plus the stream URL's path; ffmpeg's
    /// stream output points here, and stderr lines have it swapped back to the real host before
    /// logging.
    /// </summary>
    private string relayUrl;
    /// <summary>
    /// Picked in StartButton_Click from 4000–4999, avoiding ports used by active TCP connections.
    /// </summary>
    private int spareListenPort;
    /// <summary>
    /// Picked in StartButton_Click from 5000–5999, avoiding ports of active connections and active
    /// listeners; RelayWorker_DoWork listens on it.
    /// </summary>
    private int relayPort;
    /// <summary>
    /// Loop flag for the port searches; reset to false after each search so the next search runs
    /// again.
    /// </summary>
    private bool portFree;
    /// <summary>
    /// Child windows created in MainForm_Load with this form as owner; Log writes through logForm,
    /// so it must exist before any Log call.
    /// </summary>
    private LogForm logForm;
    private ToolsForm toolsForm;
    private StreamServiceForm streamServiceForm;
    /// <summary>
    /// Last and second-to-last ffmpeg status lines. A new status line is compared with
    /// previousStatusLine, which at that point holds the line two status lines back (see the shift
    /// at the end of Ffmpeg_ErrorDataReceived).
    /// </summary>
    private string lastStatusLine;
    private string previousStatusLine;
    /// <summary>
    /// Running total of estimated lost frames for the current run; zeroed on each non-alternate
    /// Start and clamped at zero while parsing.
    /// </summary>
    private int droppedFrames;
    private string avgBitrate;
    private string avgFps;
    private string bandwidth;
    /// <summary>
    /// Cleared at the start of every stderr line and set only by a status line, so it tells
    /// UpdateStatistics whether the last stderr line was a status line.
    /// </summary>
    private bool statsAvailable;
    /// <summary>
    /// Elapsed time taken from the latest status line; shown live and added to session totals when
    /// streaming ends.
    /// </summary>
    private TimeSpan streamDuration;
    /// <summary>
    /// Set by the Help menu check so UpdateWorker_DoWork also reports when no newer version is
    /// found.
    /// </summary>
    private bool manualUpdateCheck;
    /// <summary>
    /// Video inputs found at load; the video combo holds one extra leading entry, so combo index i
    /// maps to videoDevices[i - 1].
    /// </summary>
    private FilterInfoCollection videoDevices;
    /// <summary>
    /// Live preview source; created by StartPreview and cleared by StopPreview.
    /// </summary>
    private VideoCaptureDevice videoSource;

    /// <summary>
    /// Turns desktop composition on or off through dwmapi; called at load and by the composition
    /// check box.
    /// </summary>
    [DllImport("dwmapi.dll", EntryPoint = "DwmEnableComposition")]
    public static extern int DwmEnableComposition(bool enable);

    /// <summary>
    /// Empty until MainForm_Load reads it; Log compares against it to mask the stream URL.
    /// </summary>
    private string streamUrl = string.Empty;
    private string previewEnabled = ResourceStrings.GetString(305667084);
    private string extraConfigLine = string.Empty;
    /// <summary>
    /// Registry key path used for the volume, mic, output index, frame rate and size values written
    /// by this form.
    /// </summary>
    private string registryKey = ResourceStrings.GetString(305675825);
    private string tempPath = string.Empty;
    private string outputFileName = string.Empty;
    /// <summary>
    /// Looped sound started by Start and stopped by Stop.
    /// </summary>
    private SoundPlayer loopPlayer = new SoundPlayer(ResourceStrings.GetString(305667880));
    /// <summary>
    /// Full log text kept while the log window is hidden; locked because Log runs on worker and
    /// stderr threads as well as the UI thread.
    /// </summary>
    private StringBuilder logBuilder = new StringBuilder();
    /// <summary>
    /// Primary screen size read once at construction; used as default capture size and as the
    /// preview's desired frame size.
    /// </summary>
    private int screenWidth = Screen.PrimaryScreen.Bounds.Width;
    private int screenHeight = Screen.PrimaryScreen.Bounds.Height;

    public MainForm()
    {
        // The current culture is normally read-only, so it is cloned before the decimal separator
        // is replaced; later number formatting and parsing on this thread use that separator.
        System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
        culture.NumberFormat.NumberDecimalSeparator = ResourceStrings.GetString(236749300);
        System.Threading.Thread.CurrentThread.CurrentCulture = culture;

        // Controls and workers must exist before the cancellation flags below can be set on them.
        InitializeComponent();

        // CancelAsync throws InvalidOperationException unless WorkerSupportsCancellation is true,
        // and Stop and the close handlers call it on each of these.
        alternateCaptureWorker.WorkerSupportsCancellation = true;
        alternateStreamWorker.WorkerSupportsCancellation = true;
        prepareWorker.WorkerSupportsCancellation = true;
        ffmpegWorker.WorkerSupportsCancellation = true;
        relayWorker.WorkerSupportsCancellation = true;
        spareWorker.WorkerSupportsCancellation = true;
        viewerCountWorker.WorkerSupportsCancellation = true;

        // RunUpdate copies the second path of each pair to the first before the updater runs; at
        // the next start, a copy that is present is moved back over the second path. Delete comes
        // first because File.Move fails when the target exists.
        if (File.Exists(ResourceStrings.GetString(305667928)))
        {
            File.Delete(ResourceStrings.GetString(305667904));
            File.Move(ResourceStrings.GetString(305667928), ResourceStrings.GetString(305667904));
        }
        if (File.Exists(ResourceStrings.GetString(305667938)))
        {
            File.Delete(ResourceStrings.GetString(305667722));
            File.Move(ResourceStrings.GetString(305667938), ResourceStrings.GetString(305667722));
        }
    }

    /// <summary>
    /// Standard dispose: frees the designer container when called from Dispose() rather than a
    /// finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and wires every control. Handlers are attached here, before MainForm_Load assigns
    /// values, so the values set at load also fire the change handlers that rewrite config lines.
    /// Both sliders run 0–200, the save and temp path boxes are read-only so only the browse
    /// buttons change them, the alternate-mode controls start disabled, and the preview player
    /// starts at zero size until StartPreview sizes it.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
        startButton = new Button();
        stopButton = new Button();
        menuStrip = new MenuStrip();
        fileMenuItem = new ToolStripMenuItem();
        restartMenuItem = new ToolStripMenuItem();
        resetSettingsMenuItem = new ToolStripMenuItem();
        fileMenuSeparator = new ToolStripSeparator();
        exitMenuItem = new ToolStripMenuItem();
        streamMenuItem = new ToolStripMenuItem();
        toolsMenuItem = new ToolStripMenuItem();
        streamServiceMenuItem = new ToolStripMenuItem();
        helpMenuItem = new ToolStripMenuItem();
        checkUpdatesMenuItem = new ToolStripMenuItem();
        helpMenuSeparator = new ToolStripSeparator();
        aboutMenuItem = new ToolStripMenuItem();
        alternateCaptureWorker = new BackgroundWorker();
        alternateStreamWorker = new BackgroundWorker();
        prepareWorker = new BackgroundWorker();
        ffmpegWorker = new BackgroundWorker();
        relayWorker = new BackgroundWorker();
        videoPlayer = new AForge.Controls.VideoSourcePlayer();
        sendKeysTimer = new System.Windows.Forms.Timer(components);
        spareWorker = new BackgroundWorker();
        folderBrowserDialog = new FolderBrowserDialog();
        statusStrip = new StatusStrip();
        statusStripLabel = new ToolStripStatusLabel();
        linkPictureBox = new PictureBox();
        volumeTrackBar = new TrackBar();
        micTrackBar = new TrackBar();
        volumeValueLabel = new Label();
        micValueLabel = new Label();
        volumeMutePictureBox = new PictureBox();
        micMutePictureBox = new PictureBox();
        settingsTabPage = new TabPage();
        streamSettingsButton = new Button();
        openFolderButton = new Button();
        captureRegionButton = new Button();
        heightTextBox = new TextBox();
        widthTextBox = new TextBox();
        videoBitrateTextBox = new TextBox();
        saveCheckBox = new CheckBox();
        audioOutputComboBox = new ComboBox();
        audioOutputLabel = new Label();
        streamCheckBox = new CheckBox();
        audioChannelsComboBox = new ComboBox();
        audioBitrateComboBox = new ComboBox();
        frameRateComboBox = new ComboBox();
        frameRateLabel = new Label();
        sizeSeparatorLabel = new Label();
        resolutionLabel = new Label();
        audioChannelsLabel = new Label();
        audioBitrateLabel = new Label();
        presetComboBox = new ComboBox();
        presetLabel = new Label();
        videoBitrateLabel = new Label();
        encodingLabel = new Label();
        audioDeviceComboBox = new ComboBox();
        audioDeviceLabel = new Label();
        videoDeviceLabel = new Label();
        videoDeviceComboBox = new ComboBox();
        tabControl = new TabControl();
        statusTabPage = new TabPage();
        resetStatisticsButton = new Button();
        statisticsGroupBox = new GroupBox();
        lastBandwidthLabel = new Label();
        avgBitrateLabel = new Label();
        maxViewerLabel = new Label();
        avgFpsLabel = new Label();
        totalsGroupBox = new GroupBox();
        totalBandwidthLabel = new Label();
        avgSessionLabel = new Label();
        longestSessionLabel = new Label();
        totalSessionLabel = new Label();
        statusGroupBox = new GroupBox();
        streamTimeLabel = new Label();
        bandwidthLabel = new Label();
        rateInfoLabel = new Label();
        droppedFramesLabel = new Label();
        frameInfoLabel = new Label();
        stateLabel = new Label();
        optionsTabPage = new TabPage();
        advancedGroupBox = new GroupBox();
        tempPathLabel = new Label();
        browseTempPathButton = new Button();
        tempPathTextBox = new TextBox();
        ffmpegOptionsTextBox = new TextBox();
        ffmpegOptionsLabel = new Label();
        alternateModeGroupBox = new GroupBox();
        alternateModeCheckBox = new CheckBox();
        alternateModeTextBox = new TextBox();
        outputFileGroupBox = new GroupBox();
        thirdFileTypeRadioButton = new RadioButton();
        secondFileTypeRadioButton = new RadioButton();
        firstFileTypeRadioButton = new RadioButton();
        fileTypeLabel = new Label();
        savePathLabel = new Label();
        savePathTextBox = new TextBox();
        browseSavePathButton = new Button();
        optionsGroupBox = new GroupBox();
        optionCheckBox = new CheckBox();
        aeroCheckBox = new CheckBox();
        previewCheckBox = new CheckBox();
        showLogCheckBox = new CheckBox();
        viewerCountWorker = new BackgroundWorker();
        updateWorker = new BackgroundWorker();
        menuStrip.SuspendLayout();
        statusStrip.SuspendLayout();
        ((ISupportInitialize)linkPictureBox).BeginInit();
        ((ISupportInitialize)volumeTrackBar).BeginInit();
        ((ISupportInitialize)micTrackBar).BeginInit();
        ((ISupportInitialize)volumeMutePictureBox).BeginInit();
        ((ISupportInitialize)micMutePictureBox).BeginInit();
        settingsTabPage.SuspendLayout();
        tabControl.SuspendLayout();
        statusTabPage.SuspendLayout();
        statisticsGroupBox.SuspendLayout();
        totalsGroupBox.SuspendLayout();
        statusGroupBox.SuspendLayout();
        optionsTabPage.SuspendLayout();
        advancedGroupBox.SuspendLayout();
        alternateModeGroupBox.SuspendLayout();
        outputFileGroupBox.SuspendLayout();
        optionsGroupBox.SuspendLayout();
        SuspendLayout();
        // 
        // startButton
        // 
        startButton.FlatStyle = FlatStyle.System;
        startButton.Location = new Point(11, 485);
        startButton.Name = ResourceStrings.GetString(305669916);
        startButton.Size = new Size(82, 25);
        startButton.TabIndex = 2;
        startButton.Text = ResourceStrings.GetString(305669890);
        startButton.UseVisualStyleBackColor = true;
        startButton.Click += new EventHandler(StartButton_Click);
        // 
        // stopButton
        // 
        stopButton.FlatStyle = FlatStyle.System;
        stopButton.Location = new Point(11, 517);
        stopButton.Name = ResourceStrings.GetString(305669950);
        stopButton.Size = new Size(82, 25);
        stopButton.TabIndex = 3;
        stopButton.Text = ResourceStrings.GetString(305669935);
        stopButton.UseVisualStyleBackColor = true;
        stopButton.Click += new EventHandler(StopButton_Click);
        // 
        // menuStrip
        // 
        menuStrip.Items.AddRange(new ToolStripItem[] {
            fileMenuItem,
            streamMenuItem,
            helpMenuItem});
        menuStrip.Location = new Point(0, 0);
        menuStrip.Name = ResourceStrings.GetString(305669978);
        menuStrip.Size = new Size(282, 24);
        menuStrip.TabIndex = 0;
        menuStrip.Text = ResourceStrings.GetString(305669978);
        // 
        // fileMenuItem
        // 
        fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            restartMenuItem,
            resetSettingsMenuItem,
            fileMenuSeparator,
            exitMenuItem});
        fileMenuItem.Name = ResourceStrings.GetString(305669973);
        fileMenuItem.Size = new Size(37, 20);
        fileMenuItem.Text = ResourceStrings.GetString(305670001);
        // 
        // restartMenuItem
        // 
        restartMenuItem.Name = ResourceStrings.GetString(305669996);
        restartMenuItem.Size = new Size(110, 22);
        restartMenuItem.Text = ResourceStrings.GetString(305669775);
        restartMenuItem.Click += new EventHandler(RestartMenuItem_Click);
        // 
        // resetSettingsMenuItem
        // 
        resetSettingsMenuItem.Name = ResourceStrings.GetString(305669817);
        resetSettingsMenuItem.Size = new Size(110, 22);
        resetSettingsMenuItem.Text = ResourceStrings.GetString(305672455);
        resetSettingsMenuItem.Click += new EventHandler(ResetSettingsMenuItem_Click);
        // 
        // fileMenuSeparator
        // 
        fileMenuSeparator.Name = ResourceStrings.GetString(305669855);
        fileMenuSeparator.Size = new Size(107, 6);
        // 
        // exitMenuItem
        // 
        exitMenuItem.Name = ResourceStrings.GetString(305669829);
        exitMenuItem.Size = new Size(110, 22);
        exitMenuItem.Text = ResourceStrings.GetString(305669857);
        exitMenuItem.Click += new EventHandler(ExitMenuItem_Click);
        // 
        // streamMenuItem
        // 
        streamMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            toolsMenuItem,
            streamServiceMenuItem});
        streamMenuItem.Name = ResourceStrings.GetString(305669660);
        streamMenuItem.Size = new Size(61, 20);
        streamMenuItem.Text = ResourceStrings.GetString(305669695);
        // 
        // toolsMenuItem
        // 
        toolsMenuItem.Name = ResourceStrings.GetString(305669673);
        toolsMenuItem.Size = new Size(144, 22);
        toolsMenuItem.Text = ResourceStrings.GetString(305669704);
        toolsMenuItem.Click += new EventHandler(ToolsMenuItem_Click);
        // 
        // streamServiceMenuItem
        // 
        streamServiceMenuItem.Name = ResourceStrings.GetString(305669754);
        streamServiceMenuItem.Size = new Size(144, 22);
        streamServiceMenuItem.Text = ResourceStrings.GetString(305672385);
        streamServiceMenuItem.Click += new EventHandler(StreamServiceMenuItem_Click);
        // 
        // helpMenuItem
        // 
        helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            checkUpdatesMenuItem,
            helpMenuSeparator,
            aboutMenuItem});
        helpMenuItem.Name = ResourceStrings.GetString(305668505);
        helpMenuItem.Size = new Size(44, 20);
        helpMenuItem.Text = ResourceStrings.GetString(305668485);
        // 
        // checkUpdatesMenuItem
        // 
        checkUpdatesMenuItem.Name = ResourceStrings.GetString(305668528);
        checkUpdatesMenuItem.Size = new Size(170, 22);
        checkUpdatesMenuItem.Text = ResourceStrings.GetString(305668555);
        checkUpdatesMenuItem.Click += new EventHandler(CheckUpdatesMenuItem_Click);
        // 
        // helpMenuSeparator
        // 
        helpMenuSeparator.Name = ResourceStrings.GetString(305668595);
        helpMenuSeparator.Size = new Size(167, 6);
        // 
        // aboutMenuItem
        // 
        aboutMenuItem.Name = ResourceStrings.GetString(305668377);
        aboutMenuItem.Size = new Size(170, 22);
        aboutMenuItem.Text = ResourceStrings.GetString(305668410);
        aboutMenuItem.Click += new EventHandler(AboutMenuItem_Click);
        // 
        // workers
        // 
        alternateCaptureWorker.DoWork += new DoWorkEventHandler(AlternateCaptureWorker_DoWork);
        alternateStreamWorker.DoWork += new DoWorkEventHandler(AlternateStreamWorker_DoWork);
        alternateStreamWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AlternateStreamWorker_RunWorkerCompleted);
        prepareWorker.DoWork += new DoWorkEventHandler(PrepareWorker_DoWork);
        ffmpegWorker.DoWork += new DoWorkEventHandler(FfmpegWorker_DoWork);
        ffmpegWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FfmpegWorker_RunWorkerCompleted);
        relayWorker.DoWork += new DoWorkEventHandler(RelayWorker_DoWork);
        // 
        // videoPlayer
        // 
        videoPlayer.BackColor = Color.FromArgb(64, 64, 64);
        videoPlayer.BorderColor = Color.Transparent;
        videoPlayer.ForeColor = Color.WhiteSmoke;
        videoPlayer.Location = new Point(278, 25);
        videoPlayer.Name = ResourceStrings.GetString(305668406);
        videoPlayer.Size = new Size(0, 0);
        videoPlayer.TabIndex = 7;
        videoPlayer.VideoSource = null;
        // 
        // sendKeysTimer
        // 
        sendKeysTimer.Tick += new EventHandler(SendKeysTimer_Tick);
        // 
        // spareWorker
        // 
        spareWorker.DoWork += new DoWorkEventHandler(SpareWorker_DoWork);
        // 
        // statusStrip
        // 
        statusStrip.Items.AddRange(new ToolStripItem[] {
            statusStripLabel});
        statusStrip.Location = new Point(0, 550);
        statusStrip.Name = ResourceStrings.GetString(305668446);
        statusStrip.Size = new Size(282, 22);
        statusStrip.TabIndex = 8;
        // 
        // statusStripLabel
        // 
        statusStripLabel.Name = ResourceStrings.GetString(305668430);
        statusStripLabel.Size = new Size(0, 17);
        // 
        // linkPictureBox
        // 
        linkPictureBox.Image = (Image)resources.GetObject(ResourceStrings.GetString(305668467));
        linkPictureBox.Location = new Point(180, 388);
        linkPictureBox.Name = ResourceStrings.GetString(305668453);
        linkPictureBox.Size = new Size(66, 30);
        linkPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        linkPictureBox.TabIndex = 31;
        linkPictureBox.TabStop = false;
        linkPictureBox.Click += new EventHandler(LinkPictureBox_Click);
        linkPictureBox.MouseHover += new EventHandler(LinkPictureBox_MouseHover);
        // 
        // volumeTrackBar
        // 
        volumeTrackBar.AutoSize = false;
        volumeTrackBar.Location = new Point(142, 488);
        volumeTrackBar.Maximum = 200;
        volumeTrackBar.Name = ResourceStrings.GetString(305668245);
        volumeTrackBar.Size = new Size(104, 25);
        volumeTrackBar.TabIndex = 5;
        volumeTrackBar.TickStyle = TickStyle.None;
        volumeTrackBar.Scroll += new EventHandler(VolumeTrackBar_Scroll);
        // 
        // micTrackBar
        // 
        micTrackBar.AutoSize = false;
        micTrackBar.Location = new Point(142, 519);
        micTrackBar.Maximum = 200;
        micTrackBar.Name = ResourceStrings.GetString(305668229);
        micTrackBar.Size = new Size(104, 25);
        micTrackBar.TabIndex = 7;
        micTrackBar.TickStyle = TickStyle.None;
        micTrackBar.Scroll += new EventHandler(MicTrackBar_Scroll);
        // 
        // volumeValueLabel
        // 
        volumeValueLabel.AutoSize = true;
        volumeValueLabel.Location = new Point(115, 491);
        volumeValueLabel.Name = ResourceStrings.GetString(305668277);
        volumeValueLabel.Size = new Size(33, 13);
        volumeValueLabel.TabIndex = 4;
        volumeValueLabel.Text = ResourceStrings.GetString(305668318);
        volumeValueLabel.TextAlign = ContentAlignment.MiddleRight;
        // 
        // micValueLabel
        // 
        micValueLabel.AutoSize = true;
        micValueLabel.Location = new Point(115, 523);
        micValueLabel.Name = ResourceStrings.GetString(305668309);
        micValueLabel.Size = new Size(33, 13);
        micValueLabel.TabIndex = 6;
        micValueLabel.Text = ResourceStrings.GetString(305668318);
        micValueLabel.TextAlign = ContentAlignment.MiddleRight;
        // 
        // volumeMutePictureBox
        // 
        volumeMutePictureBox.BackColor = Color.Transparent;
        volumeMutePictureBox.Image = Resources2.GetVolumeImage();
        volumeMutePictureBox.Location = new Point(245, 485);
        volumeMutePictureBox.Name = ResourceStrings.GetString(305668350);
        volumeMutePictureBox.Size = new Size(25, 25);
        volumeMutePictureBox.TabIndex = 36;
        volumeMutePictureBox.TabStop = false;
        volumeMutePictureBox.Click += new EventHandler(VolumeMute_Click);
        volumeMutePictureBox.MouseHover += new EventHandler(VolumeMute_MouseHover);
        // 
        // micMutePictureBox
        // 
        micMutePictureBox.Image = Resources2.GetMicImage();
        micMutePictureBox.Location = new Point(245, 517);
        micMutePictureBox.Name = ResourceStrings.GetString(305668335);
        micMutePictureBox.Size = new Size(25, 25);
        micMutePictureBox.TabIndex = 37;
        micMutePictureBox.TabStop = false;
        micMutePictureBox.Click += new EventHandler(MicMute_Click);
        micMutePictureBox.MouseHover += new EventHandler(MicMute_MouseHover);
        // 
        // settingsTabPage
        // 
        settingsTabPage.Controls.Add(streamSettingsButton);
        settingsTabPage.Controls.Add(openFolderButton);
        settingsTabPage.Controls.Add(captureRegionButton);
        settingsTabPage.Controls.Add(heightTextBox);
        settingsTabPage.Controls.Add(widthTextBox);
        settingsTabPage.Controls.Add(videoBitrateTextBox);
        settingsTabPage.Controls.Add(saveCheckBox);
        settingsTabPage.Controls.Add(audioOutputComboBox);
        settingsTabPage.Controls.Add(audioOutputLabel);
        settingsTabPage.Controls.Add(streamCheckBox);
        settingsTabPage.Controls.Add(audioChannelsComboBox);
        settingsTabPage.Controls.Add(audioBitrateComboBox);
        settingsTabPage.Controls.Add(frameRateComboBox);
        settingsTabPage.Controls.Add(frameRateLabel);
        settingsTabPage.Controls.Add(sizeSeparatorLabel);
        settingsTabPage.Controls.Add(resolutionLabel);
        settingsTabPage.Controls.Add(audioChannelsLabel);
        settingsTabPage.Controls.Add(audioBitrateLabel);
        settingsTabPage.Controls.Add(presetComboBox);
        settingsTabPage.Controls.Add(presetLabel);
        settingsTabPage.Controls.Add(videoBitrateLabel);
        settingsTabPage.Controls.Add(encodingLabel);
        settingsTabPage.Controls.Add(audioDeviceComboBox);
        settingsTabPage.Controls.Add(audioDeviceLabel);
        settingsTabPage.Controls.Add(videoDeviceLabel);
        settingsTabPage.Controls.Add(videoDeviceComboBox);
        settingsTabPage.Location = new Point(4, 22);
        settingsTabPage.Name = ResourceStrings.GetString(305668124);
        settingsTabPage.Padding = new Padding(3);
        settingsTabPage.Size = new Size(252, 424);
        settingsTabPage.TabIndex = 0;
        settingsTabPage.Text = ResourceStrings.GetString(305668111);
        settingsTabPage.UseVisualStyleBackColor = true;
        // 
        // streamSettingsButton
        // 
        streamSettingsButton.Location = new Point(151, 356);
        streamSettingsButton.Name = ResourceStrings.GetString(305668153);
        streamSettingsButton.Size = new Size(84, 23);
        streamSettingsButton.TabIndex = 26;
        streamSettingsButton.Text = ResourceStrings.GetString(305668136);
        streamSettingsButton.UseVisualStyleBackColor = true;
        streamSettingsButton.Click += new EventHandler(StreamSettingsButton_Click);
        // 
        // openFolderButton
        // 
        openFolderButton.Location = new Point(151, 386);
        openFolderButton.Name = ResourceStrings.GetString(305668132);
        openFolderButton.Size = new Size(84, 23);
        openFolderButton.TabIndex = 25;
        openFolderButton.Text = ResourceStrings.GetString(305668181);
        openFolderButton.UseVisualStyleBackColor = true;
        openFolderButton.Click += new EventHandler(OpenFolderButton_Click);
        // 
        // captureRegionButton
        // 
        captureRegionButton.FlatStyle = FlatStyle.System;
        captureRegionButton.Location = new Point(178, 29);
        captureRegionButton.Name = ResourceStrings.GetString(305668219);
        captureRegionButton.Size = new Size(57, 23);
        captureRegionButton.TabIndex = 2;
        captureRegionButton.Text = ResourceStrings.GetString(305668207);
        captureRegionButton.UseVisualStyleBackColor = true;
        captureRegionButton.Click += new EventHandler(CaptureRegionButton_Click);
        // 
        // heightTextBox
        // 
        heightTextBox.Location = new Point(190, 230);
        heightTextBox.Name = ResourceStrings.GetString(305669022);
        heightTextBox.Size = new Size(40, 20);
        heightTextBox.TabIndex = 15;
        heightTextBox.KeyPress += new KeyPressEventHandler(HeightTextBox_KeyPress);
        heightTextBox.Leave += new EventHandler(HeightTextBox_Leave);
        // 
        // widthTextBox
        // 
        widthTextBox.Location = new Point(130, 230);
        widthTextBox.Name = ResourceStrings.GetString(305669006);
        widthTextBox.Size = new Size(40, 20);
        widthTextBox.TabIndex = 13;
        widthTextBox.KeyPress += new KeyPressEventHandler(WidthTextBox_KeyPress);
        widthTextBox.Leave += new EventHandler(WidthTextBox_Leave);
        // 
        // videoBitrateTextBox
        // 
        videoBitrateTextBox.Location = new Point(130, 177);
        videoBitrateTextBox.Name = ResourceStrings.GetString(305669049);
        videoBitrateTextBox.Size = new Size(100, 20);
        videoBitrateTextBox.TabIndex = 9;
        videoBitrateTextBox.KeyPress += new KeyPressEventHandler(VideoBitrateTextBox_KeyPress);
        videoBitrateTextBox.Leave += new EventHandler(VideoBitrateTextBox_Leave);
        // 
        // saveCheckBox
        // 
        saveCheckBox.AutoSize = true;
        saveCheckBox.Location = new Point(15, 390);
        saveCheckBox.Name = ResourceStrings.GetString(305669038);
        saveCheckBox.Size = new Size(130, 17);
        saveCheckBox.TabIndex = 24;
        saveCheckBox.Text = ResourceStrings.GetString(305669086);
        saveCheckBox.UseVisualStyleBackColor = true;
        saveCheckBox.CheckedChanged += new EventHandler(SaveCheckBox_CheckedChanged);
        // 
        // audioOutputComboBox
        // 
        audioOutputComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        audioOutputComboBox.FormattingEnabled = true;
        audioOutputComboBox.Location = new Point(15, 120);
        audioOutputComboBox.Name = ResourceStrings.GetString(305669114);
        audioOutputComboBox.Size = new Size(220, 21);
        audioOutputComboBox.TabIndex = 6;
        audioOutputComboBox.SelectedIndexChanged += new EventHandler(AudioOutputComboBox_SelectedIndexChanged);
        // 
        // audioOutputLabel
        // 
        audioOutputLabel.AutoSize = true;
        audioOutputLabel.Location = new Point(15, 105);
        audioOutputLabel.Name = ResourceStrings.GetString(305669111);
        audioOutputLabel.Size = new Size(103, 13);
        audioOutputLabel.TabIndex = 5;
        audioOutputLabel.Text = ResourceStrings.GetString(305669095);
        // 
        // streamCheckBox
        // 
        streamCheckBox.AutoSize = true;
        streamCheckBox.Location = new Point(15, 360);
        streamCheckBox.Name = ResourceStrings.GetString(305668876);
        streamCheckBox.Size = new Size(62, 17);
        streamCheckBox.TabIndex = 22;
        streamCheckBox.Text = ResourceStrings.GetString(305668914);
        streamCheckBox.UseVisualStyleBackColor = true;
        streamCheckBox.CheckedChanged += new EventHandler(StreamCheckBox_CheckedChanged);
        // 
        // audioChannelsComboBox
        // 
        audioChannelsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        audioChannelsComboBox.FormattingEnabled = true;
        audioChannelsComboBox.Items.AddRange(new object[] {
            ResourceStrings.GetString(305668908),
            ResourceStrings.GetString(305668955)});
        audioChannelsComboBox.Location = new Point(130, 313);
        audioChannelsComboBox.Name = ResourceStrings.GetString(305668948);
        audioChannelsComboBox.Size = new Size(100, 21);
        audioChannelsComboBox.TabIndex = 21;
        audioChannelsComboBox.SelectedIndexChanged += new EventHandler(AudioChannelsComboBox_SelectedIndexChanged);
        // 
        // audioBitrateComboBox
        // 
        audioBitrateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        audioBitrateComboBox.FormattingEnabled = true;
        audioBitrateComboBox.Items.AddRange(new object[] {
            ResourceStrings.GetString(305668933),
            ResourceStrings.GetString(305668978),
            ResourceStrings.GetString(305668971),
            ResourceStrings.GetString(305668961),
            ResourceStrings.GetString(305668767),
            ResourceStrings.GetString(305668757),
            ResourceStrings.GetString(305668739),
            ResourceStrings.GetString(305668793)});
        audioBitrateComboBox.Location = new Point(130, 287);
        audioBitrateComboBox.Name = ResourceStrings.GetString(305668791);
        audioBitrateComboBox.Size = new Size(100, 21);
        audioBitrateComboBox.TabIndex = 19;
        audioBitrateComboBox.SelectedIndexChanged += new EventHandler(AudioBitrateComboBox_SelectedIndexChanged);
        // 
        // frameRateComboBox
        // 
        frameRateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        frameRateComboBox.FormattingEnabled = true;
        frameRateComboBox.Items.AddRange(new object[] {
            ResourceStrings.GetString(305668773),
            ResourceStrings.GetString(305668818),
            ResourceStrings.GetString(305668811),
            ResourceStrings.GetString(305668800),
            ResourceStrings.GetString(305668857),
            ResourceStrings.GetString(305668854),
            ResourceStrings.GetString(305668847),
            ResourceStrings.GetString(305668836)});
        frameRateComboBox.Location = new Point(130, 255);
        frameRateComboBox.Name = ResourceStrings.GetString(305668637);
        frameRateComboBox.Size = new Size(100, 21);
        frameRateComboBox.TabIndex = 17;
        frameRateComboBox.SelectedIndexChanged += new EventHandler(FrameRateComboBox_SelectedIndexChanged);
        // 
        // frameRateLabel
        // 
        frameRateLabel.AutoSize = true;
        frameRateLabel.Location = new Point(15, 259);
        frameRateLabel.Name = ResourceStrings.GetString(305668622);
        frameRateLabel.Size = new Size(95, 13);
        frameRateLabel.TabIndex = 16;
        frameRateLabel.Text = ResourceStrings.GetString(305668667);
        // 
        // sizeSeparatorLabel
        // 
        sizeSeparatorLabel.AutoSize = true;
        sizeSeparatorLabel.Location = new Point(175, 233);
        sizeSeparatorLabel.Name = ResourceStrings.GetString(305668643);
        sizeSeparatorLabel.Size = new Size(12, 13);
        sizeSeparatorLabel.TabIndex = 14;
        sizeSeparatorLabel.Text = ResourceStrings.GetString(305668643);
        // 
        // resolutionLabel
        // 
        resolutionLabel.AutoSize = true;
        resolutionLabel.Location = new Point(15, 233);
        resolutionLabel.Name = ResourceStrings.GetString(305668699);
        resolutionLabel.Size = new Size(90, 13);
        resolutionLabel.TabIndex = 12;
        resolutionLabel.Text = ResourceStrings.GetString(305668687);
        // 
        // audioChannelsLabel
        // 
        audioChannelsLabel.AutoSize = true;
        audioChannelsLabel.Location = new Point(15, 317);
        audioChannelsLabel.Name = ResourceStrings.GetString(305668727);
        audioChannelsLabel.Size = new Size(84, 13);
        audioChannelsLabel.TabIndex = 20;
        audioChannelsLabel.Text = ResourceStrings.GetString(305668708);
        // 
        // audioBitrateLabel
        // 
        audioBitrateLabel.AutoSize = true;
        audioBitrateLabel.Location = new Point(15, 290);
        audioBitrateLabel.Name = ResourceStrings.GetString(305671566);
        audioBitrateLabel.Size = new Size(110, 13);
        audioBitrateLabel.TabIndex = 18;
        audioBitrateLabel.Text = ResourceStrings.GetString(305671615);
        // 
        // presetComboBox
        // 
        presetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        presetComboBox.FormattingEnabled = true;
        presetComboBox.Items.AddRange(new object[] {
            ResourceStrings.GetString(305671640),
            ResourceStrings.GetString(305671626),
            ResourceStrings.GetString(305671674),
            ResourceStrings.GetString(305671658),
            ResourceStrings.GetString(305671653),
            ResourceStrings.GetString(305671446),
            ResourceStrings.GetString(305671437)});
        presetComboBox.Location = new Point(130, 202);
        presetComboBox.Name = ResourceStrings.GetString(305671486);
        presetComboBox.Size = new Size(100, 21);
        presetComboBox.TabIndex = 11;
        presetComboBox.SelectedIndexChanged += new EventHandler(PresetComboBox_SelectedIndexChanged);
        // 
        // presetLabel
        // 
        presetLabel.AutoSize = true;
        presetLabel.Location = new Point(15, 206);
        presetLabel.Name = ResourceStrings.GetString(305671470);
        presetLabel.Size = new Size(110, 13);
        presetLabel.TabIndex = 10;
        presetLabel.Text = ResourceStrings.GetString(305671518);
        // 
        // videoBitrateLabel
        // 
        videoBitrateLabel.AutoSize = true;
        videoBitrateLabel.Location = new Point(15, 180);
        videoBitrateLabel.Name = ResourceStrings.GetString(305671493);
        videoBitrateLabel.Size = new Size(110, 13);
        videoBitrateLabel.TabIndex = 8;
        videoBitrateLabel.Text = ResourceStrings.GetString(305671530);
        // 
        // encodingLabel
        // 
        encodingLabel.AutoSize = true;
        encodingLabel.Location = new Point(15, 155);
        encodingLabel.Name = ResourceStrings.GetString(305671319);
        encodingLabel.Size = new Size(88, 13);
        encodingLabel.TabIndex = 7;
        encodingLabel.Text = ResourceStrings.GetString(305671355);
        // 
        // audioDeviceComboBox
        // 
        audioDeviceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        audioDeviceComboBox.FormattingEnabled = true;
        audioDeviceComboBox.Location = new Point(15, 75);
        audioDeviceComboBox.Name = ResourceStrings.GetString(305671330);
        audioDeviceComboBox.Size = new Size(220, 21);
        audioDeviceComboBox.TabIndex = 4;
        audioDeviceComboBox.SelectedIndexChanged += new EventHandler(AudioDeviceComboBox_SelectedIndexChanged);
        // 
        // audioDeviceLabel
        // 
        audioDeviceLabel.AutoSize = true;
        audioDeviceLabel.Location = new Point(15, 60);
        audioDeviceLabel.Name = ResourceStrings.GetString(305671389);
        audioDeviceLabel.Size = new Size(132, 13);
        audioDeviceLabel.TabIndex = 3;
        audioDeviceLabel.Text = ResourceStrings.GetString(305671363);
        // 
        // videoDeviceLabel
        // 
        videoDeviceLabel.AutoSize = true;
        videoDeviceLabel.Location = new Point(15, 15);
        videoDeviceLabel.Name = ResourceStrings.GetString(305671394);
        videoDeviceLabel.Size = new Size(132, 13);
        videoDeviceLabel.TabIndex = 0;
        videoDeviceLabel.Text = ResourceStrings.GetString(305671184);
        // 
        // videoDeviceComboBox
        // 
        videoDeviceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        videoDeviceComboBox.FormattingEnabled = true;
        videoDeviceComboBox.Location = new Point(15, 30);
        videoDeviceComboBox.Name = ResourceStrings.GetString(305671219);
        videoDeviceComboBox.Size = new Size(155, 21);
        videoDeviceComboBox.TabIndex = 1;
        videoDeviceComboBox.SelectedIndexChanged += new EventHandler(VideoDeviceComboBox_SelectedIndexChanged);
        // 
        // tabControl
        // 
        tabControl.Controls.Add(statusTabPage);
        tabControl.Controls.Add(settingsTabPage);
        tabControl.Controls.Add(optionsTabPage);
        tabControl.Location = new Point(12, 27);
        tabControl.Name = ResourceStrings.GetString(305671202);
        tabControl.SelectedIndex = 0;
        tabControl.Size = new Size(260, 450);
        tabControl.TabIndex = 9;
        // 
        // statusTabPage
        // 
        statusTabPage.Controls.Add(resetStatisticsButton);
        statusTabPage.Controls.Add(statisticsGroupBox);
        statusTabPage.Controls.Add(totalsGroupBox);
        statusTabPage.Controls.Add(statusGroupBox);
        statusTabPage.Controls.Add(linkPictureBox);
        statusTabPage.Location = new Point(4, 22);
        statusTabPage.Name = ResourceStrings.GetString(305671250);
        statusTabPage.Padding = new Padding(3);
        statusTabPage.Size = new Size(252, 424);
        statusTabPage.TabIndex = 2;
        statusTabPage.Text = ResourceStrings.GetString(305671245);
        statusTabPage.UseVisualStyleBackColor = true;
        // 
        // resetStatisticsButton
        // 
        resetStatisticsButton.Location = new Point(6, 395);
        resetStatisticsButton.Name = ResourceStrings.GetString(305671295);
        resetStatisticsButton.Size = new Size(75, 23);
        resetStatisticsButton.TabIndex = 32;
        resetStatisticsButton.Text = ResourceStrings.GetString(305672455);
        resetStatisticsButton.UseVisualStyleBackColor = true;
        resetStatisticsButton.Click += new EventHandler(ResetStatisticsButton_Click);
        // 
        // statisticsGroupBox
        // 
        statisticsGroupBox.Controls.Add(lastBandwidthLabel);
        statisticsGroupBox.Controls.Add(avgBitrateLabel);
        statisticsGroupBox.Controls.Add(maxViewerLabel);
        statisticsGroupBox.Controls.Add(avgFpsLabel);
        statisticsGroupBox.Location = new Point(6, 155);
        statisticsGroupBox.Name = ResourceStrings.GetString(305671266);
        statisticsGroupBox.Size = new Size(240, 100);
        statisticsGroupBox.TabIndex = 2;
        statisticsGroupBox.TabStop = false;
        statisticsGroupBox.Text = ResourceStrings.GetString(305672080);
        // 
        // lastBandwidthLabel
        // 
        lastBandwidthLabel.AutoSize = true;
        lastBandwidthLabel.Location = new Point(6, 80);
        lastBandwidthLabel.Name = ResourceStrings.GetString(305672120);
        lastBandwidthLabel.Size = new Size(88, 13);
        lastBandwidthLabel.TabIndex = 10;
        lastBandwidthLabel.Text = ResourceStrings.GetString(305672109);
        // 
        // avgBitrateLabel
        // 
        avgBitrateLabel.AutoSize = true;
        avgBitrateLabel.Location = new Point(6, 60);
        avgBitrateLabel.Name = ResourceStrings.GetString(305672151);
        avgBitrateLabel.Size = new Size(109, 13);
        avgBitrateLabel.TabIndex = 9;
        avgBitrateLabel.Text = ResourceStrings.GetString(305672186);
        // 
        // maxViewerLabel
        // 
        maxViewerLabel.AutoSize = true;
        maxViewerLabel.Location = new Point(6, 20);
        maxViewerLabel.Name = ResourceStrings.GetString(305672166);
        maxViewerLabel.Size = new Size(47, 13);
        maxViewerLabel.TabIndex = 8;
        maxViewerLabel.Text = ResourceStrings.GetString(305671957);
        // 
        // avgFpsLabel
        // 
        avgFpsLabel.AutoSize = true;
        avgFpsLabel.Location = new Point(6, 40);
        avgFpsLabel.Name = ResourceStrings.GetString(305671940);
        avgFpsLabel.Size = new Size(108, 13);
        avgFpsLabel.TabIndex = 2;
        avgFpsLabel.Text = ResourceStrings.GetString(305671991);
        // 
        // totalsGroupBox
        // 
        totalsGroupBox.Controls.Add(totalBandwidthLabel);
        totalsGroupBox.Controls.Add(avgSessionLabel);
        totalsGroupBox.Controls.Add(longestSessionLabel);
        totalsGroupBox.Controls.Add(totalSessionLabel);
        totalsGroupBox.Location = new Point(6, 265);
        totalsGroupBox.Name = ResourceStrings.GetString(305672029);
        totalsGroupBox.Size = new Size(240, 100);
        totalsGroupBox.TabIndex = 1;
        totalsGroupBox.TabStop = false;
        totalsGroupBox.Text = ResourceStrings.GetString(305672000);
        // 
        // totalBandwidthLabel
        // 
        totalBandwidthLabel.AutoSize = true;
        totalBandwidthLabel.Location = new Point(6, 80);
        totalBandwidthLabel.Name = ResourceStrings.GetString(305672047);
        totalBandwidthLabel.Size = new Size(115, 13);
        totalBandwidthLabel.TabIndex = 16;
        totalBandwidthLabel.Text = ResourceStrings.GetString(305671825);
        // 
        // avgSessionLabel
        // 
        avgSessionLabel.AutoSize = true;
        avgSessionLabel.Location = new Point(6, 20);
        avgSessionLabel.Name = ResourceStrings.GetString(305671869);
        avgSessionLabel.Size = new Size(112, 13);
        avgSessionLabel.TabIndex = 15;
        avgSessionLabel.Text = ResourceStrings.GetString(305671841);
        // 
        // longestSessionLabel
        // 
        longestSessionLabel.AutoSize = true;
        longestSessionLabel.Location = new Point(6, 40);
        longestSessionLabel.Name = ResourceStrings.GetString(305671884);
        longestSessionLabel.Size = new Size(110, 13);
        longestSessionLabel.TabIndex = 14;
        longestSessionLabel.Text = ResourceStrings.GetString(305671920);
        // 
        // totalSessionLabel
        // 
        totalSessionLabel.AutoSize = true;
        totalSessionLabel.Location = new Point(6, 60);
        totalSessionLabel.Name = ResourceStrings.GetString(305671711);
        totalSessionLabel.Size = new Size(96, 13);
        totalSessionLabel.TabIndex = 13;
        totalSessionLabel.Text = ResourceStrings.GetString(305671682);
        // 
        // statusGroupBox
        // 
        statusGroupBox.Controls.Add(streamTimeLabel);
        statusGroupBox.Controls.Add(bandwidthLabel);
        statusGroupBox.Controls.Add(rateInfoLabel);
        statusGroupBox.Controls.Add(droppedFramesLabel);
        statusGroupBox.Controls.Add(frameInfoLabel);
        statusGroupBox.Controls.Add(stateLabel);
        statusGroupBox.Location = new Point(6, 6);
        statusGroupBox.Name = ResourceStrings.GetString(305671723);
        statusGroupBox.Size = new Size(240, 140);
        statusGroupBox.TabIndex = 0;
        statusGroupBox.TabStop = false;
        statusGroupBox.Text = ResourceStrings.GetString(305671772);
        // 
        // streamTimeLabel
        // 
        streamTimeLabel.AutoSize = true;
        streamTimeLabel.Location = new Point(6, 40);
        streamTimeLabel.Name = ResourceStrings.GetString(305671751);
        streamTimeLabel.Size = new Size(83, 13);
        streamTimeLabel.TabIndex = 6;
        streamTimeLabel.Text = ResourceStrings.GetString(305671784);
        // 
        // bandwidthLabel
        // 
        bandwidthLabel.AutoSize = true;
        bandwidthLabel.Location = new Point(6, 120);
        bandwidthLabel.Name = ResourceStrings.GetString(305670546);
        bandwidthLabel.Size = new Size(88, 13);
        bandwidthLabel.TabIndex = 5;
        bandwidthLabel.Text = ResourceStrings.GetString(305672109);
        // 
        // rateInfoLabel
        // 
        rateInfoLabel.AutoSize = true;
        rateInfoLabel.Location = new Point(6, 100);
        rateInfoLabel.Name = ResourceStrings.GetString(305670586);
        rateInfoLabel.Size = new Size(85, 13);
        rateInfoLabel.TabIndex = 4;
        rateInfoLabel.Text = ResourceStrings.GetString(305670572);
        // 
        // droppedFramesLabel
        // 
        droppedFramesLabel.AutoSize = true;
        droppedFramesLabel.Location = new Point(6, 60);
        droppedFramesLabel.Name = ResourceStrings.GetString(305670612);
        droppedFramesLabel.Size = new Size(88, 13);
        droppedFramesLabel.TabIndex = 3;
        droppedFramesLabel.Text = ResourceStrings.GetString(305670654);
        // 
        // frameInfoLabel
        // 
        frameInfoLabel.AutoSize = true;
        frameInfoLabel.Location = new Point(6, 80);
        frameInfoLabel.Name = ResourceStrings.GetString(305670624);
        frameInfoLabel.Size = new Size(102, 13);
        frameInfoLabel.TabIndex = 1;
        frameInfoLabel.Text = ResourceStrings.GetString(305670422);
        // 
        // stateLabel
        // 
        stateLabel.AutoSize = true;
        stateLabel.Location = new Point(6, 20);
        stateLabel.Name = ResourceStrings.GetString(305670460);
        stateLabel.Size = new Size(40, 13);
        stateLabel.TabIndex = 0;
        stateLabel.Text = ResourceStrings.GetString(305670433);
        // 
        // optionsTabPage
        // 
        optionsTabPage.Controls.Add(advancedGroupBox);
        optionsTabPage.Controls.Add(alternateModeGroupBox);
        optionsTabPage.Controls.Add(outputFileGroupBox);
        optionsTabPage.Controls.Add(optionsGroupBox);
        optionsTabPage.Location = new Point(4, 22);
        optionsTabPage.Name = ResourceStrings.GetString(305670483);
        optionsTabPage.Padding = new Padding(3);
        optionsTabPage.Size = new Size(252, 424);
        optionsTabPage.TabIndex = 1;
        optionsTabPage.Text = ResourceStrings.GetString(305668207);
        optionsTabPage.UseVisualStyleBackColor = true;
        // 
        // advancedGroupBox
        // 
        advancedGroupBox.Controls.Add(tempPathLabel);
        advancedGroupBox.Controls.Add(browseTempPathButton);
        advancedGroupBox.Controls.Add(tempPathTextBox);
        advancedGroupBox.Controls.Add(ffmpegOptionsTextBox);
        advancedGroupBox.Controls.Add(ffmpegOptionsLabel);
        advancedGroupBox.Location = new Point(6, 299);
        advancedGroupBox.Name = ResourceStrings.GetString(305670466);
        advancedGroupBox.Size = new Size(240, 119);
        advancedGroupBox.TabIndex = 42;
        advancedGroupBox.TabStop = false;
        advancedGroupBox.Text = ResourceStrings.GetString(305670515);
        // 
        // tempPathLabel
        // 
        tempPathLabel.AutoSize = true;
        tempPathLabel.Location = new Point(6, 22);
        tempPathLabel.Name = ResourceStrings.GetString(305670502);
        tempPathLabel.Size = new Size(113, 13);
        tempPathLabel.TabIndex = 4;
        tempPathLabel.Text = ResourceStrings.GetString(305670295);
        // 
        // browseTempPathButton
        // 
        browseTempPathButton.FlatStyle = FlatStyle.System;
        browseTempPathButton.Location = new Point(176, 36);
        browseTempPathButton.Name = ResourceStrings.GetString(305670320);
        browseTempPathButton.Size = new Size(57, 23);
        browseTempPathButton.TabIndex = 5;
        browseTempPathButton.Text = ResourceStrings.GetString(305670363);
        browseTempPathButton.UseVisualStyleBackColor = true;
        browseTempPathButton.Click += new EventHandler(BrowseTempPathButton_Click);
        // 
        // tempPathTextBox
        // 
        tempPathTextBox.Location = new Point(9, 38);
        tempPathTextBox.Name = ResourceStrings.GetString(305670356);
        tempPathTextBox.ReadOnly = true;
        tempPathTextBox.Size = new Size(161, 20);
        tempPathTextBox.TabIndex = 6;
        tempPathTextBox.TextChanged += new EventHandler(TempPathTextBox_TextChanged);
        // 
        // ffmpegOptionsTextBox
        // 
        ffmpegOptionsTextBox.Location = new Point(10, 86);
        ffmpegOptionsTextBox.Name = ResourceStrings.GetString(305670392);
        ffmpegOptionsTextBox.Size = new Size(224, 20);
        ffmpegOptionsTextBox.TabIndex = 34;
        // 
        // ffmpegOptionsLabel
        // 
        ffmpegOptionsLabel.AutoSize = true;
        ffmpegOptionsLabel.Location = new Point(7, 70);
        ffmpegOptionsLabel.Name = ResourceStrings.GetString(305670382);
        ffmpegOptionsLabel.Size = new Size(196, 13);
        ffmpegOptionsLabel.TabIndex = 35;
        ffmpegOptionsLabel.Text = ResourceStrings.GetString(305670162);
        // 
        // alternateModeGroupBox
        // 
        alternateModeGroupBox.Controls.Add(alternateModeCheckBox);
        alternateModeGroupBox.Controls.Add(alternateModeTextBox);
        alternateModeGroupBox.Location = new Point(6, 243);
        alternateModeGroupBox.Name = ResourceStrings.GetString(305670185);
        alternateModeGroupBox.Size = new Size(240, 50);
        alternateModeGroupBox.TabIndex = 41;
        alternateModeGroupBox.TabStop = false;
        alternateModeGroupBox.Text = ResourceStrings.GetString(305670239);
        // 
        // alternateModeCheckBox
        // 
        alternateModeCheckBox.AutoSize = true;
        alternateModeCheckBox.Enabled = false;
        alternateModeCheckBox.Location = new Point(9, 21);
        alternateModeCheckBox.Name = ResourceStrings.GetString(305670267);
        alternateModeCheckBox.Size = new Size(141, 17);
        alternateModeCheckBox.TabIndex = 33;
        alternateModeCheckBox.Text = ResourceStrings.GetString(305670249);
        alternateModeCheckBox.UseVisualStyleBackColor = true;
        // 
        // alternateModeTextBox
        // 
        alternateModeTextBox.Enabled = false;
        alternateModeTextBox.Location = new Point(156, 19);
        alternateModeTextBox.Name = ResourceStrings.GetString(305671051);
        alternateModeTextBox.Size = new Size(77, 20);
        alternateModeTextBox.TabIndex = 31;
        // 
        // outputFileGroupBox
        // 
        outputFileGroupBox.Controls.Add(thirdFileTypeRadioButton);
        outputFileGroupBox.Controls.Add(secondFileTypeRadioButton);
        outputFileGroupBox.Controls.Add(firstFileTypeRadioButton);
        outputFileGroupBox.Controls.Add(fileTypeLabel);
        outputFileGroupBox.Controls.Add(savePathLabel);
        outputFileGroupBox.Controls.Add(savePathTextBox);
        outputFileGroupBox.Controls.Add(browseSavePathButton);
        outputFileGroupBox.Location = new Point(6, 127);
        outputFileGroupBox.Name = ResourceStrings.GetString(305671098);
        outputFileGroupBox.Size = new Size(240, 110);
        outputFileGroupBox.TabIndex = 40;
        outputFileGroupBox.TabStop = false;
        outputFileGroupBox.Text = ResourceStrings.GetString(305671082);
        // 
        // thirdFileTypeRadioButton
        // 
        thirdFileTypeRadioButton.AutoSize = true;
        thirdFileTypeRadioButton.Location = new Point(156, 80);
        thirdFileTypeRadioButton.Name = ResourceStrings.GetString(305671114);
        thirdFileTypeRadioButton.Size = new Size(47, 17);
        thirdFileTypeRadioButton.TabIndex = 36;
        thirdFileTypeRadioButton.TabStop = true;
        thirdFileTypeRadioButton.Text = ResourceStrings.GetString(305671161);
        thirdFileTypeRadioButton.UseVisualStyleBackColor = true;
        thirdFileTypeRadioButton.CheckedChanged += new EventHandler(ThirdFileTypeRadioButton_CheckedChanged);
        // 
        // secondFileTypeRadioButton
        // 
        secondFileTypeRadioButton.AutoSize = true;
        secondFileTypeRadioButton.Location = new Point(94, 80);
        secondFileTypeRadioButton.Name = ResourceStrings.GetString(305671159);
        secondFileTypeRadioButton.Size = new Size(48, 17);
        secondFileTypeRadioButton.TabIndex = 35;
        secondFileTypeRadioButton.TabStop = true;
        secondFileTypeRadioButton.Text = ResourceStrings.GetString(305670938);
        secondFileTypeRadioButton.UseVisualStyleBackColor = true;
        secondFileTypeRadioButton.CheckedChanged += new EventHandler(SecondFileTypeRadioButton_CheckedChanged);
        // 
        // firstFileTypeRadioButton
        // 
        firstFileTypeRadioButton.AutoSize = true;
        firstFileTypeRadioButton.Location = new Point(38, 80);
        firstFileTypeRadioButton.Name = ResourceStrings.GetString(305670928);
        firstFileTypeRadioButton.Size = new Size(44, 17);
        firstFileTypeRadioButton.TabIndex = 34;
        firstFileTypeRadioButton.TabStop = true;
        firstFileTypeRadioButton.Text = ResourceStrings.GetString(305670919);
        firstFileTypeRadioButton.UseVisualStyleBackColor = true;
        firstFileTypeRadioButton.CheckedChanged += new EventHandler(FirstFileTypeRadioButton_CheckedChanged);
        // 
        // fileTypeLabel
        // 
        fileTypeLabel.AutoSize = true;
        fileTypeLabel.Location = new Point(6, 65);
        fileTypeLabel.Name = ResourceStrings.GetString(305670973);
        fileTypeLabel.Size = new Size(61, 13);
        fileTypeLabel.TabIndex = 33;
        fileTypeLabel.Text = ResourceStrings.GetString(305670946);
        // 
        // savePathLabel
        // 
        savePathLabel.AutoSize = true;
        savePathLabel.Location = new Point(6, 20);
        savePathLabel.Name = ResourceStrings.GetString(305670993);
        savePathLabel.Size = new Size(91, 13);
        savePathLabel.TabIndex = 31;
        savePathLabel.Text = ResourceStrings.GetString(305670982);
        // 
        // savePathTextBox
        // 
        savePathTextBox.Location = new Point(9, 36);
        savePathTextBox.Name = ResourceStrings.GetString(305671022);
        savePathTextBox.ReadOnly = true;
        savePathTextBox.Size = new Size(161, 20);
        savePathTextBox.TabIndex = 30;
        savePathTextBox.TextChanged += new EventHandler(SavePathTextBox_TextChanged);
        // 
        // browseSavePathButton
        // 
        browseSavePathButton.FlatStyle = FlatStyle.System;
        browseSavePathButton.Location = new Point(176, 34);
        browseSavePathButton.Name = ResourceStrings.GetString(305670808);
        browseSavePathButton.Size = new Size(57, 23);
        browseSavePathButton.TabIndex = 32;
        browseSavePathButton.Text = ResourceStrings.GetString(305670363);
        browseSavePathButton.UseVisualStyleBackColor = true;
        browseSavePathButton.Click += new EventHandler(BrowseSavePathButton_Click);
        // 
        // optionsGroupBox
        // 
        optionsGroupBox.Controls.Add(optionCheckBox);
        optionsGroupBox.Controls.Add(aeroCheckBox);
        optionsGroupBox.Controls.Add(previewCheckBox);
        optionsGroupBox.Controls.Add(showLogCheckBox);
        optionsGroupBox.Location = new Point(6, 6);
        optionsGroupBox.Name = ResourceStrings.GetString(305670793);
        optionsGroupBox.Size = new Size(240, 115);
        optionsGroupBox.TabIndex = 39;
        optionsGroupBox.TabStop = false;
        optionsGroupBox.Text = ResourceStrings.GetString(305670841);
        // 
        // optionCheckBox
        // 
        optionCheckBox.AutoSize = true;
        optionCheckBox.Location = new Point(9, 88);
        optionCheckBox.Name = ResourceStrings.GetString(305670819);
        optionCheckBox.Size = new Size(108, 17);
        optionCheckBox.TabIndex = 3;
        optionCheckBox.Text = ResourceStrings.GetString(305670858);
        optionCheckBox.UseVisualStyleBackColor = true;
        optionCheckBox.CheckedChanged += new EventHandler(OptionCheckBox_CheckedChanged);
        // 
        // aeroCheckBox
        // 
        aeroCheckBox.AutoSize = true;
        aeroCheckBox.Location = new Point(9, 19);
        aeroCheckBox.Name = ResourceStrings.GetString(305670909);
        aeroCheckBox.Size = new Size(84, 17);
        aeroCheckBox.TabIndex = 0;
        aeroCheckBox.Text = ResourceStrings.GetString(305670882);
        aeroCheckBox.UseVisualStyleBackColor = true;
        aeroCheckBox.CheckedChanged += new EventHandler(AeroCheckBox_CheckedChanged);
        // 
        // previewCheckBox
        // 
        previewCheckBox.AutoSize = true;
        previewCheckBox.Location = new Point(9, 42);
        previewCheckBox.Name = ResourceStrings.GetString(305670672);
        previewCheckBox.Size = new Size(100, 17);
        previewCheckBox.TabIndex = 1;
        previewCheckBox.Text = ResourceStrings.GetString(305670660);
        previewCheckBox.UseVisualStyleBackColor = true;
        previewCheckBox.CheckedChanged += new EventHandler(PreviewCheckBox_CheckedChanged);
        // 
        // showLogCheckBox
        // 
        showLogCheckBox.AutoSize = true;
        showLogCheckBox.Location = new Point(9, 65);
        showLogCheckBox.Name = ResourceStrings.GetString(305670697);
        showLogCheckBox.Size = new Size(135, 17);
        showLogCheckBox.TabIndex = 2;
        showLogCheckBox.Text = ResourceStrings.GetString(305670751);
        showLogCheckBox.UseVisualStyleBackColor = true;
        showLogCheckBox.CheckedChanged += new EventHandler(ShowLogCheckBox_CheckedChanged);
        // 
        // viewerCountWorker
        // 
        viewerCountWorker.DoWork += new DoWorkEventHandler(ViewerCountWorker_DoWork);
        // 
        // updateWorker
        // 
        updateWorker.DoWork += new DoWorkEventHandler(UpdateWorker_DoWork);
        // 
        // MainForm
        // 
        AutoScaleMode = AutoScaleMode.None;
        ClientSize = new Size(282, 572);
        Controls.Add(micMutePictureBox);
        Controls.Add(volumeMutePictureBox);
        Controls.Add(micValueLabel);
        Controls.Add(volumeValueLabel);
        Controls.Add(micTrackBar);
        Controls.Add(volumeTrackBar);
        Controls.Add(statusStrip);
        Controls.Add(videoPlayer);
        Controls.Add(tabControl);
        Controls.Add(stopButton);
        Controls.Add(startButton);
        Controls.Add(menuStrip);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MainMenuStrip = menuStrip;
        MaximizeBox = false;
        Name = ResourceStrings.GetString(305670778);
        Text = ResourceStrings.GetString(305670778);
        Deactivate += new EventHandler(MainForm_Deactivate);
        FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
        FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
        Load += new EventHandler(MainForm_Load);
        menuStrip.ResumeLayout(false);
        menuStrip.PerformLayout();
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        ((ISupportInitialize)linkPictureBox).EndInit();
        ((ISupportInitialize)volumeTrackBar).EndInit();
        ((ISupportInitialize)micTrackBar).EndInit();
        ((ISupportInitialize)volumeMutePictureBox).EndInit();
        ((ISupportInitialize)micMutePictureBox).EndInit();
        settingsTabPage.ResumeLayout(false);
        settingsTabPage.PerformLayout();
        tabControl.ResumeLayout(false);
        statusTabPage.ResumeLayout(false);
        statisticsGroupBox.ResumeLayout(false);
        statisticsGroupBox.PerformLayout();
        totalsGroupBox.ResumeLayout(false);
        totalsGroupBox.PerformLayout();
        statusGroupBox.ResumeLayout(false);
        statusGroupBox.PerformLayout();
        optionsTabPage.ResumeLayout(false);
        advancedGroupBox.ResumeLayout(false);
        advancedGroupBox.PerformLayout();
        alternateModeGroupBox.ResumeLayout(false);
        alternateModeGroupBox.PerformLayout();
        outputFileGroupBox.ResumeLayout(false);
        outputFileGroupBox.PerformLayout();
        optionsGroupBox.ResumeLayout(false);
        optionsGroupBox.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Writes a line to logBuilder and to the log window. Lines that contain the stream URL are
    /// masked and go in without the timestamp prefix; all other lines get the prefix.
    /// </summary>
    private void Log(string message)
    {
        // Applies only once a URL is loaded, because IndexOf of an empty string always returns 0.
        if (streamUrl != string.Empty && message.IndexOf(streamUrl) != -1)
        {
            // Keeps the URL up to and including the last separator and appends a fixed
            // replacement, so the trailing segment never reaches the log or its window.
            message = message.Replace(streamUrl, streamUrl.Substring(0, streamUrl.LastIndexOf(ResourceStrings.GetString(305676076)) + 1) + ResourceStrings.GetString(305670772));
            lock (logBuilder) logBuilder.AppendLine(message);
            logForm.AppendLog(message, showLogCheckBox.Checked);
            return;
        }
        // Timestamped form: prefix, current time in the resource format, separator, then the
        // message; the same text goes to the buffer and the window.
        lock (logBuilder) logBuilder.AppendLine(ResourceStrings.GetString(305670753) + DateTime.Now.ToString(ResourceStrings.GetString(305665433)) + ResourceStrings.GetString(305665416) + message);
        logForm.AppendLog(ResourceStrings.GetString(305670753) + DateTime.Now.ToString(ResourceStrings.GetString(305665433)) + ResourceStrings.GetString(305665416) + message, showLogCheckBox.Checked);
    }

    /// <summary>
    /// Viewer-count loop for streaming runs. It sets the state label first, then stops early when
    /// recording, when no channel is set, or when the service index is 0. Otherwise it polls the
    /// chosen service until cancelled.
    /// </summary>
    private void ViewerCountWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        if (streamCheckBox.Checked)
        {
            Invoke(new MethodInvoker(ShowStreamingState));
            // Each streaming run restarts the peak count that UpdateStatistics later shows.
            Settings.Default.MaxViewer = 0;
        }
        else
        {
            Invoke(new MethodInvoker(ShowRecordingState));
            return;
        }
        // Streaming without a channel name leaves the label on the streaming state and skips
        // polling.
        if (streamCheckBox.Checked && streamServiceForm.GetChannel() == string.Empty)
        {
            return;
        }
        // Service index 0 means no poll; only 1 and any other nonzero value have a branch below.
        if (streamServiceForm.GetService() == 0)
        {
            return;
        }
        // Each pass creates a fresh state object, so the count marshalled to the UI belongs to
        // that pass only.
        while (!viewerCountWorker.CancellationPending)
        {
            ViewerCountState state = new ViewerCountState();
            state.Form = this;
            state.Count = 0;
            // Stays true when the request fails, though the catch skips straight to the next wait
            // anyway.
            bool live = true;
            try
            {
                if (streamServiceForm.GetService() == 1)
                {
                    // Waits 60 seconds in one-second steps so cancellation is seen within about a
                    // second instead of after a whole minute.
                    for (int second = 0; second < 60; second++)
                    {
                        if (viewerCountWorker.CancellationPending)
                        {
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                    WebApiReader reader = new WebApiReader();
                    string apiUrl = ResourceStrings.GetString(305665415);
                    // The live flag comes back as a number; any value above 0 counts as live.
                    byte liveFlag = byte.Parse(reader.ReadValue(apiUrl + streamServiceForm.GetChannel(), ResourceStrings.GetString(305665474)));
                    live = liveFlag > 0;
                    state.Count = int.Parse(reader.ReadValue(apiUrl + streamServiceForm.GetChannel(), ResourceStrings.GetString(305665526)));
                }
                else
                {
                    // The other service waits 180 seconds between polls, with the same one-second
                    // cancellation checks.
                    for (int second = 0; second < 180; second++)
                    {
                        if (viewerCountWorker.CancellationPending)
                        {
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                    WebApiReader reader = new WebApiReader();
                    string apiUrl = ResourceStrings.GetString(305665306);
                    string streamKey = streamServiceForm.GetStreamKey();
                    // The channel id is the text between the first and last underscore of the
                    // stream key. For example "a_12345_b" has IndexOf 1 and LastIndexOf 7, giving
                    // Substring(2, 5) = "12345".
                    string channelId = streamKey.Substring(streamKey.IndexOf('_') + 1, streamKey.LastIndexOf('_') - streamKey.IndexOf('_') - 1);
                    live = bool.Parse(reader.ReadValue(apiUrl + channelId, ResourceStrings.GetString(305665323)));
                    state.Count = int.Parse(reader.ReadValue(apiUrl + channelId, ResourceStrings.GetString(305665316)));
                }
            }
            catch
            {
                // Any fetch or parse error skips the label update and starts the next wait.
                continue;
            }
            if (live)
            {
                // Invoke blocks until the UI thread has written the count into the state label.
                Invoke(new MethodInvoker(state.ShowViewerCount));
            }
            else
            {
                Invoke(new MethodInvoker(ShowOfflineState));
            }
            // Peak is kept in Settings, so it survives restarts once Settings is saved on close.
            if (state.Count > Settings.Default.MaxViewer)
            {
                Settings.Default.MaxViewer = state.Count;
            }
            // Forces a full garbage collection after every poll.
            GC.Collect();
        }
    }

    /// <summary>
    /// Local relay. It splits the stream URL into host, port and path, listens on relayPort for one
    /// connection, connects to the remote host, and copies bytes both ways until ffmpeg ends or the
    /// worker is cancelled.
    /// </summary>
    private void RelayWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        string host = string.Empty;
        // Default port, used when the address has no port separator.
        string port = ResourceStrings.GetString(305665354);
        // Drops the first seven characters of the URL; the rest is host, optional port and path.
        string address = streamUrl.Substring(7, streamUrl.Length - 7);
        if (address.IndexOf(ResourceStrings.GetString(305665345)) == -1)
        {
            // No port separator: the host is everything before the first path separator.
            host = address.Substring(0, address.IndexOf(ResourceStrings.GetString(305676076)));
        }
        else
        {
            // With a port separator: the host is the text before it, and the port is the text
            // between it and the first path separator.
            host = address.Substring(0, address.IndexOf(ResourceStrings.GetString(305665345)));
            port = address.Substring(address.IndexOf(ResourceStrings.GetString(305665345)) + 1, address.IndexOf(ResourceStrings.GetString(305676076)) - address.IndexOf(ResourceStrings.GetString(305665345)) - 1);
        }
        // Path runs from the first path separator to the end and is reused unchanged in the local
        // address.
        string path = address.Substring(address.IndexOf(ResourceStrings.GetString(305676076)), address.Length - address.IndexOf(ResourceStrings.GetString(305676076)));
        // StartButton_Click sleeps one second between starting this worker and starting ffmpeg,
        // which reads this field when it builds its output target.
        relayUrl = string.Concat(ResourceStrings.GetString(305665401), relayPort, path);

        // Listens on every interface at the chosen port; the port search in StartButton_Click
        // avoided ports already in use.
        TcpListener listener = new TcpListener(IPAddress.Any, relayPort);
        listener.Start();
        // Polls Pending every millisecond instead of blocking in AcceptTcpClient, so a
        // cancellation can stop the wait and close the listener.
        while (!listener.Pending())
        {
            if (relayWorker.CancellationPending)
            {
                listener.Stop();
                return;
            }
            Thread.Sleep(1);
        }
        // Accepts exactly one client (the ffmpeg connection); later connections are never
        // accepted.
        TcpClient localClient = listener.AcceptTcpClient();
        NetworkStream localStream = localClient.GetStream();
        // 64 KiB socket buffers on both sides of the relay.
        localClient.ReceiveBufferSize = 65536;
        localClient.SendBufferSize = 65536;

        TcpClient remoteClient = new TcpClient();
        // Asynchronous connect so the wait can be capped at one second below.
        IAsyncResult connectResult = remoteClient.BeginConnect(host, Convert.ToInt32(port), null, null);
        WaitHandle waitHandle = connectResult.AsyncWaitHandle;
        try
        {
            try
            {
                // On timeout the socket is closed and TimeoutException is thrown so the same catch
                // handles timeouts and connect errors alike.
                if (!connectResult.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1d), false))
                {
                    remoteClient.Close();
                    throw new TimeoutException();
                }
                remoteClient.EndConnect(connectResult);
            }
            catch
            {
                // Connect failure logs the host, closes all three sockets, beeps, and posts a Stop
                // click to the UI thread; ffmpeg then gets its quit key.
                Log(ResourceStrings.GetString(305665377) + host + ResourceStrings.GetString(305665162));
                listener.Stop();
                localClient.Close();
                remoteClient.Close();
                SystemSounds.Asterisk.Play();
                BeginInvoke(new MethodInvoker(PressStopAfterRelayFailure));
                return;
            }
        }
        finally
        {
            // The wait handle is closed whether the connect succeeded or not.
            waitHandle.Close();
        }

        NetworkStream remoteStream = remoteClient.GetStream();
        remoteClient.ReceiveBufferSize = 65536;
        remoteClient.SendBufferSize = 65536;
        Log(ResourceStrings.GetString(305665377) + host + ResourceStrings.GetString(305665241));

        // Downstream copies remote to local and upstream copies local to remote; each gets the
        // client of its output side.
        TcpRelay downstream = new TcpRelay(ResourceStrings.GetString(305665228));
        downstream.InputStream = remoteStream;
        downstream.OutputStream = localStream;
        downstream.Client = localClient;

        TcpRelay upstream = new TcpRelay(ResourceStrings.GetString(305665266));
        upstream.InputStream = localStream;
        upstream.OutputStream = remoteStream;
        upstream.Client = remoteClient;

        upstream.Start();
        downstream.Start();
        // Keeps the relay running while the ffmpeg worker is busy; FfmpegWorker_RunWorkerCompleted
        // also posts CancelRelay, which breaks this wait.
        while (ffmpegWorker.IsBusy)
        {
            if (relayWorker.CancellationPending)
            {
                break;
            }
            Thread.Sleep(1);
        }
        // Teardown order: stop both copy loops, then the listener, then both sockets, then log the
        // disconnect.
        upstream.Stop();
        downstream.Stop();
        listener.Stop();
        localClient.Close();
        remoteClient.Close();
        Log(ResourceStrings.GetString(305665377) + host + ResourceStrings.GetString(305665250));
    }

    /// <summary>
    /// Builds the ffmpeg command line from the config fields, starts the process with redirected
    /// stdin and stderr, and waits. On cancellation it writes the quit key, and if the process is
    /// still running a second later it kills it.
    /// </summary>
    private void FfmpegWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        if (ffmpegOptionsTextBox.Text != string.Empty)
        {
            Log(ResourceStrings.GetString(305665052) + ffmpegOptionsTextBox.Text);
        }
        if (!streamCheckBox.Checked)
        {
            Log(ResourceStrings.GetString(305665082));
        }
        else
        {
            Log(ResourceStrings.GetString(305665065));
        }
        ffmpegArguments = ResourceStrings.GetString(305665116);
        // Video input: the selected device name goes between the fixed prefix and the delimiter.
        ffmpegArguments = ffmpegArguments + ResourceStrings.GetString(305665139) + videoDevice + ResourceStrings.GetString(305665950);
        // Four audio input variants: the conditional entry added by ListAudioDevices or a named
        // device, each with or without the output device (the first output item means none).
        // Bitrate and channel count go in every variant.
        if (audioDevice == ResourceStrings.GetString(305665942))
        {
            if (audioOutput == ResourceStrings.GetString(305665960))
            {
                ffmpegArguments = string.Concat(ffmpegArguments, ResourceStrings.GetString(305665959), audioBitrate, ResourceStrings.GetString(305665795), audioChannels, ResourceStrings.GetString(305665852));
            }
            else
            {
                ffmpegArguments = string.Concat(ffmpegArguments, ResourceStrings.GetString(305665837), audioBitrate, ResourceStrings.GetString(305665795), audioChannels, ResourceStrings.GetString(305665852));
            }
        }
        else if (audioOutput == ResourceStrings.GetString(305665960))
        {
            ffmpegArguments = string.Concat(new string[] { ffmpegArguments, ResourceStrings.GetString(305665595), audioDevice, ResourceStrings.GetString(305665574), audioBitrate, ResourceStrings.GetString(305665795), audioChannels, ResourceStrings.GetString(305665852) });
        }
        else
        {
            ffmpegArguments = string.Concat(new string[] { ffmpegArguments, ResourceStrings.GetString(305665595), audioDevice, ResourceStrings.GetString(305665648), audioBitrate, ResourceStrings.GetString(305665795), audioChannels, ResourceStrings.GetString(305665852) });
        }
        // Output size is width, the size separator, then height, all taken from the text boxes'
        // saved values.
        ffmpegArguments = string.Concat(ffmpegArguments, ResourceStrings.GetString(305664316), videoWidth, ResourceStrings.GetString(305668643), videoHeight);
        ffmpegArguments += ResourceStrings.GetString(305664299);
        // The first preset item adds a fixed option string; any other preset is appended by name.
        if (preset != ResourceStrings.GetString(305671640))
        {
            ffmpegArguments = ffmpegArguments + ResourceStrings.GetString(305664323) + preset;
        }
        else
        {
            ffmpegArguments += ResourceStrings.GetString(305664371);
        }
        // Inserts the sum of video and audio bitrates, then the video bitrate twice. For example,
        // 2500 and 128 insert 2628, 2500, 2500. Both values must parse as integers, or Convert
        // throws and the worker ends with an error.
        ffmpegArguments = string.Concat(new object[] {
            ffmpegArguments,
            ResourceStrings.GetString(305664155),
            Convert.ToInt32(videoBitrate) + Convert.ToInt32(audioBitrate),
            ResourceStrings.GetString(305664136),
            Convert.ToInt32(videoBitrate),
            ResourceStrings.GetString(305664133),
            Convert.ToInt32(videoBitrate),
            ResourceStrings.GetString(305664171) });
        // User options from the advanced box are placed between the fixed separators with no
        // checks.
        ffmpegArguments = ffmpegArguments + ResourceStrings.GetString(305676068) + ffmpegOptionsTextBox.Text + ResourceStrings.GetString(305664163);
        if (saveCheckBox.Checked)
        {
            ffmpegArguments += ResourceStrings.GetString(305664205);
            // The file target is savePath + outputFileName + separator + FileType. The type chosen
            // by the second radio button uses a shorter form; every other type also names the type
            // as an option.
            if (Settings.Default.FileType == ResourceStrings.GetString(305664226))
            {
                ffmpegArguments = string.Concat(new string[] { ffmpegArguments, ResourceStrings.GetString(305664024), savePath, outputFileName, ResourceStrings.GetString(305664013), Settings.Default.FileType, ResourceStrings.GetString(305665950) });
            }
            else
            {
                ffmpegArguments = string.Concat(new string[] { ffmpegArguments, ResourceStrings.GetString(305664005), Settings.Default.FileType, ResourceStrings.GetString(305664048), savePath, outputFileName, ResourceStrings.GetString(305664013), Settings.Default.FileType, ResourceStrings.GetString(305665950) });
            }
        }
        // The stream target is the local relay address, so ffmpeg never connects straight to the
        // remote host.
        if (streamCheckBox.Checked)
        {
            ffmpegArguments += ResourceStrings.GetString(305664205);
            ffmpegArguments = ffmpegArguments + ResourceStrings.GetString(305664041) + relayUrl + ResourceStrings.GetString(305665950);
        }

        Process process = new Process();
        process.StartInfo.FileName = ResourceStrings.GetString(305664089);
        process.StartInfo.Arguments = ffmpegArguments;
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.UseShellExecute = false;
        // Stdin is redirected so the quit key can be written; stderr is read line by line by
        // Ffmpeg_ErrorDataReceived on pool threads.
        process.StartInfo.RedirectStandardInput = true;
        process.StartInfo.RedirectStandardError = true;
        process.ErrorDataReceived += new DataReceivedEventHandler(Ffmpeg_ErrorDataReceived);
        process.StartInfo.Verb = ResourceStrings.GetString(305675119);
        process.Start();
        // Asynchronous stderr reading must start after Start, or no lines are delivered.
        process.BeginErrorReadLine();

        // Loop trace: without cancellation it sleeps one second per pass. The pass that sees
        // cancellation writes the quit key, and the next pass waits one second and kills the
        // process if it has not exited.
        bool quitSent = false;
        while (!process.HasExited)
        {
            if (quitSent)
            {
                Thread.Sleep(1000);
                process.Kill();
            }
            if (ffmpegWorker.CancellationPending)
            {
                process.StandardInput.Write('q');
                quitSent = true;
            }
            else
            {
                Thread.Sleep(1000);
            }
        }
    }

    /// <summary>
    /// Runs on the UI thread after the ffmpeg worker finishes, however it finished. It logs
    /// registry values and the final dropped count, releases the relay, removes leftover processes
    /// and temp files, re-enables the controls, and records this run's statistics.
    /// </summary>
    private void FfmpegWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        try
        {
            // Registry reads are logged only for the conditional audio entry and for a non-default
            // output; read errors are ignored.
            if (audioDevice == ResourceStrings.GetString(305665942))
            {
                Log(string.Concat(Registry.GetValue(ResourceStrings.GetString(305664075), ResourceStrings.GetString(305664912), string.Empty)));
            }
            if (audioOutput != ResourceStrings.GetString(305665960))
            {
                Log(string.Concat(Registry.GetValue(ResourceStrings.GetString(305664902), ResourceStrings.GetString(305664912), string.Empty)));
            }
        }
        catch
        {
        }
        Log(droppedFramesLabel.Text);
        if (streamCheckBox.Checked)
        {
            Log(ResourceStrings.GetString(305664971) + Environment.NewLine);
            // Posted rather than called directly, so CancelRelay runs after this handler returns.
            BeginInvoke(new MethodInvoker(CancelRelay));
        }
        if (saveCheckBox.Checked)
        {
            Log(ResourceStrings.GetString(305665011) + Environment.NewLine);
        }
        // Removes any ffmpeg process still alive by name, including ones this run did not start.
        KillFfmpeg();
        // Two fixed files under tempPath are deleted if present, the same pair deleted in
        // MainForm_FormClosed.
        if (File.Exists(tempPath + ResourceStrings.GetString(305664992)))
        {
            File.Delete(tempPath + ResourceStrings.GetString(305664992));
        }
        if (File.Exists(tempPath + ResourceStrings.GetString(305664778)))
        {
            File.Delete(tempPath + ResourceStrings.GetString(305664778));
        }
        EnableControls();
        startButton.Enabled = true;
        stopButton.Enabled = false;
        // true records the finished run; it only updates anything if the last stderr line was a
        // status line.
        UpdateStatistics(true);
    }

    /// <summary>
    /// Returns the text between the first start marker and the first end marker. For "a=5 b" with
    /// start "a=" and end " b": start index 0, end index 3, Substring(2, 1) = "5". The end marker
    /// must come after the start marker, or the length is negative and Substring throws.
    /// </summary>
    private static string ExtractBetween(string text, string start, string end)
    {
        return text.Substring(text.IndexOf(start) + start.Length, text.IndexOf(end) - start.Length - text.IndexOf(start));
    }

    /// <summary>
    /// Runs once per stderr line on a thread-pool thread. It filters and logs the line, and for
    /// status lines computes stats against the older line, then marshals label updates with Invoke.
    /// </summary>
    private void Ffmpeg_ErrorDataReceived(object sender, DataReceivedEventArgs e)
    {
        statsAvailable = false;
        if (e.Data != null && e.Data != string.Empty)
        {
            // A line containing this marker beeps and posts a Stop click, but the line still goes
            // on to be logged below.
            if (e.Data.IndexOf(ResourceStrings.GetString(305664828)) != -1)
            {
                SystemSounds.Asterisk.Play();
                BeginInvoke(new MethodInvoker(PressStopAfterError));
            }
            // Lines with either marker pair, or with the marker below, are dropped without
            // logging.
            if (e.Data.IndexOf(ResourceStrings.GetString(305664806)) != -1 && e.Data.IndexOf(ResourceStrings.GetString(305664851)) != -1 || e.Data.IndexOf(ResourceStrings.GetString(305664837)) != -1 && e.Data.IndexOf(ResourceStrings.GetString(305664881)) != -1)
            {
                return;
            }
            if (e.Data.IndexOf(ResourceStrings.GetString(305664877)) != -1)
            {
                return;
            }
            if (streamCheckBox.Checked)
            {
                // Host is the text before the first path separator of the address (port included
                // when present); it replaces the local relay address in logged lines.
                string address = streamUrl.Substring(7, streamUrl.Length - 7);
                string host = address.Substring(0, address.IndexOf(ResourceStrings.GetString(305676076)));
                if (e.Data.IndexOf(relayUrl) != -1)
                {
                    Log(e.Data.Replace(relayUrl, host));
                }
                else
                {
                    Log(e.Data);
                }
            }
            else
            {
                Log(e.Data);
            }
            // A status line must contain all three markers; all three parsed values are reset
            // before parsing.
            if (e.Data.IndexOf(ResourceStrings.GetString(305664640)) != -1 && e.Data.IndexOf(ResourceStrings.GetString(305664701)) != -1 && e.Data.IndexOf(ResourceStrings.GetString(305664686)) != -1)
            {
                avgBitrate = string.Empty;
                avgFps = string.Empty;
                bandwidth = string.Empty;
                statsAvailable = true;
                // Nothing is computed until two earlier status lines exist, because
                // previousStatusLine lags two lines behind.
                if (previousStatusLine != null)
                {
                    string frameKey = ResourceStrings.GetString(305664640);
                    StreamStatsState stats = new StreamStatsState();
                    stats.Form = this;
                    // The frame count runs from after the key to the next marker; the length
                    // formula assumes the key starts the line. The older line uses LastIndexOf for
                    // the key.
                    stats.CurrentFrame = e.Data.Substring(e.Data.IndexOf(frameKey) + frameKey.Length, e.Data.IndexOf(ResourceStrings.GetString(305664728)) - frameKey.Length);
                    stats.PreviousFrame = previousStatusLine.Substring(previousStatusLine.LastIndexOf(frameKey) + frameKey.Length, previousStatusLine.IndexOf(ResourceStrings.GetString(305664728)) - frameKey.Length);
                    string currentTime = ExtractBetween(e.Data, ResourceStrings.GetString(305664727), ResourceStrings.GetString(305664707));
                    string previousTime = ExtractBetween(previousStatusLine, ResourceStrings.GetString(305664727), ResourceStrings.GetString(305664707));
                    stats.PreviousBandwidth = ExtractBetween(previousStatusLine, ResourceStrings.GetString(305664754), ResourceStrings.GetString(305664750));
                    // With this marker present, bandwidth, average fps and average bitrate are all
                    // read; without it only bandwidth is read, so the two averages stay empty.
                    if (e.Data.IndexOf(ResourceStrings.GetString(305664537)) != -1)
                    {
                        bandwidth = ExtractBetween(e.Data, ResourceStrings.GetString(305664537), ResourceStrings.GetString(305664750));
                        avgFps = ExtractBetween(e.Data, ResourceStrings.GetString(305664728), ResourceStrings.GetString(305664522));
                        avgBitrate = ExtractBetween(e.Data, ResourceStrings.GetString(305664707), ResourceStrings.GetString(305664686));
                    }
                    else
                    {
                        bandwidth = ExtractBetween(e.Data, ResourceStrings.GetString(305664754), ResourceStrings.GetString(305664750));
                    }
                    // These results are discarded; the calls only matter if the time text fails to
                    // parse and they throw.
                    Convert.ToDateTime(currentTime);
                    Convert.ToDateTime(previousTime);
                    // The interval between the compared lines comes from their time fields;
                    // streamDuration takes the newer time.
                    TimeSpan interval = TimeSpan.Parse(currentTime) - TimeSpan.Parse(previousTime);
                    streamDuration = TimeSpan.Parse(currentTime);
                    stats.ElapsedMilliseconds = (int)interval.TotalMilliseconds;
                    // A zero interval returns before any division, leaving the status-line shift
                    // below undone for this line.
                    if (stats.ElapsedMilliseconds == 0)
                    {
                        return;
                    }
                    // Expected minus observed frames per second. With frame rate 30 and frames
                    // 100→140 over 2000 ms: (100−140)*1000/2000 = −20, so 30−20 = 10 lost frames
                    // are added. With 100→158 the result is 1, which is not above 1 and adds
                    // nothing.
                    int lostFrames = Convert.ToInt32(frameRate) + (Convert.ToInt32(stats.PreviousFrame) - Convert.ToInt32(stats.CurrentFrame)) * 1000 / stats.ElapsedMilliseconds;
                    if (lostFrames > 1)
                    {
                        droppedFrames += lostFrames;
                    }
                    // Keeps the total from going negative.
                    if (droppedFrames < 0)
                    {
                        droppedFrames = 0;
                    }
                    // Invoke blocks this stderr thread until each label is written on the UI
                    // thread; the stats object carries this line's values.
                    Invoke(new MethodInvoker(ShowStreamTime));
                    Invoke(new MethodInvoker(ShowDroppedFrames));
                    Invoke(new MethodInvoker(stats.ShowFrameRate));
                    Invoke(new MethodInvoker(stats.ShowBitrate));
                    // The bandwidth label prefix differs between streaming and recording-only
                    // runs.
                    if (streamCheckBox.Checked)
                    {
                        Invoke(new MethodInvoker(ShowStreamBandwidth));
                    }
                    else
                    {
                        Invoke(new MethodInvoker(ShowRecordBandwidth));
                    }
                }
                // Shift: previous takes the old last line, then last takes this one.
                previousStatusLine = lastStatusLine;
                lastStatusLine = e.Data;
            }
        }
        // Forces a full garbage collection after every stderr line, status or not.
        GC.Collect();
    }

    /// <summary>
    /// With streamEnded true it writes the finished run's figures into Settings and the labels.
    /// With false it only shows the persisted figures, as at load and after a reset.
    /// </summary>
    private void UpdateStatistics(bool streamEnded)
    {
        if (streamEnded)
        {
            stateLabel.Text = ResourceStrings.GetString(305664515);
            // Only a run whose last stderr line was a status line records anything.
            if (statsAvailable)
            {
                maxViewerLabel.Text = string.Concat(ResourceStrings.GetString(305664565), Settings.Default.MaxViewer);
                if (streamCheckBox.Checked)
                {
                    lastBandwidthLabel.Text = ResourceStrings.GetString(305664549) + FormatBytes(bandwidth);
                }
                else
                {
                    lastBandwidthLabel.Text = ResourceStrings.GetString(305664588) + FormatBytes(bandwidth);
                }
                Settings.Default.LastBandwidth = bandwidth;
                avgBitrateLabel.Text = ResourceStrings.GetString(305664626) + avgBitrate + ResourceStrings.GetString(305670125);
                Settings.Default.AvgBitrate = avgBitrate;
                avgFpsLabel.Text = ResourceStrings.GetString(305667487) + avgFps + ResourceStrings.GetString(305667514);
                Settings.Default.AvgFPS = avgFps;
                // Session totals change only for streaming runs; recording-only runs update just
                // the last-run figures above.
                if (streamCheckBox.Checked)
                {
                    Settings.Default.TotalSession += streamDuration;
                    if (streamDuration > Settings.Default.LongSession)
                    {
                        Settings.Default.LongSession = streamDuration;
                    }
                    // bandwidth must be an integer string here, or Convert throws.
                    Settings.Default.TotalBandwidth += Convert.ToInt32(bandwidth);
                    totalSessionLabel.Text = ResourceStrings.GetString(305667504) + FormatDuration(Settings.Default.TotalSession);
                    // The average is computed before SessionCount is incremented. After a reset
                    // (count 1), the first 10-minute stream averages 600/1 seconds, then the count
                    // becomes 2.
                    avgSessionLabel.Text = ResourceStrings.GetString(305667550) + FormatAverageDuration(Settings.Default.TotalSession, Settings.Default.SessionCount);
                    longestSessionLabel.Text = ResourceStrings.GetString(305667578) + FormatDuration(Settings.Default.LongSession);
                    totalBandwidthLabel.Text = ResourceStrings.GetString(305667558) + FormatBytes(Settings.Default.TotalBandwidth.ToString());
                    Settings.Default.SessionCount += 1;
                }
            }
        }
        else
        {
            maxViewerLabel.Text = string.Concat(ResourceStrings.GetString(305664565), Settings.Default.MaxViewer);
            if (streamCheckBox.Checked)
            {
                lastBandwidthLabel.Text = ResourceStrings.GetString(305664549) + FormatBytes(Settings.Default.LastBandwidth);
            }
            else
            {
                lastBandwidthLabel.Text = ResourceStrings.GetString(305664588) + FormatBytes(Settings.Default.LastBandwidth);
            }
            avgBitrateLabel.Text = ResourceStrings.GetString(305664626) + Settings.Default.AvgBitrate + ResourceStrings.GetString(305670125);
            avgFpsLabel.Text = ResourceStrings.GetString(305667487) + Settings.Default.AvgFPS + ResourceStrings.GetString(305670089);
            totalSessionLabel.Text = ResourceStrings.GetString(305667504) + FormatDuration(Settings.Default.TotalSession);
            // SessionCount is one more than the number of recorded sessions, so the load-time
            // average divides by count − 1, kept at least 1. With count 2 after one session it
            // divides by 1.
            avgSessionLabel.Text = ResourceStrings.GetString(305667550) + FormatAverageDuration(Settings.Default.TotalSession, Math.Max(1, Settings.Default.SessionCount - 1));
            longestSessionLabel.Text = ResourceStrings.GetString(305667578) + FormatDuration(Settings.Default.LongSession);
            totalBandwidthLabel.Text = ResourceStrings.GetString(305667558) + FormatBytes(Settings.Default.TotalBandwidth.ToString());
        }
    }

    /// <summary>
    /// Picks the unit by size: under 1024 it shows the raw value; under 1048576 it shows value/1024
    /// (1536 gives 1.5); otherwise value/1048576. The text must parse as Int32, so empty or
    /// non-numeric text throws, and totals above Int32.MaxValue overflow in Convert.ToInt32.
    /// </summary>
    public string FormatBytes(string value)
    {
        if (Convert.ToInt32(value) < 1024)
        {
            return string.Concat(Convert.ToDecimal(value), ResourceStrings.GetString(305667331));
        }
        if (Convert.ToInt32(value) < 1048576)
        {
            decimal kilo = Convert.ToDecimal(value) / 1024m;
            return kilo.ToString(ResourceStrings.GetString(305667385)) + ResourceStrings.GetString(305669252);
        }
        return (Convert.ToDecimal(value) / 1048576m).ToString(ResourceStrings.GetString(305667385)) + ResourceStrings.GetString(305667380);
    }

    /// <summary>
    /// Three formats by size. Under a minute only seconds are shown. Under an hour 90 s gives
    /// minutes 1 and seconds 30. Above that 3725 s gives 1, 2, 5, and the hours come from
    /// TotalHours, so 26 h shows 26 rather than 2.
    /// </summary>
    public string FormatDuration(TimeSpan duration)
    {
        string text;
        if (duration.TotalMinutes < 1d)
        {
            text = string.Format(ResourceStrings.GetString(305667362), duration.Seconds);
        }
        else if (duration.TotalHours < 1d)
        {
            text = string.Format(ResourceStrings.GetString(305667417), duration.Minutes, duration.Seconds);
        }
        else
        {
            text = string.Format(ResourceStrings.GetString(305667404), (int)duration.TotalHours, duration.Minutes, duration.Seconds);
        }
        return text;
    }

    /// <summary>
    /// Divides the total by count and formats like FormatDuration; 3600 s over 4 sessions gives 900
    /// s, shown as 15 minutes 0 seconds. A count of 0 makes the division infinite, and
    /// TimeSpan.FromSeconds then throws, so callers pass at least 1.
    /// </summary>
    public string FormatAverageDuration(TimeSpan total, int count)
    {
        double seconds = total.TotalSeconds / count;
        TimeSpan average = TimeSpan.FromSeconds(seconds);
        string text;
        if (average.TotalMinutes < 1d)
        {
            text = string.Format(ResourceStrings.GetString(305667362), average.Seconds);
        }
        else if (average.TotalHours < 1d)
        {
            text = string.Format(ResourceStrings.GetString(305667417), average.Minutes, average.Seconds);
        }
        else
        {
            text = string.Format(ResourceStrings.GetString(305667404), (int)average.TotalHours, average.Minutes, average.Seconds);
        }
        return text;
    }

    /// <summary>
    /// Empty body: a run finishes at once and only affects IsBusy checks while queued.
    /// </summary>
    private void AlternateCaptureWorker_DoWork(object sender, DoWorkEventArgs e)
    {
    }

    private void PrepareWorker_DoWork(object sender, DoWorkEventArgs e)
    {
    }

    private void AlternateStreamWorker_DoWork(object sender, DoWorkEventArgs e)
    {
    }

    private void AlternateStreamWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
    }

    private void SpareWorker_DoWork(object sender, DoWorkEventArgs e)
    {
    }

    /// <summary>
    /// Start click. It checks the devices, URL and bitrate, then picks two free ports and launches
    /// the workers in order: prepare, relay (when streaming), a one-second pause, then either the
    /// alternate workers or ffmpeg plus viewer count. Every failed check restores the buttons and
    /// controls.
    /// </summary>
    private void StartButton_Click(object sender, EventArgs e)
    {
        loopPlayer.PlayLooping();
        canStart = true;
        // Refuses while an alternate-mode worker is still busy from an earlier run.
        if (alternateCaptureWorker.IsBusy || alternateStreamWorker.IsBusy)
        {
            MessageBox.Show(ResourceStrings.GetString(305667435));
            return;
        }
        startButton.Enabled = false;
        stopButton.Enabled = true;
        DisableControls();
        // The first list entry is not a real device; choosing it for video or audio stops the
        // start.
        if (videoDevice == ResourceStrings.GetString(305665960))
        {
            MessageBox.Show(ResourceStrings.GetString(305667258));
            canStart = false;
            startButton.Enabled = true;
            EnableControls();
            return;
        }
        if (audioDevice == ResourceStrings.GetString(305665960))
        {
            MessageBox.Show(ResourceStrings.GetString(305667289));
            canStart = false;
            startButton.Enabled = true;
            EnableControls();
            return;
        }
        // Streaming with no URL opens the stream service window instead of starting.
        if (streamCheckBox.Checked && streamUrl == string.Empty)
        {
            canStart = false;
            startButton.Enabled = true;
            EnableControls();
            streamServiceForm.Show();
            return;
        }
        if (streamCheckBox.Checked)
        {
            // The URL must contain a required substring, and the loop below requires at least two
            // '/' characters ("x//y" counts 2).
            if (streamUrl.IndexOf(ResourceStrings.GetString(305667325)) == -1)
            {
                MessageBox.Show(ResourceStrings.GetString(305667311));
                canStart = false;
                startButton.Enabled = true;
                EnableControls();
                streamServiceForm.Show();
                return;
            }
            int slashCount = 0;
            for (int index = 0; index < streamUrl.Length; index++)
            {
                if (streamUrl[index] == '/')
                {
                    slashCount++;
                }
            }
            if (slashCount >= 2)
            {
                canStart = true;
            }
            else
            {
                MessageBox.Show(ResourceStrings.GetString(305667311));
                canStart = false;
                startButton.Enabled = true;
                EnableControls();
                streamServiceForm.Show();
                return;
            }
        }
        // Streaming is refused when the video bitrate equals the same string the check-box
        // handlers store for an unchecked flag.
        if (streamCheckBox.Checked && videoBitrate == ResourceStrings.GetString(305667084))
        {
            MessageBox.Show(ResourceStrings.GetString(305667076));
            canStart = false;
            startButton.Enabled = true;
            EnableControls();
            return;
        }
        if (canStart && (streamCheckBox.Checked || saveCheckBox.Checked))
        {
            // Draws random ports until one is not the local port of any active TCP connection. A
            // new Random is made on each pass.
            while (!portFree)
            {
                Random random = new Random();
                spareListenPort = random.Next(4000, 5000);
                TcpConnectionInformation[] connections = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
                portFree = true;
                foreach (TcpConnectionInformation connection in connections)
                {
                    if (connection.LocalEndPoint.Port == spareListenPort)
                    {
                        portFree = false;
                    }
                }
            }
            // Reset so the second search runs; this one also rejects ports with an active
            // listener, since the relay will bind it.
            portFree = false;
            while (!portFree)
            {
                Random random = new Random();
                relayPort = random.Next(5000, 6000);
                TcpConnectionInformation[] connections = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections();
                portFree = true;
                foreach (TcpConnectionInformation connection in connections)
                {
                    if (connection.LocalEndPoint.Port == relayPort)
                    {
                        portFree = false;
                    }
                }
                foreach (IPEndPoint listening in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners())
                {
                    if (listening.Port == relayPort)
                    {
                        portFree = false;
                    }
                }
            }
            // Left false so the next Start searches again.
            portFree = false;
            // Stop stays disabled while the workers are being launched, then is re-enabled at the
            // end of this branch.
            stopButton.Enabled = false;
            prepareWorker.RunWorkerAsync();
            // The file name is a fixed prefix plus the current time in a resource format, so each
            // run writes a new file.
            outputFileName = ResourceStrings.GetString(305667165) + DateTime.Now.ToString(ResourceStrings.GetString(305667148));
            if (streamCheckBox.Checked)
            {
                relayWorker.RunWorkerAsync();
            }
            // Blocks the UI thread for one second so the relay worker can set relayUrl and start
            // listening before ffmpeg is built and launched.
            Thread.Sleep(1000);
            if (alternateModeCheckBox.Checked)
            {
                alternateCaptureWorker.RunWorkerAsync();
                alternateStreamWorker.RunWorkerAsync();
            }
            else
            {
                droppedFrames = 0;
                // Copies the whole config file into the log at the start of each ffmpeg run.
                using (StreamReader reader = File.OpenText(ResourceStrings.GetString(305667182)))
                {
                    Log(string.Concat(Environment.NewLine, ResourceStrings.GetString(305667996), Environment.NewLine, reader.ReadToEnd(), Environment.NewLine));
                }
                if (saveCheckBox.Checked)
                {
                    statusStripLabel.Text = ResourceStrings.GetString(305667972) + DateTime.Now.ToString(ResourceStrings.GetString(305668000) + DateTime.Now.ToString(ResourceStrings.GetString(305668055)));
                }
                // When both outputs are on, the streaming text overwrites the recording text.
                if (streamCheckBox.Checked)
                {
                    statusStripLabel.Text = ResourceStrings.GetString(305668036) + DateTime.Now.ToString(ResourceStrings.GetString(305668000) + DateTime.Now.ToString(ResourceStrings.GetString(305668055)));
                }
                ffmpegWorker.RunWorkerAsync();
                viewerCountWorker.RunWorkerAsync();
            }
            stopButton.Enabled = true;
            return;
        }
        // Reached only when neither streaming nor saving is checked; the controls are restored and
        // nothing runs.
        startButton.Enabled = true;
        stopButton.Enabled = false;
        EnableControls();
    }

    /// <summary>
    /// Stop click: in alternate mode it cancels two workers and returns. Otherwise it cancels
    /// ffmpeg, which sends the quit key, and the viewer poll. Buttons and controls come back in
    /// FfmpegWorker_RunWorkerCompleted, not here.
    /// </summary>
    private void StopButton_Click(object sender, EventArgs e)
    {
        stopButton.Enabled = false;
        loopPlayer.Stop();
        if (alternateModeCheckBox.Checked)
        {
            alternateCaptureWorker.CancelAsync();
            prepareWorker.CancelAsync();
            return;
        }
        ffmpegWorker.CancelAsync();
        if (saveCheckBox.Checked)
        {
            statusStripLabel.Text = ResourceStrings.GetString(305668064) + DateTime.Now.ToString(ResourceStrings.GetString(305668000) + DateTime.Now.ToString(ResourceStrings.GetString(305668055)));
        }
        if (streamCheckBox.Checked)
        {
            statusStripLabel.Text = ResourceStrings.GetString(305667852) + DateTime.Now.ToString(ResourceStrings.GetString(305668000) + DateTime.Now.ToString(ResourceStrings.GetString(305668055)));
        }
        viewerCountWorker.CancelAsync();
    }

    /// <summary>
    /// Returns the text between the first and last delimiter, assuming a one-character delimiter,
    /// so `key "abc"` gives abc. The line needs the delimiter at least twice, and a null line (file
    /// too short) throws.
    /// </summary>
    private static string GetQuotedValue(string line)
    {
        string quote = ResourceStrings.GetString(305665950);
        return line.Substring(line.IndexOf(quote) + 1, line.LastIndexOf(quote) - line.IndexOf(quote) - 1);
    }

    /// <summary>
    /// Fills the audio input list. It runs an external program and reads all of its stderr, adds
    /// the leading non-device entry, adds a second entry when that output names a marker device,
    /// then adds each DirectShow audio input except two excluded names.
    /// </summary>
    private void ListAudioDevices()
    {
        string output = null;
        while (output == null)
        {
            Process process = new Process();
            process.StartInfo.FileName = ResourceStrings.GetString(305674907);
            process.StartInfo.Arguments = ResourceStrings.GetString(305666433);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.Verb = ResourceStrings.GetString(305675119);
            process.Start();
            output = process.StandardError.ReadToEnd();
        }
        using (StringReader reader = new StringReader(output))
        {
            string deviceList = reader.ReadToEnd();
            audioDeviceComboBox.Items.Add(ResourceStrings.GetString(305665960));
            if (deviceList.IndexOf(ResourceStrings.GetString(305666524)) != -1)
            {
                audioDeviceComboBox.Items.Add(ResourceStrings.GetString(305665942));
            }
            DirectShowLib.DsDevice[] devices = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.AudioInputDevice);
            foreach (DirectShowLib.DsDevice device in devices)
            {
                audioDeviceComboBox.Items.Add(device.Name);
                if (device.Name == ResourceStrings.GetString(305666524) || device.Name == ResourceStrings.GetString(305666557))
                {
                    // Remove deletes the first item with that name, which is the entry just added
                    // for the excluded device.
                    audioDeviceComboBox.Items.Remove(device.Name);
                }
            }
        }
    }

    /// <summary>
    /// Startup sequence. It clears leftover processes, fixes fonts for DPI, restores Settings and
    /// registry values, creates the child windows, checks two helper files by MD5, and lists
    /// devices. It then reads the config file and assigns every control, which fires the change
    /// handlers, and finally starts the update check.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
        KillFfmpeg();
        CloseCaptureTools();
        Icon = Resources2.GetIcon();
        // With AutoScaleMode None, the font is shrunk by 96/DPI so text keeps its 96-DPI pixel
        // size; at 120 DPI 7.8 pt becomes 6.24 pt.
        using (Graphics graphics = CreateGraphics())
        {
            if (graphics.DpiX != 96f)
            {
                menuStrip.Font = new Font(Font.FontFamily, 7.8f * 96 / graphics.DpiX);
                statusStrip.Font = new Font(Font.FontFamily, 7.8f * 96 / graphics.DpiX);
                Font = new Font(Font.FontFamily, 7.8f * 96 / graphics.DpiX);
            }
        }
        // The reset argument, also passed by ResetSettingsMenuItem_Click, restores Settings to
        // defaults before anything reads them.
        if (Environment.GetCommandLineArgs().Length > 1 && Environment.GetCommandLineArgs()[1] == ResourceStrings.GetString(305667754))
        {
            Settings.Default.Reset();
        }
        Location = Settings.Default.WindowLocation;
        if (Settings.Default.ffOption != null)
        {
            ffmpegOptionsTextBox.Text = Settings.Default.ffOption;
        }
        volumeTrackBar.Value = Settings.Default.volVolume;
        volumeValueLabel.Text = string.Concat(Settings.Default.volVolume, ResourceStrings.GetString(305667751));
        micTrackBar.Value = Settings.Default.micVolume;
        micValueLabel.Text = string.Concat(Settings.Default.micVolume, ResourceStrings.GetString(305667751));
        // Muted inputs keep their registry value at 0, so the saved slider level is written only
        // for unmuted ones.
        if (!Settings.Default.volMute)
        {
            Registry.SetValue(registryKey, ResourceStrings.GetString(305667807), volumeTrackBar.Value.ToString(), RegistryValueKind.DWord);
        }
        if (!Settings.Default.micMute)
        {
            Registry.SetValue(registryKey, ResourceStrings.GetString(305667784), micTrackBar.Value.ToString(), RegistryValueKind.DWord);
        }
        // Shows the persisted statistics before any run.
        UpdateStatistics(false);
        // Selects the radio button that matches the saved file type; any value other than the
        // first two falls to the third.
        if (Settings.Default.FileType == ResourceStrings.GetString(305667832))
        {
            firstFileTypeRadioButton.Select();
        }
        else if (Settings.Default.FileType == ResourceStrings.GetString(305664226))
        {
            secondFileTypeRadioButton.Select();
        }
        else
        {
            thirdFileTypeRadioButton.Select();
        }
        // Created here because Log and the check-box handlers use logForm and streamServiceForm
        // during the assignments below.
        logForm = new LogForm(this);
        logForm.Owner = this;
        toolsForm = new ToolsForm(this);
        toolsForm.Owner = this;
        streamServiceForm = new StreamServiceForm(this);
        streamServiceForm.Owner = this;
        Text = ResourceStrings.GetString(305667830);

        // If the helper file's MD5 does not match the expected value, it is deleted and downloaded
        // again, and deleted once more if the new copy still does not match. A missing file hashes
        // as empty, so it also takes this path.
        if (ComputeMd5(ResourceStrings.GetString(305667612)) != ResourceStrings.GetString(305667584))
        {
            File.Delete(ResourceStrings.GetString(305667612));
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(ResourceStrings.GetString(305667675), ResourceStrings.GetString(305667612));
            }
            if (ComputeMd5(ResourceStrings.GetString(305667612)) != ResourceStrings.GetString(305667584))
            {
                File.Delete(ResourceStrings.GetString(305667612));
            }
        }
        // A matching executable lists devices at once. Otherwise the user is asked: Yes opens the
        // modal progress window and skips device listing, No lists devices anyway.
        if (ComputeMd5(ResourceStrings.GetString(305674907)) == ResourceStrings.GetString(305667694))
        {
            ListAudioDevices();
        }
        else if (MessageBox.Show(ResourceStrings.GetString(305666333), ResourceStrings.GetString(305674987), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            ProgressForm progressForm = new ProgressForm();
            progressForm.ShowDialog();
        }
        else
        {
            ListAudioDevices();
        }

        stopButton.Enabled = false;
        // A missing config file is recreated from the default copy before reading.
        if (!File.Exists(ResourceStrings.GetString(305667182)))
        {
            File.Copy(ResourceStrings.GetString(305666232), ResourceStrings.GetString(305667182));
        }
        // Twenty quoted lines are read in fixed order, and the twenty-first line is kept raw; the
        // order must match the file layout.
        using (StreamReader reader = new StreamReader(ResourceStrings.GetString(305667182)))
        {
            videoDevice = GetQuotedValue(reader.ReadLine());
            audioDevice = GetQuotedValue(reader.ReadLine());
            frameRate = GetQuotedValue(reader.ReadLine());
            videoWidth = GetQuotedValue(reader.ReadLine());
            videoHeight = GetQuotedValue(reader.ReadLine());
            videoBitrate = GetQuotedValue(reader.ReadLine());
            preset = GetQuotedValue(reader.ReadLine());
            audioChannels = GetQuotedValue(reader.ReadLine());
            audioBitrate = GetQuotedValue(reader.ReadLine());
            streamEnabled = GetQuotedValue(reader.ReadLine());
            saveEnabled = GetQuotedValue(reader.ReadLine());
            reservedSetting = GetQuotedValue(reader.ReadLine());
            streamUrl = GetQuotedValue(reader.ReadLine());
            savePath = GetQuotedValue(reader.ReadLine());
            audioOutput = GetQuotedValue(reader.ReadLine());
            aeroEnabled = GetQuotedValue(reader.ReadLine());
            previewEnabled = GetQuotedValue(reader.ReadLine());
            logEnabled = GetQuotedValue(reader.ReadLine());
            optionEnabled = GetQuotedValue(reader.ReadLine());
            tempPath = GetQuotedValue(reader.ReadLine());
            extraConfigLine = reader.ReadLine();
        }
        // The stored flag is compared with the "checked" string. Setting Checked fires
        // StreamCheckBox_CheckedChanged when the value changes, which rewrites the same line.
        if (streamEnabled == ResourceStrings.GetString(305666222))
        {
            streamCheckBox.Checked = true;
            streamSettingsButton.Enabled = true;
            streamServiceMenuItem.Enabled = true;
        }
        else
        {
            streamCheckBox.Checked = false;
            streamSettingsButton.Enabled = false;
            // The stream service menu item stays enabled even when streaming is off.
            streamServiceMenuItem.Enabled = true;
        }
        if (saveEnabled == ResourceStrings.GetString(305666222))
        {
            saveCheckBox.Checked = true;
        }
        else
        {
            saveCheckBox.Checked = false;
        }
        // Output list: the leading non-device entry, one fixed entry, then each active capture
        // endpoint as friendly name plus device name.
        audioOutputComboBox.Items.Add(ResourceStrings.GetString(305665960));
        audioOutputComboBox.Items.Add(ResourceStrings.GetString(305666214));
        videoDeviceComboBox.Items.Add(ResourceStrings.GetString(305665960));
        // Video entries follow the leading entry, which gives the index offset StartPreview relies
        // on.
        videoDevices = new FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.VideoInputDevice);
        foreach (AForge.Video.DirectShow.FilterInfo device in videoDevices)
        {
            videoDeviceComboBox.Items.Add(device.Name);
        }
        MMDeviceEnumerator enumerator = new MMDeviceEnumerator();
        MMDeviceCollection endpoints = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);
        Collection<MMDevice> captureDevices = new Collection<MMDevice>();
        foreach (MMDevice device in endpoints)
        {
            captureDevices.Add(device);
        }
        foreach (MMDevice device in captureDevices)
        {
            audioOutputComboBox.Items.Add(device.FriendlyName + ResourceStrings.GetString(305666241) + device.DeviceFriendlyName + ResourceStrings.GetString(305666302));
        }
        // Each selection tries the saved name first. An empty value picks a fixed entry, and a
        // saved name no longer present falls back to index 0. Setting SelectedIndex fires the
        // change handler, which rewrites config and may start the preview or capture tools.
        if (audioDevice == string.Empty)
        {
            audioDeviceComboBox.SelectedIndex = audioDeviceComboBox.FindStringExact(ResourceStrings.GetString(305665942));
        }
        else if (audioDeviceComboBox.Items.IndexOf(audioDevice) != -1)
        {
            audioDeviceComboBox.SelectedIndex = audioDeviceComboBox.FindStringExact(audioDevice);
        }
        else
        {
            audioDeviceComboBox.SelectedIndex = 0;
        }
        if (videoDevice == string.Empty)
        {
            videoDeviceComboBox.SelectedIndex = videoDeviceComboBox.FindStringExact(ResourceStrings.GetString(305666294));
        }
        else if (videoDeviceComboBox.Items.IndexOf(videoDevice) != -1)
        {
            videoDeviceComboBox.SelectedIndex = videoDeviceComboBox.FindStringExact(videoDevice);
        }
        else
        {
            videoDeviceComboBox.SelectedIndex = 0;
        }
        if (audioOutput == string.Empty)
        {
            audioOutputComboBox.SelectedIndex = audioOutputComboBox.FindStringExact(ResourceStrings.GetString(305665960));
        }
        else if (audioOutputComboBox.Items.IndexOf(audioOutput) != -1)
        {
            audioOutputComboBox.SelectedIndex = audioOutputComboBox.FindStringExact(audioOutput);
        }
        else
        {
            audioOutputComboBox.SelectedIndex = 0;
        }
        // The first preset item is matched by value and selected by index 0; other presets are
        // found by exact text.
        if (preset == ResourceStrings.GetString(305671640))
        {
            presetComboBox.SelectedIndex = 0;
        }
        else
        {
            presetComboBox.SelectedIndex = presetComboBox.FindStringExact(preset);
        }
        // Frame rate and audio bitrate are found by exact text; a value not in the list leaves no
        // selection.
        frameRateComboBox.SelectedIndex = frameRateComboBox.FindStringExact(frameRate);
        audioBitrateComboBox.SelectedIndex = audioBitrateComboBox.FindStringExact(audioBitrate);
        // The stored "checked" string maps to the first channel item, and anything else to the
        // second.
        if (audioChannels == ResourceStrings.GetString(305666222))
        {
            audioChannelsComboBox.SelectedIndex = audioChannelsComboBox.FindStringExact(ResourceStrings.GetString(305668908));
        }
        else
        {
            audioChannelsComboBox.SelectedIndex = audioChannelsComboBox.FindStringExact(ResourceStrings.GetString(305668955));
        }
        // Assigning Text does not raise Leave, so this does not write back to the config.
        videoBitrateTextBox.Text = videoBitrate;
        // An empty height or width defaults to the primary screen size and is written into the
        // config by replacing the empty-valued line.
        if (videoHeight == string.Empty)
        {
            videoHeight = Convert.ToString(screenHeight);
            ReplaceInConfig(ResourceStrings.GetString(305666273), ResourceStrings.GetString(305666070) + videoHeight + ResourceStrings.GetString(305665950));
        }
        if (videoWidth == string.Empty)
        {
            videoWidth = Convert.ToString(screenWidth);
            ReplaceInConfig(ResourceStrings.GetString(305666054), ResourceStrings.GetString(305666102) + videoWidth + ResourceStrings.GetString(305665950));
            widthTextBox.Text = videoWidth;
        }
        heightTextBox.Text = videoHeight;
        widthTextBox.Text = videoWidth;
        // The default save path replaces every occurrence of the documents folder's name in its
        // full path, then appends the suffix. Assigning the text box fires
        // SavePathTextBox_TextChanged, which also sets savePath and writes the config.
        if (savePath == string.Empty)
        {
            DirectoryInfo documents = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            savePathTextBox.Text = documents.FullName.Replace(documents.Name, ResourceStrings.GetString(305666081)) + ResourceStrings.GetString(305666130);
            savePath = documents.FullName.Replace(documents.Name, ResourceStrings.GetString(305666081)) + ResourceStrings.GetString(305666130);
        }
        else
        {
            savePathTextBox.Text = savePath;
        }
        // The system temp path already ends with a directory separator, matching the suffix the
        // browse button appends.
        if (tempPath == string.Empty)
        {
            tempPathTextBox.Text = Path.GetTempPath();
            tempPath = Path.GetTempPath();
        }
        else
        {
            tempPathTextBox.Text = tempPath;
        }
        // The stored "off" string hides the log; checking the box fires
        // ShowLogCheckBox_CheckedChanged, which shows the window and copies in the buffered text.
        if (logEnabled == ResourceStrings.GetString(305667084))
        {
            logForm.Hide();
            showLogCheckBox.Checked = false;
        }
        else
        {
            logForm.Show();
            showLogCheckBox.Checked = true;
        }
        // The preview runs only for a real device that is not the region-tool entry. For the
        // leading entry the box is forced off.
        if (previewEnabled == ResourceStrings.GetString(305667084))
        {
            HidePreview();
            previewCheckBox.Checked = false;
        }
        else if (videoDevice != ResourceStrings.GetString(305665960))
        {
            if (videoDevice != ResourceStrings.GetString(305666294))
            {
                StartPreview();
            }
            previewCheckBox.Checked = true;
        }
        else
        {
            HidePreview();
            previewCheckBox.Checked = false;
        }
        // Composition is set to match the stored flag every time the app starts.
        if (aeroEnabled == ResourceStrings.GetString(305667084))
        {
            DwmEnableComposition(false);
            aeroCheckBox.Checked = false;
        }
        else
        {
            DwmEnableComposition(true);
            aeroCheckBox.Checked = true;
        }
        // The update check runs on a worker; it reports only a newer version unless
        // manualUpdateCheck is set.
        updateWorker.RunWorkerAsync();
        statusStripLabel.Text = ResourceStrings.GetString(305666122);
    }

    /// <summary>
    /// Locks the settings that feed the ffmpeg command line while a run is active. Stream settings
    /// and the region button are disabled only when they apply.
    /// </summary>
    private void DisableControls()
    {
        streamServiceForm.Hide();
        restartMenuItem.Enabled = false;
        checkUpdatesMenuItem.Enabled = false;
        resetSettingsMenuItem.Enabled = false;
        videoDeviceComboBox.Enabled = false;
        audioDeviceComboBox.Enabled = false;
        audioOutputComboBox.Enabled = false;
        videoBitrateTextBox.Enabled = false;
        presetComboBox.Enabled = false;
        widthTextBox.Enabled = false;
        heightTextBox.Enabled = false;
        frameRateComboBox.Enabled = false;
        audioBitrateComboBox.Enabled = false;
        audioChannelsComboBox.Enabled = false;
        saveCheckBox.Enabled = false;
        streamCheckBox.Enabled = false;
        if (streamCheckBox.Checked)
        {
            streamSettingsButton.Enabled = false;
            streamServiceMenuItem.Enabled = false;
        }
        if (videoDevice == ResourceStrings.GetString(305666294))
        {
            captureRegionButton.Enabled = false;
        }
        ffmpegOptionsTextBox.Enabled = false;
    }

    /// <summary>
    /// Mirror of DisableControls, with the same conditions for the stream settings and the region
    /// button.
    /// </summary>
    private void EnableControls()
    {
        restartMenuItem.Enabled = true;
        checkUpdatesMenuItem.Enabled = true;
        resetSettingsMenuItem.Enabled = true;
        videoDeviceComboBox.Enabled = true;
        audioDeviceComboBox.Enabled = true;
        audioOutputComboBox.Enabled = true;
        videoBitrateTextBox.Enabled = true;
        presetComboBox.Enabled = true;
        widthTextBox.Enabled = true;
        heightTextBox.Enabled = true;
        frameRateComboBox.Enabled = true;
        audioBitrateComboBox.Enabled = true;
        audioChannelsComboBox.Enabled = true;
        streamCheckBox.Enabled = true;
        saveCheckBox.Enabled = true;
        if (streamCheckBox.Checked)
        {
            streamSettingsButton.Enabled = true;
            streamServiceMenuItem.Enabled = true;
        }
        if (videoDevice == ResourceStrings.GetString(305666294))
        {
            captureRegionButton.Enabled = true;
        }
        ffmpegOptionsTextBox.Enabled = true;
    }

    /// <summary>
    /// Reads the whole config, replaces every occurrence of oldText, and writes it back. Callers
    /// pass key + old value + delimiter so the match hits one line: frame rate 30 → 60 turns
    /// key+"30"+delim into key+"60"+delim. If oldText is absent, the file is rewritten unchanged.
    /// </summary>
    private void ReplaceInConfig(string oldText, string newText)
    {
        File.WriteAllText(ResourceStrings.GetString(305667182), File.ReadAllText(ResourceStrings.GetString(305667182)).Replace(oldText, newText));
    }

    /// <summary>
    /// Collapses the form to its 288-pixel settings width and the player to zero size, then stops
    /// capture.
    /// </summary>
    private void HidePreview()
    {
        Width = 288;
        videoPlayer.Width = 0;
        videoPlayer.Height = 0;
        StopPreview();
    }

    /// <summary>
    /// Matches lower-cased process names exactly, so processName must be given in lower case to
    /// match anything. Each match is asked to close its window and is then killed right away.
    /// </summary>
    private static void CloseProcesses(string processName)
    {
        Process[] processes = Process.GetProcesses();
        foreach (Process process in processes)
        {
            string name = process.ProcessName.ToLower();
            if (name.CompareTo(processName) == 0)
            {
                process.CloseMainWindow();
                process.Kill();
            }
        }
    }

    /// <summary>
    /// Launches the region tool with the point just past the collapsed form's right edge: a form at
    /// (100, 50) passes 388 and 50 joined by the separator.
    /// </summary>
    private void StartCaptureRegionTool()
    {
        ProcessStartInfo startInfo = new ProcessStartInfo(ResourceStrings.GetString(305666958));
        startInfo.Verb = ResourceStrings.GetString(305675119);
        startInfo.Arguments = string.Concat(Location.X + 288, ResourceStrings.GetString(305676068), Location.Y);
        startInfo.WindowStyle = ProcessWindowStyle.Normal;
        Process.Start(startInfo);
    }

    /// <summary>
    /// Video selection. The two tool entries disable the preview box and start or close their
    /// external tools. Real devices start the preview when it is checked and warn once per
    /// Settings, and the leading entry hides everything. The config line is rewritten with the
    /// previous value in every case.
    /// </summary>
    private void VideoDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string previous = videoDevice;
        videoDevice = videoDeviceComboBox.SelectedItem.ToString();
        if (videoDevice != ResourceStrings.GetString(305665960))
        {
            if (previewCheckBox.Checked)
            {
                if (videoDevice == ResourceStrings.GetString(305666294) || videoDevice == ResourceStrings.GetString(305666118))
                {
                    captureRegionButton.Enabled = true;
                    previewCheckBox.Enabled = false;
                    HidePreview();
                    if (videoDevice == ResourceStrings.GetString(305666294))
                    {
                        // For the region entry, the other tool's process is closed before the
                        // region tool is started.
                        CloseProcesses(ResourceStrings.GetString(305666146));
                        StartCaptureRegionTool();
                    }
                    else
                    {
                        CloseProcesses(ResourceStrings.GetString(305667005));
                    }
                }
                else
                {
                    StartPreview();
                    captureRegionButton.Enabled = false;
                    previewCheckBox.Enabled = true;
                    // The warning flag lives in Settings, so it stays set after restart once
                    // Settings is saved on close.
                    if (!Settings.Default.warnVideo)
                    {
                        MessageBox.Show(ResourceStrings.GetString(305666988));
                        Settings.Default.warnVideo = true;
                    }
                    CloseCaptureTools();
                }
            }
            else if (videoDevice == ResourceStrings.GetString(305666294) || videoDevice == ResourceStrings.GetString(305666118))
            {
                captureRegionButton.Enabled = true;
                previewCheckBox.Enabled = false;
                if (videoDevice == ResourceStrings.GetString(305666294))
                {
                    CloseProcesses(ResourceStrings.GetString(305666146));
                    StartCaptureRegionTool();
                }
                else
                {
                    CloseProcesses(ResourceStrings.GetString(305667005));
                }
            }
            else
            {
                captureRegionButton.Enabled = false;
                previewCheckBox.Enabled = true;
                HidePreview();
                if (!Settings.Default.warnVideo)
                {
                    MessageBox.Show(ResourceStrings.GetString(305666988));
                    Settings.Default.warnVideo = true;
                }
                CloseCaptureTools();
            }
        }
        else
        {
            captureRegionButton.Enabled = false;
            previewCheckBox.Enabled = true;
            HidePreview();
            CloseCaptureTools();
        }
        ReplaceInConfig(ResourceStrings.GetString(305666868) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666868) + videoDevice + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// Audio selection. The volume slider and mute icon are enabled only for the entry
    /// ListAudioDevices adds when the probe output contains the marker name. Other choices disable
    /// them and show a one-time warning. The config line is then rewritten.
    /// </summary>
    private void AudioDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string previous = audioDevice;
        audioDevice = audioDeviceComboBox.SelectedItem.ToString();
        if (audioDevice != ResourceStrings.GetString(305665942) || audioDevice == ResourceStrings.GetString(305665960))
        {
            volumeTrackBar.Enabled = false;
            volumeMutePictureBox.Enabled = false;
            volumeMutePictureBox.Image = Resources2.GetVolumeDisabledImage();
            if (!Settings.Default.warnAudio)
            {
                MessageBox.Show(ResourceStrings.GetString(305666855));
                Settings.Default.warnAudio = true;
            }
        }
        else
        {
            volumeTrackBar.Enabled = true;
            volumeMutePictureBox.Enabled = true;
            if (Settings.Default.volMute)
            {
                volumeMutePictureBox.Image = Resources2.GetVolumeMutedImage();
            }
            else
            {
                volumeMutePictureBox.Image = Resources2.GetVolumeImage();
            }
        }
        ReplaceInConfig(ResourceStrings.GetString(305666774) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666774) + audioDevice + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// Output selection. The selected index goes to the registry as a DWord. The leading entry
    /// disables the mic slider and icon, and other entries restore them with the icon that matches
    /// the mute flag.
    /// </summary>
    private void AudioOutputComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        Registry.SetValue(registryKey, ResourceStrings.GetString(305666753), audioOutputComboBox.SelectedIndex, RegistryValueKind.DWord);
        string previous = audioOutput;
        audioOutput = audioOutputComboBox.SelectedItem.ToString();
        if (audioOutput == ResourceStrings.GetString(305665960))
        {
            micTrackBar.Enabled = false;
            micMutePictureBox.Enabled = false;
            micMutePictureBox.Image = Resources2.GetMicDisabledImage();
        }
        else
        {
            micTrackBar.Enabled = true;
            micMutePictureBox.Enabled = true;
            if (Settings.Default.micMute)
            {
                micMutePictureBox.Image = Resources2.GetMicMutedImage();
            }
            else
            {
                micMutePictureBox.Image = Resources2.GetMicImage();
            }
        }
        ReplaceInConfig(ResourceStrings.GetString(305666813) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666813) + audioOutput + ResourceStrings.GetString(305665950));
    }

    private void PresetComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string previous = preset;
        preset = presetComboBox.SelectedItem.ToString();
        ReplaceInConfig(ResourceStrings.GetString(305666793) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666793) + preset + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// The frame rate goes to the registry as a DWord, so it must convert to an integer; it is also
    /// the rate used in the lost-frame estimate.
    /// </summary>
    private void FrameRateComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string previous = frameRate;
        frameRate = frameRateComboBox.SelectedItem.ToString();
        Registry.SetValue(registryKey, ResourceStrings.GetString(305666585), frameRate, RegistryValueKind.DWord);
        ReplaceInConfig(ResourceStrings.GetString(305666583) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666583) + frameRate + ResourceStrings.GetString(305665950));
    }

    private void AudioBitrateComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string previous = audioBitrate;
        audioBitrate = audioBitrateComboBox.SelectedItem.ToString();
        ReplaceInConfig(ResourceStrings.GetString(305666563) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666563) + audioBitrate + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// The two list items map to the stored "checked" string and a second fixed string, the same
    /// values MainForm_Load maps back.
    /// </summary>
    private void AudioChannelsComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        string previous = audioChannels;
        if (audioChannelsComboBox.SelectedItem.ToString() == ResourceStrings.GetString(305668908))
        {
            audioChannels = ResourceStrings.GetString(305666222);
        }
        else
        {
            audioChannels = ResourceStrings.GetString(305666608);
        }
        ReplaceInConfig(ResourceStrings.GetString(305666600) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666600) + audioChannels + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// The bitrate is saved only when focus leaves the box, not on every key.
    /// </summary>
    private void VideoBitrateTextBox_Leave(object sender, EventArgs e)
    {
        string previous = videoBitrate;
        videoBitrate = videoBitrateTextBox.Text;
        ReplaceInConfig(ResourceStrings.GetString(305666649) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666649) + videoBitrate + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// Only digits, Backspace and Enter are accepted as typed keys; other characters are swallowed.
    /// </summary>
    private void VideoBitrateTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        char keyChar = e.KeyChar;
        if (!char.IsDigit(keyChar) && keyChar != '\b' && keyChar != '\r')
        {
            e.Handled = true;
        }
    }

    private void WidthTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        char keyChar = e.KeyChar;
        if (!char.IsDigit(keyChar) && keyChar != '\b' && keyChar != '\r')
        {
            e.Handled = true;
        }
    }

    private void HeightTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        char keyChar = e.KeyChar;
        if (!char.IsDigit(keyChar) && keyChar != '\b' && keyChar != '\r')
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// On leave, an empty width restores the saved value and an odd width is rounded up (1365 →
    /// 1366). The value is saved to config and registry, the preview restarts when shown, and the
    /// region button's click runs if the button is enabled.
    /// </summary>
    private void WidthTextBox_Leave(object sender, EventArgs e)
    {
        if (widthTextBox.Text == string.Empty)
        {
            widthTextBox.Text = videoWidth;
        }
        if (Convert.ToInt32(widthTextBox.Text) % 2 != 0)
        {
            widthTextBox.Text = (Convert.ToInt32(widthTextBox.Text) + 1).ToString();
        }
        string previous = videoWidth;
        videoWidth = widthTextBox.Text;
        ReplaceInConfig(ResourceStrings.GetString(305666102) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666102) + videoWidth + ResourceStrings.GetString(305665950));
        if (previewCheckBox.Checked && videoDevice != ResourceStrings.GetString(305666294))
        {
            StartPreview();
        }
        Registry.SetValue(registryKey, ResourceStrings.GetString(305666638), videoWidth, RegistryValueKind.DWord);
        // PerformClick raises Click only when the button can be selected, so the region tool is
        // relaunched only while the button is enabled.
        captureRegionButton.PerformClick();
    }

    /// <summary>
    /// Same steps as WidthTextBox_Leave, for the height: an empty value is restored and an odd
    /// value is rounded up.
    /// </summary>
    private void HeightTextBox_Leave(object sender, EventArgs e)
    {
        if (heightTextBox.Text == string.Empty)
        {
            heightTextBox.Text = videoHeight;
        }
        if (Convert.ToInt32(heightTextBox.Text) % 2 != 0)
        {
            heightTextBox.Text = (Convert.ToInt32(heightTextBox.Text) + 1).ToString();
        }
        string previous = videoHeight;
        videoHeight = heightTextBox.Text;
        ReplaceInConfig(ResourceStrings.GetString(305666070) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305666070) + videoHeight + ResourceStrings.GetString(305665950));
        if (previewCheckBox.Checked && videoDevice != ResourceStrings.GetString(305666294))
        {
            StartPreview();
        }
        Registry.SetValue(registryKey, ResourceStrings.GetString(305666682), videoHeight, RegistryValueKind.DWord);
        captureRegionButton.PerformClick();
    }

    /// <summary>
    /// Opens the save folder with a program found under the folder named by an environment
    /// variable.
    /// </summary>
    private void OpenFolderButton_Click(object sender, EventArgs e)
    {
        string windowsFolder = Environment.GetEnvironmentVariable(ResourceStrings.GetString(305666679));
        Process process = new Process();
        process.StartInfo.FileName = windowsFolder + ResourceStrings.GetString(305666656);
        process.StartInfo.Arguments = savePath;
        process.Start();
    }

    /// <summary>
    /// Public setter for the stream URL; it rewrites the URL's config line.
    /// </summary>
    public void SetStreamUrl(string url)
    {
        string previous = streamUrl;
        streamUrl = url;
        ReplaceInConfig(ResourceStrings.GetString(305661332) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661332) + streamUrl + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// The chosen folder gets the path suffix appended; the text change then saves it.
    /// </summary>
    private void BrowseSavePathButton_Click(object sender, EventArgs e)
    {
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            savePathTextBox.Text = folderBrowserDialog.SelectedPath + ResourceStrings.GetString(305666130);
        }
    }

    /// <summary>
    /// Fires on every assignment, including the one at load, so the config always follows the box.
    /// </summary>
    private void SavePathTextBox_TextChanged(object sender, EventArgs e)
    {
        string previous = savePath;
        savePath = savePathTextBox.Text;
        ReplaceInConfig(ResourceStrings.GetString(305661312) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661312) + savePath + ResourceStrings.GetString(305665950));
    }

    private void BrowseTempPathButton_Click(object sender, EventArgs e)
    {
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            tempPathTextBox.Text = folderBrowserDialog.SelectedPath + ResourceStrings.GetString(305666130);
        }
    }

    private void TempPathTextBox_TextChanged(object sender, EventArgs e)
    {
        string previous = tempPath;
        tempPath = tempPathTextBox.Text;
        ReplaceInConfig(ResourceStrings.GetString(305661373) + previous + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661373) + tempPath + ResourceStrings.GetString(305665950));
    }

    /// <summary>
    /// The old line (key + old flag + delimiter) is replaced with a fixed full line. The field is
    /// updated afterwards so the match uses the previous flag. The service menu item stays enabled
    /// either way.
    /// </summary>
    private void StreamCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (streamCheckBox.Checked)
        {
            streamSettingsButton.Enabled = true;
            streamServiceMenuItem.Enabled = true;
            ReplaceInConfig(ResourceStrings.GetString(305661358) + streamEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661401));
            streamEnabled = ResourceStrings.GetString(305666222);
            return;
        }
        streamSettingsButton.Enabled = false;
        streamServiceMenuItem.Enabled = true;
        ReplaceInConfig(ResourceStrings.GetString(305661358) + streamEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661390));
        streamEnabled = ResourceStrings.GetString(305667084);
    }

    /// <summary>
    /// Same replace-then-update pattern as the stream flag, for saving.
    /// </summary>
    private void SaveCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (saveCheckBox.Checked)
        {
            ReplaceInConfig(ResourceStrings.GetString(305661439) + saveEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661416));
            saveEnabled = ResourceStrings.GetString(305666222);
            return;
        }
        ReplaceInConfig(ResourceStrings.GetString(305661439) + saveEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661211));
        saveEnabled = ResourceStrings.GetString(305667084);
    }

    /// <summary>
    /// Applies composition immediately, then stores the flag.
    /// </summary>
    private void AeroCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (aeroCheckBox.Checked)
        {
            DwmEnableComposition(true);
            ReplaceInConfig(ResourceStrings.GetString(305661194) + aeroEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661191));
            aeroEnabled = ResourceStrings.GetString(305666222);
            return;
        }
        DwmEnableComposition(false);
        ReplaceInConfig(ResourceStrings.GetString(305661194) + aeroEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661238));
        aeroEnabled = ResourceStrings.GetString(305667084);
    }

    /// <summary>
    /// Checking starts the preview only for a real non-region device, and unchecking always hides
    /// it. The flag is stored both ways.
    /// </summary>
    private void PreviewCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (previewCheckBox.Checked)
        {
            if (videoDevice != ResourceStrings.GetString(305665960))
            {
                if (videoDevice == ResourceStrings.GetString(305666294))
                {
                    HidePreview();
                }
                else
                {
                    StartPreview();
                }
            }
            else
            {
                HidePreview();
            }
            ReplaceInConfig(ResourceStrings.GetString(305661217) + previewEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661265));
            previewEnabled = ResourceStrings.GetString(305666222);
            return;
        }
        HidePreview();
        ReplaceInConfig(ResourceStrings.GetString(305661217) + previewEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661255));
        previewEnabled = ResourceStrings.GetString(305667084);
    }

    /// <summary>
    /// Checking shows the window, copies the buffered log into it under the lock, and logs a
    /// timestamp. Unchecking logs a line first, so it is buffered, then hides the window.
    /// </summary>
    private void ShowLogCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (showLogCheckBox.Checked)
        {
            ReplaceInConfig(ResourceStrings.GetString(305661301) + logEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661285));
            logEnabled = ResourceStrings.GetString(305666222);
            logForm.Show();
            lock (logBuilder) logForm.AppendLog(logBuilder.ToString());
            Log(ResourceStrings.GetString(305661067) + DateTime.Now.ToString(ResourceStrings.GetString(305661091)));
            return;
        }
        Log(ResourceStrings.GetString(305661136));
        logForm.Hide();
        ReplaceInConfig(ResourceStrings.GetString(305661301) + logEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305661183));
        logEnabled = ResourceStrings.GetString(305667084);
    }

    /// <summary>
    /// This flag is only stored in the config; nothing else in this form reads it.
    /// </summary>
    private void OptionCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (optionCheckBox.Checked)
        {
            ReplaceInConfig(ResourceStrings.GetString(305661165) + optionEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305660944));
            optionEnabled = ResourceStrings.GetString(305666222);
            return;
        }
        ReplaceInConfig(ResourceStrings.GetString(305661165) + optionEnabled + ResourceStrings.GetString(305665950), ResourceStrings.GetString(305660933));
        optionEnabled = ResourceStrings.GetString(305667084);
    }

    private void AboutMenuItem_Click(object sender, EventArgs e)
    {
        MessageBox.Show(ResourceStrings.GetString(305660974));
    }

    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Deletes the config file first; MainForm_Load recreates it from the default. When no worker
    /// is busy, the form closes and the program restarts with the reset argument.
    /// </summary>
    private void ResetSettingsMenuItem_Click(object sender, EventArgs e)
    {
        File.Delete(ResourceStrings.GetString(305667182));
        if (!alternateCaptureWorker.IsBusy && !alternateStreamWorker.IsBusy && !ffmpegWorker.IsBusy && !prepareWorker.IsBusy && !relayWorker.IsBusy)
        {
            Close();
            Process process = new Process();
            process.StartInfo.FileName = ResourceStrings.GetString(305661607);
            process.StartInfo.Arguments = ResourceStrings.GetString(305667754);
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = false;
            process.StartInfo.Verb = ResourceStrings.GetString(305675119);
            process.Start();
        }
    }

    /// <summary>
    /// Closes this window and starts the program again.
    /// </summary>
    private void RestartMenuItem_Click(object sender, EventArgs e)
    {
        Close();
        Process.Start(ResourceStrings.GetString(305661607));
    }

    /// <summary>
    /// Refuses to close while any capture, prepare, stream or ffmpeg worker is busy, restoring and
    /// showing the window. Otherwise it cancels the workers and saves window location, extra
    /// options and slider levels along with the rest of Settings.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (alternateCaptureWorker.IsBusy || prepareWorker.IsBusy)
        {
            WindowState = FormWindowState.Normal;
            Visible = true;
            e.Cancel = true;
            SystemSounds.Asterisk.Play();
            MessageBox.Show(ResourceStrings.GetString(305661653));
            return;
        }
        if (alternateStreamWorker.IsBusy || ffmpegWorker.IsBusy)
        {
            WindowState = FormWindowState.Normal;
            Visible = true;
            e.Cancel = true;
            SystemSounds.Asterisk.Play();
            MessageBox.Show(ResourceStrings.GetString(305667435));
            return;
        }
        alternateCaptureWorker.CancelAsync();
        prepareWorker.CancelAsync();
        ffmpegWorker.CancelAsync();
        alternateStreamWorker.CancelAsync();
        relayWorker.CancelAsync();
        // A minimized window reports an off-screen position, so location is saved only when not
        // minimized.
        if (WindowState != FormWindowState.Minimized)
        {
            Settings.Default.WindowLocation = Location;
        }
        Settings.Default.ffOption = ffmpegOptionsTextBox.Text;
        Settings.Default.volVolume = volumeTrackBar.Value;
        Settings.Default.micVolume = micTrackBar.Value;
        // Save also persists warning flags, mute flags, file type and statistics changed
        // elsewhere.
        Settings.Default.Save();
    }

    /// <summary>
    /// Final cleanup: cancels all workers, stops preview, kills ffmpeg and capture tools, and
    /// deletes the temp files and one fixed file.
    /// </summary>
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        alternateCaptureWorker.CancelAsync();
        alternateStreamWorker.CancelAsync();
        prepareWorker.CancelAsync();
        ffmpegWorker.CancelAsync();
        relayWorker.CancelAsync();
        StopPreview();
        KillFfmpeg();
        CloseCaptureTools();
        if (File.Exists(tempPath + ResourceStrings.GetString(305664992)))
        {
            File.Delete(tempPath + ResourceStrings.GetString(305664992));
        }
        if (File.Exists(tempPath + ResourceStrings.GetString(305664778)))
        {
            File.Delete(tempPath + ResourceStrings.GetString(305664778));
        }
        if (File.Exists(ResourceStrings.GetString(305669298)))
        {
            File.Delete(ResourceStrings.GetString(305669298));
        }
    }

    /// <summary>
    /// Returns the lower- or upper-case hex MD5 of a file (per-byte format from the resource
    /// string), or an empty string when the file is missing.
    /// </summary>
    private string ComputeMd5(string path)
    {
        byte[] hash;
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        using (FileStream stream = new FileStream(path, FileMode.Open))
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            hash = md5.ComputeHash(stream);
        }
        StringBuilder builder = new StringBuilder();
        for (int index = 0; index < hash.Length; index++)
        {
            builder.Append(hash[index].ToString(ResourceStrings.GetString(305661456)));
        }
        return builder.ToString();
    }

    public string GetStreamUrl()
    {
        return streamUrl;
    }

    /// <summary>
    /// Unchecking fires ShowLogCheckBox_CheckedChanged, which hides the log and stores the flag.
    /// </summary>
    public void ClearLogCheckBox()
    {
        showLogCheckBox.Checked = false;
    }

    private void MainForm_Deactivate(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// One-shot: the timer disables itself before sending keys, so each start sends once.
    /// </summary>
    private void SendKeysTimer_Tick(object sender, EventArgs e)
    {
        sendKeysTimer.Enabled = false;
        SendKeys.Send(ResourceStrings.GetString(305661449));
    }

    /// <summary>
    /// Marks the check as manual and starts it unless one is already running.
    /// </summary>
    private void CheckUpdatesMenuItem_Click(object sender, EventArgs e)
    {
        manualUpdateCheck = true;
        if (updateWorker.IsBusy)
        {
            return;
        }
        updateWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Downloads a text whose first line is the latest version. A differing version shows the whole
    /// text and offers an update, which RunUpdate performs on the UI thread. Network errors end the
    /// worker, and with no completion handler they are not shown.
    /// </summary>
    private void UpdateWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        WebRequest request = WebRequest.Create(ResourceStrings.GetString(305661445));
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            string content = reader.ReadToEnd();
            string latestVersion = string.Empty;
            using (StringReader lineReader = new StringReader(content))
            {
                latestVersion = lineReader.ReadLine();
            }
            if (latestVersion == ResourceStrings.GetString(305668643))
            {
                MessageBox.Show(ResourceStrings.GetString(305661521));
            }
            if (ResourceStrings.GetString(305660318) != latestVersion)
            {
                string message = string.Concat(new string[] {
                    ResourceStrings.GetString(305660296),
                    Environment.NewLine,
                    Environment.NewLine,
                    ResourceStrings.GetString(305660368),
                    content,
                    Environment.NewLine,
                    Environment.NewLine,
                    ResourceStrings.GetString(305660352) });
                if (MessageBox.Show(message, ResourceStrings.GetString(305674987), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    BeginInvoke(new MethodInvoker(RunUpdate));
                }
            }
            else if (manualUpdateCheck)
            {
                MessageBox.Show(ResourceStrings.GetString(305660397));
            }
        }
    }

    /// <summary>
    /// SignalToStop does not wait for the device to stop; the field is cleared so the next
    /// StartPreview creates a new source.
    /// </summary>
    private void StopPreview()
    {
        if (videoSource != null && videoSource.IsRunning)
        {
            videoSource.SignalToStop();
            videoSource = null;
        }
    }

    /// <summary>
    /// Starts preview for the selected device and sizes the form to fit a 906×510 area plus 296
    /// pixels for the settings panel. For example, 1920×1080 gives player 906×509 and form width
    /// 1202; 1280×1024 gives 637×510 and form 933; 640×480 is shown as is with form width 936.
    /// </summary>
    private void StartPreview()
    {
        if (videoDevice != ResourceStrings.GetString(305665960))
        {
            StopPreview();
            // The combo index is offset by the leading non-device entry.
            videoSource = new VideoCaptureDevice(videoDevices[videoDeviceComboBox.SelectedIndex - 1].MonikerString);
            videoSource.DesiredFrameSize = new Size(screenWidth, screenHeight);
            videoSource.DesiredFrameRate = Convert.ToInt32(frameRate);
            int height = Convert.ToInt32(videoHeight);
            int width = Convert.ToInt32(videoWidth);
            if (height >= 510 && width >= 906)
            {
                // Integer test of whether scaling to 906 wide would exceed 510 high; if so, height
                // is fixed at 510 and width scaled instead.
                if (height * 906 / width > 510)
                {
                    Width = width * 510 / height + 296;
                    videoPlayer.Width = width * 510 / height;
                    videoPlayer.Height = 510;
                }
                else
                {
                    Width = 1202;
                    videoPlayer.Width = 906;
                    videoPlayer.Height = height * 906 / width;
                }
            }
            else if (height < 510 && width >= 906)
            {
                Width = 1202;
                videoPlayer.Width = 906;
                videoPlayer.Height = height * 906 / width;
            }
            else if (height >= 510 && width < 906)
            {
                Width = width * 510 / height + 296;
                videoPlayer.Width = width * 510 / height;
                videoPlayer.Height = 510;
            }
            else
            {
                Width = width + 296;
                videoPlayer.Width = width;
                videoPlayer.Height = height;
            }
            videoPlayer.VideoSource = videoSource;
            videoPlayer.Start();
        }
    }

    /// <summary>
    /// Restarts the external tool: the second tool entry starts its program through the shell, and
    /// any other selection relaunches the region tool.
    /// </summary>
    private void CaptureRegionButton_Click(object sender, EventArgs e)
    {
        CloseCaptureTools();
        if (videoDevice == ResourceStrings.GetString(305666118))
        {
            Process.Start(ResourceStrings.GetString(305660167));
            return;
        }
        StartCaptureRegionTool();
    }

    /// <summary>
    /// Kills both capture-tool processes by exact lower-case name, without asking them to close
    /// first.
    /// </summary>
    private void CloseCaptureTools()
    {
        Process[] processes = Process.GetProcesses();
        foreach (Process process in processes)
        {
            string name = process.ProcessName.ToLower();
            if (name.CompareTo(ResourceStrings.GetString(305666146)) == 0 || name.CompareTo(ResourceStrings.GetString(305667005)) == 0)
            {
                process.Kill();
            }
        }
    }

    /// <summary>
    /// Asks each ffmpeg process by name to close, then kills it at once if still running, without
    /// waiting.
    /// </summary>
    private void KillFfmpeg()
    {
        Process[] processes = Process.GetProcesses();
        foreach (Process process in processes)
        {
            string name = process.ProcessName.ToLower();
            if (name.CompareTo(ResourceStrings.GetString(305660199)) == 0)
            {
                process.CloseMainWindow();
                if (!process.HasExited)
                {
                    process.Kill();
                }
            }
        }
    }

    /// <summary>
    /// Joins fixed parts, including the form name string, into an address and opens it through the
    /// shell.
    /// </summary>
    private void LinkPictureBox_Click(object sender, EventArgs e)
    {
        string url = string.Concat(new string[] {
            ResourceStrings.GetString(305660269),
            ResourceStrings.GetString(305660240),
            ResourceStrings.GetString(305660070),
            ResourceStrings.GetString(305660286),
            ResourceStrings.GetString(305660125),
            ResourceStrings.GetString(305670778),
            ResourceStrings.GetString(305660099),
            ResourceStrings.GetString(305660279),
            ResourceStrings.GetString(305660149) });
        Process.Start(url);
    }

    /// <summary>
    /// The label always follows the slider; the registry value changes only while unmuted, so
    /// muting keeps it at 0.
    /// </summary>
    private void VolumeTrackBar_Scroll(object sender, EventArgs e)
    {
        volumeValueLabel.Text = volumeTrackBar.Value.ToString() + ResourceStrings.GetString(305667751);
        if (!Settings.Default.volMute)
        {
            Registry.SetValue(registryKey, ResourceStrings.GetString(305667807), volumeTrackBar.Value.ToString(), RegistryValueKind.DWord);
        }
    }

    private void MicTrackBar_Scroll(object sender, EventArgs e)
    {
        micValueLabel.Text = micTrackBar.Value.ToString() + ResourceStrings.GetString(305667751);
        if (!Settings.Default.micMute)
        {
            Registry.SetValue(registryKey, ResourceStrings.GetString(305667784), micTrackBar.Value.ToString(), RegistryValueKind.DWord);
        }
    }

    /// <summary>
    /// Toggle: unmuting writes the slider level back, and muting writes 0. The flag lives in
    /// Settings.
    /// </summary>
    private void VolumeMute_Click(object sender, EventArgs e)
    {
        if (Settings.Default.volMute)
        {
            volumeMutePictureBox.Image = Resources2.GetVolumeImage();
            Settings.Default.volMute = false;
            Registry.SetValue(registryKey, ResourceStrings.GetString(305667807), volumeTrackBar.Value.ToString(), RegistryValueKind.DWord);
            return;
        }
        volumeMutePictureBox.Image = Resources2.GetVolumeMutedImage();
        Settings.Default.volMute = true;
        Registry.SetValue(registryKey, ResourceStrings.GetString(305667807), 0.ToString(), RegistryValueKind.DWord);
    }

    /// <summary>
    /// Same toggle for the mic input.
    /// </summary>
    private void MicMute_Click(object sender, EventArgs e)
    {
        if (Settings.Default.micMute)
        {
            Settings.Default.micMute = false;
            micMutePictureBox.Image = Resources2.GetMicImage();
            Registry.SetValue(registryKey, ResourceStrings.GetString(305667784), micTrackBar.Value.ToString(), RegistryValueKind.DWord);
            return;
        }
        Settings.Default.micMute = true;
        micMutePictureBox.Image = Resources2.GetMicMutedImage();
        Registry.SetValue(registryKey, ResourceStrings.GetString(305667784), 0.ToString(), RegistryValueKind.DWord);
    }

    private void VolumeMute_MouseHover(object sender, EventArgs e)
    {
        volumeMutePictureBox.Cursor = Cursors.Hand;
    }

    private void MicMute_MouseHover(object sender, EventArgs e)
    {
        micMutePictureBox.Cursor = Cursors.Hand;
    }

    private void LinkPictureBox_MouseHover(object sender, EventArgs e)
    {
        linkPictureBox.Cursor = Cursors.Hand;
    }

    private void FirstFileTypeRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        Settings.Default.FileType = ResourceStrings.GetString(305667832);
    }

    private void SecondFileTypeRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        Settings.Default.FileType = ResourceStrings.GetString(305664226);
    }

    private void ThirdFileTypeRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        Settings.Default.FileType = ResourceStrings.GetString(305659920);
    }

    /// <summary>
    /// Public entry points that check the control's enabled state and post its click with
    /// BeginInvoke, so the handler runs on the UI thread.
    /// </summary>
    public void TryEnableStart()
    {
        if (startButton.Enabled)
        {
            BeginInvoke(new MethodInvoker(PressStart));
        }
    }

    public void TryEnableStop()
    {
        if (stopButton.Enabled)
        {
            BeginInvoke(new MethodInvoker(PressStop));
        }
    }

    public void TryToggleVolumeMute()
    {
        if (volumeMutePictureBox.Enabled)
        {
            BeginInvoke(new MethodInvoker(PressVolumeMute));
        }
    }

    public void TryToggleMicMute()
    {
        if (micMutePictureBox.Enabled)
        {
            BeginInvoke(new MethodInvoker(PressMicMute));
        }
    }

    /// <summary>
    /// Posts a click for each enabled, unmuted input; with the flag false, the mute handler mutes
    /// that input and writes 0.
    /// </summary>
    public void RefreshMuteIcons()
    {
        if (micMutePictureBox.Enabled && !Settings.Default.micMute)
        {
            BeginInvoke(new MethodInvoker(PressMicMuteForRefresh));
        }
        if (volumeMutePictureBox.Enabled && !Settings.Default.volMute)
        {
            BeginInvoke(new MethodInvoker(PressVolumeMuteForRefresh));
        }
    }

    private void ToolsMenuItem_Click(object sender, EventArgs e)
    {
        toolsForm.Show();
    }

    private void StreamSettingsButton_Click(object sender, EventArgs e)
    {
        streamServiceForm.Show();
    }

    private void StreamServiceMenuItem_Click(object sender, EventArgs e)
    {
        streamServiceForm.Show();
    }

    /// <summary>
    /// Clears the persisted statistics. SessionCount restarts at 1 because UpdateStatistics treats
    /// it as one more than the number of recorded sessions.
    /// </summary>
    private void ResetStatisticsButton_Click(object sender, EventArgs e)
    {
        Settings.Default.MaxViewer = 0;
        Settings.Default.LastBandwidth = ResourceStrings.GetString(305667084);
        Settings.Default.AvgBitrate = ResourceStrings.GetString(305667084);
        Settings.Default.AvgFPS = ResourceStrings.GetString(305667084);
        Settings.Default.SessionCount = 1;
        Settings.Default.TotalSession = TimeSpan.Zero;
        Settings.Default.LongSession = TimeSpan.Zero;
        Settings.Default.TotalBandwidth = 0L;
        UpdateStatistics(false);
    }

    private void ShowStreamingState()
    {
        stateLabel.Text = ResourceStrings.GetString(305659918);
    }

    private void ShowRecordingState()
    {
        stateLabel.Text = ResourceStrings.GetString(305659958);
    }

    private void ShowOfflineState()
    {
        stateLabel.Text = ResourceStrings.GetString(305659998);
    }

    /// <summary>
    /// InvokeOnClick raises Click directly, so the Stop handler runs even while the button is
    /// disabled.
    /// </summary>
    private void PressStopAfterRelayFailure()
    {
        InvokeOnClick(stopButton, EventArgs.Empty);
    }

    /// <summary>
    /// Posted from FfmpegWorker_RunWorkerCompleted; ends the relay's wait loop.
    /// </summary>
    private void CancelRelay()
    {
        relayWorker.CancelAsync();
    }

    private void PressStopAfterError()
    {
        InvokeOnClick(stopButton, EventArgs.Empty);
    }

    private void ShowStreamTime()
    {
        streamTimeLabel.Text = ResourceStrings.GetString(305659968) + FormatDuration(streamDuration);
    }

    private void ShowDroppedFrames()
    {
        droppedFramesLabel.Text = string.Concat(ResourceStrings.GetString(305660011), droppedFrames);
    }

    private void ShowStreamBandwidth()
    {
        bandwidthLabel.Text = ResourceStrings.GetString(305664549) + FormatBytes(bandwidth);
    }

    private void ShowRecordBandwidth()
    {
        bandwidthLabel.Text = ResourceStrings.GetString(305664588) + FormatBytes(bandwidth);
    }

    /// <summary>
    /// Update sequence. It closes the tools and the form, runs a cleanup program and waits for it,
    /// backs up two files that the constructor restores at next start, then starts the updater.
    /// </summary>
    private void RunUpdate()
    {
        CloseCaptureTools();
        Close();
        Process cleanup = new Process();
        cleanup.StartInfo.FileName = ResourceStrings.GetString(305660818);
        cleanup.StartInfo.UseShellExecute = false;
        cleanup.StartInfo.CreateNoWindow = true;
        cleanup.StartInfo.RedirectStandardOutput = false;
        cleanup.StartInfo.Verb = ResourceStrings.GetString(305675119);
        cleanup.Start();
        cleanup.WaitForExit();
        cleanup.Close();
        if (!File.Exists(ResourceStrings.GetString(305667928)))
        {
            File.Copy(ResourceStrings.GetString(305667904), ResourceStrings.GetString(305667928));
        }
        if (!File.Exists(ResourceStrings.GetString(305667938)))
        {
            File.Copy(ResourceStrings.GetString(305667722), ResourceStrings.GetString(305667938));
        }
        Process updater = new Process();
        updater.StartInfo.FileName = ResourceStrings.GetString(305667612);
        updater.StartInfo.UseShellExecute = false;
        updater.StartInfo.CreateNoWindow = true;
        updater.StartInfo.RedirectStandardOutput = false;
        updater.StartInfo.Verb = ResourceStrings.GetString(305675119);
        updater.Start();
    }

    private void PressStart()
    {
        InvokeOnClick(startButton, EventArgs.Empty);
    }

    private void PressStop()
    {
        InvokeOnClick(stopButton, EventArgs.Empty);
    }

    private void PressVolumeMute()
    {
        InvokeOnClick(volumeMutePictureBox, EventArgs.Empty);
    }

    private void PressMicMute()
    {
        InvokeOnClick(micMutePictureBox, EventArgs.Empty);
    }

    private void PressMicMuteForRefresh()
    {
        InvokeOnClick(micMutePictureBox, EventArgs.Empty);
    }

    private void PressVolumeMuteForRefresh()
    {
        InvokeOnClick(volumeMutePictureBox, EventArgs.Empty);
    }

    private sealed partial class ViewerCountState
    {
        /// <summary>
        /// Viewer count for one poll, carried to the UI thread with the form it updates.
        /// </summary>
        public int Count;
        public MainForm Form;

        public void ShowViewerCount()
        {
            Form.stateLabel.Text = Count.ToString();
        }
    }

    private sealed partial class StreamStatsState
    {
        /// <summary>
        /// Values from one status-line comparison, kept so the UI-thread methods below can compute
        /// rates after the stderr thread moves on.
        /// </summary>
        public string CurrentFrame;
        public string PreviousFrame;
        public string PreviousBandwidth;
        public int ElapsedMilliseconds;
        public MainForm Form;

        /// <summary>
        /// Frames per second over the interval: 100→158 in 2000 ms gives 58*1000/2000 = 29.
        /// </summary>
        public void ShowFrameRate()
        {
            Form.frameInfoLabel.Text = ((Convert.ToInt32(CurrentFrame) - Convert.ToInt32(PreviousFrame)) * 1000 / ElapsedMilliseconds).ToString();
        }

        /// <summary>
        /// Bandwidth change ×8 per second: 250000→500000 in 2000 ms gives 250000*8*1000/2000 =
        /// 1000000. The product is an int, so a change above 268435 exceeds Int32.MaxValue before
        /// the division.
        /// </summary>
        public void ShowBitrate()
        {
            Form.rateInfoLabel.Text = ((Convert.ToInt32(Form.bandwidth) - Convert.ToInt32(PreviousBandwidth)) * 8 * 1000 / ElapsedMilliseconds).ToString();
        }
    }

    /// <summary>
    /// Delegate type for a callback that receives one float level.
    /// </summary>
    private delegate void LevelChangedHandler(float level);
}
