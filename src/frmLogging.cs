/*
 * Runs a live logging session with a sonic receiver on USB. After Start sends one-byte commands
 * through tUSBCmds, a 100 ms timer takes the lines the USB layer has buffered. Tag lines, whose
 * field 5 contains 'G', go to ProcessTagInput and the rest to ProcessNonTagInput. Tag lines fill
 * the current-reading boxes, are written to a CSV log with optional GPS cells, and merge into the
 * grid as one row per code or as a running list. A 2.5 s timer reads GPS sentences from a serial
 * port and keeps the last fix for the log. Settings are read from the current user's registry at
 * construction and saved after each menu change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SonicRecAdministration;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// Holds the session state that the handlers share. iRow must equal the number of grid rows in
    /// use. The log writer is open only between LogFileInit and a close. sGpsParsedSentence carries
    /// the latest GPS fields from timerGPS_Tick to ProcessTagInput. Whether btnStop is visible
    /// doubles as the running flag, because both timer handlers re-enable themselves only while it
    /// is shown.
    /// </summary>
    public class frmLogging : Form
    {
        /// <summary>
        /// Chooses what the grid and the current-reading row show for a tag's bit timing. Menu
        /// clicks and RegistryRetrieve set it; ScreenSetup and UpdateCurrentTagReading read it.
        /// </summary>
        public eFreqDisplayType FreqDisplayType;
        /// <summary>
        /// Clock hour seen at the last tick; timer1_Tick compares it with the current hour to
        /// decide when to start a new log file.
        /// </summary>
        private int iOldHr;
        /// <summary>
        /// Loaded on the first paint call and reused for every later header paint.
        /// </summary>
        private Image speakerIcon;
        /// <summary>
        /// Number of grid rows in use. It is the index given to the next new row and the bound of
        /// every row loop, so it must be reset whenever the rows are cleared.
        /// </summary>
        private int iRow;
        /// <summary>
        /// Counts timer1 ticks between full repaints of the form.
        /// </summary>
        public int iTickCnt;
        /// <summary>
        /// The USB line being processed, with brackets removed; txtBxRxData shows it, and that
        /// box's text is what the log receives.
        /// </summary>
        private string sCurDataLine;
        /// <summary>
        /// Full path of the open log, built by SelectTextFile.
        /// </summary>
        private string strLogCsvFile;
        /// <summary>
        /// Set at Start; timer1_Tick subtracts it from the clock for the elapsed-time label.
        /// </summary>
        public DateTime dtStarttime;
        /// <summary>
        /// The log stream and its writer are opened together by LogFileInit and closed together on
        /// rollover, on stop, when the log option is unchecked, and on disposal.
        /// </summary>
        private FileStream fsLogData;
        private StreamWriter wLogData;
        /// <summary>
        /// Supplies the port names for the GPS Port submenu.
        /// </summary>
        public tComPortList serPorts;
        private frmLogging.tFilterParams Filter;
        private frmLogging.tGpsParams Gps;
        /// <summary>
        /// Session length, recomputed at the start of each tick.
        /// </summary>
        public TimeSpan interval;
        /// <summary>
        /// One menu item per entry of serPorts.strComPorts, in the same order.
        /// </summary>
        private ToolStripMenuItem[] ToolStripMnuItmsGpsComPorts;
        /// <summary>
        /// Command wrapper around UsbDevice; it holds the buffered input lines that timer1_Tick
        /// drains.
        /// </summary>
        private tUSBCmds UsbCmds;
        private tUsbDevice UsbDevice;

        /// <summary>
        /// The controls below are created, laid out and wired in InitializeComponent.
        /// </summary>
        private DataGridView dataGridViewTags;
        public Button btnStart;
        public Button btnStop;
        public Button btnExit;
        private Label lblRecSerNum;
        private TextBox txtSerNum;
        private System.Windows.Forms.Timer timer1;
        private Label lblFileName;
        private TextBox txtBxRxData;
        private Label lblTilt;
        private TextBox txtTilt;
        private Label lblVBatt;
        private TextBox txtBattV;
        private TextBox txtTemp;
        private Label lblTemp;
        private TextBox txtPress;
        private Label lblPress;
        private TextBox txtDate;
        private Label lblDate;
        private TextBox txtTime;
        private Label lblTime;
        private Panel panel1;
        private Label lblStatus;
        private Label lblFifteenSecUpdate;
        private Label lblCFNote;
        private TextBox txtG72;
        private TextBox txtCode;
        private TextBox txtCrc;
        private TextBox txtBitPrd;
        private TextBox txtThreshold;
        private TextBox txtSigStrength;
        private TextBox txtTOA;
        private Label lblCurTag;
        private PictureBox pictureBox1;
        private MenuStrip menuStrip1;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLblStartTime;
        private ToolStripStatusLabel toolStripStatusStartTime;
        private ToolStripStatusLabel toolStripStatusLblElapsedTime;
        private ToolStripStatusLabel toolStripStatusElapsedTime;
        private ToolStripStatusLabel toolStripStatusFilterStatus;
        private ToolStripStatusLabel toolStripStatusLblLogFile;
        private ToolStripStatusLabel toolStripStatusLogFileName;
        private ToolStripStatusLabel toolStripStatusFilterLbl;
        private ToolStripMenuItem ToolStripMnuItmSettings;
        private ToolStripMenuItem ToolStripMnuItmUseLogFile;
        private ToolStripStatusLabel toolStripStatusErrLbl;
        private ToolStripStatusLabel toolStripStatusErr;
        private Panel panel2;
        private Label lblHistory;
        private Label lblBattUsage;
        private TextBox txtBattUsage;
        private TextBox txtDetectThisHr;
        private Label lblDetThisHr;
        private TextBox txtSinceStartup;
        private Label lblDetSinceStartup;
        private Label lblDetections;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem ToolStripMnuItmSummarizeData;
        private ToolStripMenuItem ToolStripMnuItmFilter;
        private ToolStripMenuItem ToolStripMnuItmFilterParams;
        private ToolStripMenuItem ToolStripMnuItmDisplayBitPrd;
        private ToolStripMenuItem ToolStripMnuItmDisplayFreq;
        private ToolStripMenuItem ToolStripMnuItmDisplayCRC;
        private ToolStripMenuItem ToolStripMnuItmHourly;
        private ToolStripMenuItem ToolStripMnuItmAppendGpsData;
        private ToolStripMenuItem ToolStripMnuItmGpsBaudRate;
        private ToolStripMenuItem ToolStripMnuItmGpsBaud9600;
        private ToolStripMenuItem ToolStripMnuItmGpsBaud4800;
        private ToolStripMenuItem ToolStripMnuItmGpsPort;
        private Panel panel3;
        private Label lblGPS;
        private Label lblLat;
        private TextBox txtLatitude;
        private TextBox txtLongitude;
        private Label lblLong;
        private SerialPort serialPortGps;
        private Label lblGpsBaud;
        private Label lblGpsBaudLbl;
        private Label lblGpsPort;
        private Label lblGpsPortLbl;
        /// <summary>
        /// Grid columns; code reaches their cells through each column's Name string, so those names
        /// must stay as set.
        /// </summary>
        private DataGridViewCheckBoxColumn colBeepCheckBox;
        private DataGridViewTextBoxColumn colTagPrefix;
        /// <summary>
        /// coldPrd, coldAve, coliCnt, colSeconds and colElapsed stay hidden. They hold numbers
        /// (double, or int for the count) that code reads back by direct casts, beside the text
        /// columns the user sees.
        /// </summary>
        private DataGridViewTextBoxColumn coldPrd;
        private DataGridViewTextBoxColumn coldAve;
        private DataGridViewTextBoxColumn coliCnt;
        private DataGridViewTextBoxColumn colSeconds;
        private DataGridViewTextBoxColumn colElapsed;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colCRC;
        private DataGridViewTextBoxColumn colSig;
        private DataGridViewTextBoxColumn colBit;
        private DataGridViewTextBoxColumn colFreq;
        private DataGridViewTextBoxColumn colThrshld;
        private DataGridViewTextBoxColumn colTimeOfArrival;
        private DataGridViewTextBoxColumn colLastTOA;
        private DataGridViewTextBoxColumn colPeriod;
        private DataGridViewTextBoxColumn colAvePeriod;
        private DataGridViewTextBoxColumn ColCnt;
        private Label lblGPSErr;
        private Label lblGpsAcqTime;
        private Label lblGpsTim;
        private ToolStripMenuItem ToolStripMnuItmGpsBaud115200;
        /// <summary>
        /// Multiline box that shows the most recent GPS lines received.
        /// </summary>
        private TextBox txtBxSerRxData;
        private System.Windows.Forms.Timer timerGPS;
        public Button btnRefresh;

        /// <summary>
        /// Last line read from the GPS port in the current tick.
        /// </summary>
        private string sGpsSentence = "";
        /// <summary>
        /// Minute of the last logged line without a tag code. The single space differs from any
        /// two-character minute, so the first such line is always logged.
        /// </summary>
        private string sOldMin = " ";
        /// <summary>
        /// Bit period text and derived frequency of the latest tag reading; both are copied into
        /// grid rows.
        /// </summary>
        private string sBit = "";
        private string sFreq = "";
        /// <summary>
        /// Comma fields of the last $GPRMC sentence. The 14 entries stay null until the first
        /// parse, and the null checks in timerGPS_Tick and ProcessTagInput rely on that to detect
        /// "no data yet".
        /// </summary>
        private string[] sGpsParsedSentence = new string[14];
        public DataTable dtTagData = new DataTable("Tag Data");
        private IContainer components = null;

        /// <summary>
        /// Builds the form in a fixed order. Controls come first, because RegistryRetrieve sets
        /// menu check marks. Settings come second, because AddComPortChoices compares port names
        /// with the saved Gps.sComPort. The USB wrapper is built after that. The diag string
        /// records the last step reached, so an exception shows a message naming that step and
        /// leaves the form partly set up rather than failing construction.
        /// </summary>
        public frmLogging(ref tUsbDevice _UsbDevice)
        {
            string diag = "100";
            try
            {
                serPorts = new tComPortList();
                diag = "110";
                InitializeComponent();
                diag = "120";
                RegistryRetrieve();
                diag = "130";
                if (ToolStripMnuItmAppendGpsData.Checked)
                {
                    diag = "140";
                    AddComPortChoices();
                    diag = "150";
                }
                diag = "160";
                btnStart.Visible = true;
                diag = "170";
                btnStop.Visible = false;
                btnRefresh.Visible = false;
                diag = "180";
                statusStrip.Visible = false;
                diag = "190";
                this.Refresh();
                diag = "200";
                UsbDevice = _UsbDevice;
                diag = "210";
                UsbCmds = new tUSBCmds(ref UsbDevice);
                diag = "220";
                // The wrapper gets a 5000-byte input buffer before any command is sent.
                UsbCmds.bInBuf = new byte[5000];
                diag = "230";
                // The filter label reflects the setting just read; ToolStripMnuItmFilter_Click
                // keeps it current afterwards.
                if (Filter.fFilter)
                {
                    diag = "240";
                    toolStripStatusFilterStatus.Text = "Filtered";
                    diag = "250";
                }
                else
                {
                    toolStripStatusFilterStatus.Text = "Unfiltered";
                    diag = "260";
                }
                ScreenSetup();
                diag = "270";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error frmLogging 100: " + ex.Message + " Diag = " + diag, "GALVEFEN Trident Receiver SR Series Status Box");
            }
        }

        /// <summary>
        /// Releases the components, the USB wrapper and the log file, writer before stream. This
        /// happens only when disposing is true and components is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                if (components != null)
                {
                    components.Dispose();
                    UsbCmds.Dispose();
                }
                if (wLogData != null)
                {
                    wLogData.Close();
                    fsLogData.Close();
                }
            }
            base.Dispose(disposing);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empties the grid and resets iRow together, since every row loop and the index of the
        /// next new row depend on iRow matching the row count. The USB flush runs at highest thread
        /// priority, and the priority goes back to Normal right after.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            dataGridViewTags.Rows.Clear();
            iRow = 0;
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            UsbCmds.FlushUsbBuffer();
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        }

        /// <summary>
        /// Starts a session in this order: show the panels and status strip, record the start time,
        /// check the device id, open the log file and GPS port when chosen, send the start bytes,
        /// and only then enable both timers. Each failure path restores the idle buttons so the
        /// user can retry.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // 76 is the default start byte. With GPS appending, 71 goes out first and 76 follows
            // in a second send.
            byte startCommand = 76;
            dataGridViewTags.Rows.Clear();
            panel1.Visible = true;
            panel2.Visible = true;
            panel3.Visible = false;
            statusStrip.Visible = true;
            txtBxSerRxData.Text = "";
            txtBxSerRxData.Visible = false;
            // Setting iOldHr to the current hour keeps the first tick from treating the start as
            // an hour change and rolling the log file.
            dtStarttime = DateTime.Now;
            iOldHr = DateTime.Now.Hour;
            btnStart.Visible = false;
            btnStop.Visible = true;
            btnRefresh.Visible = true;
            btnExit.Visible = false;
            this.Refresh();
            txtSerNum.Text = UsbDevice.sDeviceId;
            // A device id holding four spaces is taken as no answer from the receiver. The message
            // mentions a lost USB connection when the device handle is zero, and the form then
            // closes.
            if (txtSerNum.Text.Contains("    "))
            {
                string lostMsg = "";
                if (UsbCmds.hUsbDevice == IntPtr.Zero)
                {
                    lostMsg = "USB connection lost. ";
                }
                MessageBox.Show("Error the Logging Start Command was not received! " + lostMsg + "(btnStart 220)", "GALVEFEN Trident Receiver SR Series Status Box");
                btnStart.Visible = true;
                btnStop.Visible = false;
                btnRefresh.Visible = false;
                btnExit.Visible = true;
                this.Refresh();
                Close();
                return;
            }

            // LogFileInit writes the header here, so whether the GPS columns appear depends on
            // Gps.fActive at this moment.
            if (ToolStripMnuItmUseLogFile.Checked)
            {
                LogFileInit();
                if (Gps.fActive)
                {
                    startCommand = 71;
                    // A port opened earlier, as by Use a log file, is closed before it is opened anew.
                    serialPortGps.Close();
                    // The port uses 8 data bits, no parity and one stop bit. The 250 ms read
                    // timeout limits how long a ReadLine in timerGPS_Tick can hold the UI thread.
                    serialPortGps = new SerialPort(Gps.sComPort, Gps.iBaud, Parity.None, 8, StopBits.One);
                    serialPortGps.ReadTimeout = 250;
                    serialPortGps.WriteTimeout = 5500;
                    try
                    {
                        serialPortGps.Open();
                        lblGPSErr.Text = "";
                    }
                    catch (Exception)
                    {
                        // One retry closes and reopens the port. A second failure turns GPS
                        // appending off in both the flag and the menu, so later ticks and log
                        // lines leave GPS out.
                        try
                        {
                            serialPortGps.Close();
                            serialPortGps.Open();
                            lblGPSErr.Text = "";
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error btnStart 200 - Opening Gps Com Port: " + ex.Message + " - Com Port will be closed!", "GALVEFEN Trident Receiver SR Series Status Box");
                            Gps.fActive = false;
                            lblGPSErr.Text = "Port Closed";
                            ToolStripMnuItmAppendGpsData.Checked = false;
                            serialPortGps.Close();
                        }
                    }
                    // The GPS panel shows the baud rate and port in use.
                    lblGpsBaud.Text = Convert.ToString(Gps.iBaud);
                    lblGpsPort.Text = Gps.sComPort;
                    panel3.Visible = true;
                    txtBxSerRxData.Visible = true;
                }
            }
            this.Refresh();
            // A nonzero result from CmdSendOneByteCommand counts as failure. Unlike the device id
            // check, this path keeps the form open: it closes the log writer and GPS port and
            // returns to the idle buttons.
            if (UsbCmds.CmdSendOneByteCommand(startCommand) > 0)
            {
                string lostMsg = "";
                if (UsbCmds.hUsbDevice == IntPtr.Zero)
                {
                    lostMsg = " USB connection lost.";
                }
                MessageBox.Show("Error the Logging Start Command was not received! " + lostMsg + "(btnStart 210)", "GALVEFEN Trident Receiver SR Series Status Box");
                wLogData?.Close();
                serialPortGps.Close();
                btnStart.Visible = true;
                btnStop.Visible = false;
                btnRefresh.Visible = false;
                btnExit.Visible = true;
                this.Refresh();
                return;
            }

            if (Gps.fActive)
            {
                // Second send, reached only when the first byte was 71; it fails the same way as
                // the first.
                if (UsbCmds.CmdSendOneByteCommand(76) > 0)
                {
                    string lostMsg = "";
                    if (UsbCmds.hUsbDevice == IntPtr.Zero)
                    {
                        lostMsg = " USB connection lost.";
                    }
                    MessageBox.Show("Error the Logging Start Command was not received! " + lostMsg + "(btnStart 210)", "GALVEFEN Trident Receiver SR Series Status Box");
                    wLogData?.Close();
                    serialPortGps.Close();
                    btnStart.Visible = true;
                    btnStop.Visible = false;
                    btnRefresh.Visible = false;
                    btnExit.Visible = true;
                    this.Refresh();
                    return;
                }
            }
            toolStripStatusStartTime.Text = DateTime.Now.ToLongTimeString();
            this.Refresh();
            // The timers are enabled before CmdOpen. WinForms timer ticks arrive through the
            // message loop, so none is handled while this handler runs unless a called method
            // pumps messages. iRow is reset to match the grid cleared at the top.
            timer1.Enabled = true;
            timer1.Interval = 100;
            iTickCnt = 0;
            timer1.Start();
            timerGPS.Enabled = true;
            timerGPS.Interval = 2500;
            timerGPS.Start();
            iRow = 0;
            UsbCmds.CmdOpen();
        }

        /// <summary>
        /// StopLogging stops both timers and sends the stop byte before the buffer flush, so no
        /// tick reads USB lines during the flush. Hiding btnStop keeps any tick already in progress
        /// from re-enabling its timer.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            StopLogging();
            UsbCmds.FlushUsbBuffer();
            txtBxSerRxData.Visible = false;
            btnStart.Visible = true;
            btnStop.Visible = false;
            btnRefresh.Visible = false;
            btnExit.Visible = true;
            this.Refresh();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        /// <summary>
        /// The copy menu is attached only after a click made while cells are selected; once
        /// attached it stays.
        /// </summary>
        private void dataGridViewTags_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridViewTags.SelectedCells.Count > 0)
                dataGridViewTags.ContextMenuStrip = contextMenuStrip1;
        }

        /// <summary>
        /// Draws the speaker icon over the header of column 0, the beep column. The file at this
        /// fixed path must exist, because it is loaded on the first paint call and kept.
        /// </summary>
        private void dataGridViewTags_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (speakerIcon == null) speakerIcon = Image.FromFile("c:\\GarvaRio, Inc\\GALVEFEN Trident Receiver\\Graphics\\SpeakerIcon.png");
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
                e.Graphics.DrawImage(speakerIcon, e.CellBounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closing always runs StopLogging, so the stop byte is sent and the log is ended even when
        /// the window closes mid-session. It also runs when no session was started.
        /// </summary>
        private void frmLogging_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopLogging();
        }

        /// <summary>
        /// Reads the GPS port and mirrors each received line in txtBxSerRxData. Once a line holding
        /// $GPRMC arrives, it parses time, latitude and longitude into the GPS panel and into
        /// sGpsParsedSentence. Work happens only while a log file is used and GPS is active. The
        /// timer is off during the work because Application.DoEvents in the read loop could
        /// otherwise start a nested tick.
        /// </summary>
        private void timerGPS_Tick(object sender, EventArgs e)
        {
            int lineCount = 0;
            int firstLine = 0;
            timerGPS.Enabled = false;
            if (ToolStripMnuItmUseLogFile.Checked)
            {
                if (Gps.fActive)
                {
                    try
                    {
                        sGpsSentence = "";
                        // The loop stops as soon as a $GPRMC line is read or 6 or fewer bytes are
                        // waiting. Other sentences are consumed and only displayed. A ReadLine
                        // timeout throws into the catch below.
                        while (serialPortGps.BytesToRead > 6 && !sGpsSentence.Contains("$GPRMC"))
                        {
                            sGpsSentence = serialPortGps.ReadLine();
                            // Doubled carriage returns and the ",[[" marker are removed before the
                            // length check and display.
                            sGpsSentence = sGpsSentence.Replace("\r\r", "");
                            sGpsSentence = sGpsSentence.Replace(",[[", "");
                            Application.DoEvents();
                            if (sGpsSentence.Length > 6)
                            {
                                // The display keeps only a short tail. The text is split at
                                // carriage returns and pieces of 6 or fewer characters are
                                // dropped. With 6 or more pieces, the loop starts at lineCount - 6
                                // and stops before index 6. The new sentence is then appended.
                                string[] shownLines = txtBxSerRxData.Text.Split('\r');
                                txtBxSerRxData.Text = "";
                                lineCount = shownLines.Count();
                                firstLine = 0;
                                if (lineCount >= 6)
                                {
                                    firstLine = lineCount - 6;
                                    lineCount = 6;
                                }
                                for (int i = firstLine; i < lineCount; i++)
                                {
                                    if (shownLines[i].Length > 6)
                                    {
                                        shownLines[i] = shownLines[i].Replace("\n", "");
                                        txtBxSerRxData.Text += shownLines[i] + "\r\n";
                                    }
                                }
                                txtBxSerRxData.Text += sGpsSentence + "\r\n";
                                txtBxSerRxData.Refresh();
                            }
                        }
                        // If this tick read no $GPRMC sentence, sGpsParsedSentence keeps the
                        // previous fix and the timer is re-enabled for another try.
                        if (!sGpsSentence.Contains("$GPRMC"))
                        {
                            timerGPS.Enabled = true;
                            return;
                        }
                        // One line can hold several sentences joined by '$'. Splitting removes the
                        // '$', so field 0 of the kept piece is "GPRMC". If several pieces contain
                        // GPRMC, the last one wins.
                        string[] sentences = sGpsSentence.Split('$');
                        foreach (string sentence in sentences)
                        {
                            if (sentence.Contains("GPRMC"))
                            {
                                sGpsParsedSentence = sentence.Split(',');
                            }
                        }
                        // In the usual layout, field 1 is hhmmss UTC, field 2 the status, fields 3
                        // to 6 latitude, hemisphere, longitude and hemisphere, and field 9 the
                        // ddmmyy date; "A" marks a valid fix. The else branch reads the status
                        // from field 1, the position from fields 2 to 5 and the date from field 6.
                        if (sGpsParsedSentence[2] != null)
                        {
                            if (sGpsParsedSentence[2].Contains("A"))
                            {
                                int hour = Convert.ToInt16(sGpsParsedSentence[1].Substring(0, 2));
                                int minute = Convert.ToInt16(sGpsParsedSentence[1].Substring(2, 2));
                                int second = Convert.ToInt16(sGpsParsedSentence[1].Substring(4, 2));
                                int day = Convert.ToInt16(sGpsParsedSentence[9].Substring(0, 2));
                                int month = Convert.ToInt16(sGpsParsedSentence[9].Substring(2, 2));
                                int year = Convert.ToInt16(sGpsParsedSentence[9].Substring(4, 2));
                                // Only the local clock time from ToLocalTime reaches the label.
                                // ProcessTagInput later writes that same label text to the log as
                                // the fix time.
                                DateTime fixUtc = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
                                DateTime fixLocal = fixUtc.ToLocalTime();
                                lblGpsAcqTime.Text = fixLocal.ToLongTimeString();
                                // Each box gets a value and its hemisphere joined by a comma,
                                // which becomes two CSV cells in the log.
                                txtLatitude.Text = sGpsParsedSentence[3] + "," + sGpsParsedSentence[4];
                                txtLongitude.Text = sGpsParsedSentence[5] + "," + sGpsParsedSentence[6];
                            }
                            else if (sGpsParsedSentence[1].Contains("A"))
                            {
                                int hour = Convert.ToInt16(sGpsParsedSentence[1].Substring(0, 2));
                                int minute = Convert.ToInt16(sGpsParsedSentence[1].Substring(2, 2));
                                int second = Convert.ToInt16(sGpsParsedSentence[1].Substring(4, 2));
                                int day = Convert.ToInt16(sGpsParsedSentence[6].Substring(0, 2));
                                int month = Convert.ToInt16(sGpsParsedSentence[6].Substring(2, 2));
                                int year = Convert.ToInt16(sGpsParsedSentence[6].Substring(4, 2));
                                DateTime fixUtc = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
                                DateTime fixLocal = fixUtc.ToLocalTime();
                                lblGpsAcqTime.Text = fixLocal.ToLongTimeString();
                                txtLatitude.Text = sGpsParsedSentence[2] + "," + sGpsParsedSentence[3];
                                txtLongitude.Text = sGpsParsedSentence[4] + "," + sGpsParsedSentence[5];
                            }
                            lblGPSErr.Text = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Read timeouts and parse errors from short fields appear in the GPS error
                        // label; the timer keeps running.
                        lblGPSErr.Text = ex.Message;
                    }
                    lblGPSErr.Refresh();
                    txtLatitude.Refresh();
                    txtLongitude.Refresh();
                }
            }
            // Re-enabling follows btnStop, so the timer stays off once logging has stopped.
            timerGPS.Enabled = btnStop.Visible;
        }

        /// <summary>
        /// Main 100 ms tick. It rolls the log file at hour or day boundaries, updates the elapsed
        /// time, takes the batch of lines the USB layer has buffered, and passes each line to
        /// ProcessTagInput or ProcessNonTagInput. The timer is disabled for the duration because
        /// the handler calls Application.DoEvents, which would otherwise let another tick start
        /// inside this one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int hour;
            string[] fields;
            interval = DateTime.Now - dtStarttime;
            timer1.Enabled = false;
            iTickCnt++;
            hour = DateTime.Now.Hour;
            if (ToolStripMnuItmUseLogFile.Checked)
            {
                // Any exception in the rollover, such as a writer that is already closed, is
                // caught and ignored so the lines below are still processed.
                try
                {
                    // In hourly mode, any change of the clock hour ends the current file with a
                    // File End line and opens a new one. For example, iOldHr 13 and hour 14 rolls
                    // the file and sets iOldHr to 14. The new name carries the current date and
                    // minute from SelectTextFile.
                    if (ToolStripMnuItmHourly.Checked)
                    {
                        if (hour != iOldHr)
                        {
                            wLogData.WriteLine("File End: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                            wLogData.Close();
                            fsLogData.Close();
                            wLogData.Dispose();
                            fsLogData.Dispose();
                            LogFileInit();
                            iOldHr = hour;
                        }
                    }
                    else
                    {
                        // Daily mode starts a new file only when the clock hour reads 0 and
                        // differs from iOldHr, which follows every other hour.
                        if (hour == 0 && hour != iOldHr)
                        {
                            wLogData.WriteLine("File End: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                            wLogData.Close();
                            fsLogData.Close();
                            wLogData.Dispose();
                            fsLogData.Dispose();
                            LogFileInit();
                            iOldHr = hour;
                        }
                        else
                        {
                            iOldHr = hour;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Elapsed time shows as hours, minutes and seconds without zero padding: 1 h 2 min 5 s
            // gives "1:2:5". The label is not rewritten on ticks whose Seconds part is 0, and
            // Hours wraps after a day.
            if (interval.Seconds > 0)
            {
                toolStripStatusElapsedTime.Text = interval.Hours.ToString() + ":";
                toolStripStatusElapsedTime.Text += interval.Minutes.ToString() + ":";
                toolStripStatusElapsedTime.Text += interval.Seconds.ToString();
            }
            Thread.Sleep(10);
            // Lines are taken through a handshake. The control is set to Pause, and the loop
            // waits, pumping messages, until the value is no longer Pause. The lines are then
            // copied, the buffer is replaced by a fresh 2000-slot array and the count is reset,
            // all before Run is set again. Only the first lineCount entries of the copy are
            // processed.
            if (UsbCmds.iUSBLineNum > 0)
            {
                UsbCmds.UsbFilestreamControl = tUSBCmds.eUSBDataLogControl.Pause;
                while (UsbCmds.UsbFilestreamControl == tUSBCmds.eUSBDataLogControl.Pause)
                {
                    Thread.Sleep(2);
                    Application.DoEvents();
                }
                string[] lines = new string[UsbCmds.sUsbInLines.Length];
                int lineCount = UsbCmds.iUSBLineNum;
                UsbCmds.sUsbInLines.CopyTo(lines, 0);
                UsbCmds.sUsbInLines = new string[2000];
                UsbCmds.iUSBLineNum = 0;
                UsbCmds.UsbFilestreamControl = tUSBCmds.eUSBDataLogControl.Run;
                // Brackets are removed and the line is split at commas; a field 5 containing 'G'
                // marks a tag line. If Stop was clicked during an earlier DoEvents, the rest of
                // the batch is dropped and the method returns with the timer off. A line with
                // fewer than six fields throws and is skipped by the empty catch.
                for (int i = 0; i < lineCount; i++)
                {
                    sCurDataLine = lines[i];
                    try
                    {
                        sCurDataLine = sCurDataLine.Replace("[", "").Replace("]", "");
                        txtBxRxData.Text = sCurDataLine;
                        fields = sCurDataLine.Split(',');
                        if (!btnStop.Visible) return;
                        if (!fields[5].Contains('G'))
                        {
                            ProcessNonTagInput(sCurDataLine);
                        }
                        else
                        {
                            ProcessTagInput(fields);
                        }
                        Application.DoEvents();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Repaints come 17 ticks apart, so the whole form is redrawn about every 1.7 s at the
            // nominal interval, at highest thread priority.
            if (iTickCnt > 16)
            {
                Thread.CurrentThread.Priority = ThreadPriority.Highest;
                this.Refresh();
                iTickCnt = 0;
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }
            // Stop may have been clicked during DoEvents; the timer then stays off.
            timer1.Enabled = btnStop.Visible;
        }

        /// <summary>
        /// CheckOnClick has already toggled the item when Click runs. Checking bit period unchecks
        /// frequency, so at most one is on; when both end up unchecked, nothing is shown.
        /// ScreenSetup applies the choice to the grid columns and RegistrySave stores it by name.
        /// </summary>
        private void ToolStripMnuItmDisplayBitPrd_Click(object sender, EventArgs e)
        {
            if (ToolStripMnuItmDisplayBitPrd.Checked)
            {
                FreqDisplayType = eFreqDisplayType.DisplayBitPeriod;
                ToolStripMnuItmDisplayFreq.Checked = false;
            }
            else if (!ToolStripMnuItmDisplayFreq.Checked)
            {
                FreqDisplayType = eFreqDisplayType.DisplayNothing;
            }
            ScreenSetup();
            RegistrySave();
        }

        /// <summary>
        /// The CRC column shows only in list mode with Display CRC checked; summary mode always
        /// hides it.
        /// </summary>
        private void ToolStripMnuItmDisplayCRC_Click(object sender, EventArgs e)
        {
            colCRC.Visible = false;
            if (!ToolStripMnuItmSummarizeData.Checked)
            {
                if (ToolStripMnuItmDisplayCRC.Checked)
                {
                    colCRC.Visible = true;
                }
            }
            RegistrySave();
        }

        private void ToolStripMnuItmDisplayFreq_Click(object sender, EventArgs e)
        {
            if (ToolStripMnuItmDisplayFreq.Checked)
            {
                FreqDisplayType = eFreqDisplayType.DisplayFreq;
                ToolStripMnuItmDisplayBitPrd.Checked = false;
            }
            else if (!ToolStripMnuItmDisplayBitPrd.Checked)
            {
                FreqDisplayType = eFreqDisplayType.DisplayNothing;
            }
            ScreenSetup();
            RegistrySave();
        }

        /// <summary>
        /// The new state is applied to every row in use, so rows hidden earlier reappear when
        /// filtering is turned off.
        /// </summary>
        private void ToolStripMnuItmFilter_Click(object sender, EventArgs e)
        {
            Filter.fFilter = ToolStripMnuItmFilter.Checked;
            RegistrySave();
            if (Filter.fFilter)
            {
                toolStripStatusFilterStatus.Text = "Filtered";
            }
            else
            {
                toolStripStatusFilterStatus.Text = "Unfiltered";
            }
            for (int i = 0; i < iRow; i++)
            {
                HideFilteredHits(i);
            }
        }

        /// <summary>
        /// The dialog runs modally. RegistryRetrieve then reloads every setting from the registry,
        /// including the filter periods and flags.
        /// </summary>
        private void ToolStripMnuItmFilterParams_Click(object sender, EventArgs e)
        {
            frmFilterParameters filterForm = new frmFilterParameters();
            filterForm.ShowDialog();
            filterForm.Dispose();
            RegistryRetrieve();
        }

        /// <summary>
        /// The flag follows the menu check. The panel and GPS text box change at once only while
        /// timerGPS is enabled, that is, during a session; otherwise btnStart shows them. The port
        /// is neither opened nor closed here.
        /// </summary>
        private void ToolStripMnuItmAppendGpsData_Click(object sender, EventArgs e)
        {
            try
            {
                if (ToolStripMnuItmAppendGpsData.Checked)
                {
                    Gps.fActive = true;
                    AddComPortChoices();
                }
                else
                {
                    Gps.fActive = false;
                }
                if (timerGPS.Enabled)
                {
                    panel3.Visible = Gps.fActive;
                    txtBxSerRxData.Visible = Gps.fActive;
                }
                RegistrySave();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ToolStripMnuItmAppendGpsData Click 100: " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
        }

        /// <summary>
        /// Each baud item unchecks the other two and updates the label and Gps. It also sets the
        /// port's BaudRate, which SerialPort applies at once when the port is open.
        /// </summary>
        private void ToolStripMnuItmGpsBaud115200_Click(object sender, EventArgs e)
        {
            ToolStripMnuItmGpsBaud9600.Checked = false;
            ToolStripMnuItmGpsBaud4800.Checked = false;
            ToolStripMnuItmGpsBaud115200.Checked = true;
            lblGpsBaud.Text = "115200";
            Gps.iBaud = 115200;
            serialPortGps.BaudRate = 115200;
            RegistrySave();
        }

        private void ToolStripMnuItmGpsBaud4800_Click(object sender, EventArgs e)
        {
            ToolStripMnuItmGpsBaud9600.Checked = false;
            ToolStripMnuItmGpsBaud4800.Checked = true;
            ToolStripMnuItmGpsBaud115200.Checked = false;
            lblGpsBaud.Text = "4800";
            Gps.iBaud = 4800;
            serialPortGps.BaudRate = 4800;
            RegistrySave();
        }

        private void ToolStripMnuItmGpsBaud9600_Click(object sender, EventArgs e)
        {
            ToolStripMnuItmGpsBaud9600.Checked = true;
            ToolStripMnuItmGpsBaud4800.Checked = false;
            ToolStripMnuItmGpsBaud115200.Checked = false;
            lblGpsBaud.Text = "9600";
            Gps.iBaud = 9600;
            serialPortGps.BaudRate = 9600;
            RegistrySave();
        }

        /// <summary>
        /// This handler is also attached to the Port parent item, so sender can be that item; that
        /// click checks Append GPS Data and lists the ports but picks none. The menu array follows
        /// the order of serPorts.strComPorts, which AddComPortChoices used to build it.
        /// </summary>
        private void ToolStripMnuItmsGpsComPorts_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (!ToolStripMnuItmAppendGpsData.Checked)
            {
                ToolStripMnuItmAppendGpsData.Checked = true;
                AddComPortChoices();
            }
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)sender;
            // The Port parent item only opens the list; a port is taken from the items under it.
            if (clickedItem == ToolStripMnuItmGpsPort) return;
            foreach (string portName in serPorts.strComPorts)
            {
                ToolStripMnuItmsGpsComPorts[index].Text = portName;
                ToolStripMnuItmsGpsComPorts[index].Checked = clickedItem.Text == portName;
                index++;
            }
            Gps.sComPort = clickedItem.Text;
            lblGpsPort.Text = Gps.sComPort;
            try
            {
                serialPortGps.PortName = Gps.sComPort;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("open"))
                {
                    serialPortGps.Close();
                    serialPortGps.PortName = Gps.sComPort;
                }
            }
            RegistrySave();
        }

        /// <summary>
        /// timer1_Tick reads the check mark on every tick, so the change applies to the next
        /// rollover; here it is only saved.
        /// </summary>
        private void ToolStripMnuItmHourly_Click(object sender, EventArgs e)
        {
            RegistrySave();
        }

        /// <summary>
        /// Summary and list modes use rows differently, so the grid is emptied and iRow reset
        /// before ScreenSetup swaps the columns.
        /// </summary>
        private void ToolStripMnuItmSummarizeData_Click(object sender, EventArgs e)
        {
            dataGridViewTags.Rows.Clear();
            iRow = 0;
            ScreenSetup();
            RegistrySave();
        }

        /// <summary>
        /// Checking opens a new log file and, with GPS active, a new GPS port object. Unchecking
        /// ends the file with a File End line and closes the port.
        /// </summary>
        private void ToolStripMnuItmUseLogFile_Click(object sender, EventArgs e)
        {
            if (ToolStripMnuItmUseLogFile.Checked)
            {
                LogFileInit();
                if (Gps.fActive)
                {
                    serialPortGps = new SerialPort(Gps.sComPort, Gps.iBaud, Parity.None, 8, StopBits.One);
                    serialPortGps.ReadTimeout = 250;
                    serialPortGps.WriteTimeout = 5500;
                    serialPortGps.Open();
                }
            }
            else
            {
                try
                {
                    // Errors here, such as no open writer, are ignored so the option can still be
                    // turned off.
                    wLogData.WriteLine("File End: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                    wLogData.Close();
                    fsLogData.Close();
                }
                catch (Exception)
                {
                }
                toolStripStatusLogFileName.Text = "N/A";
                if (Gps.fActive)
                {
                    serialPortGps.Close();
                }
            }
            RegistrySave();
        }

        /// <summary>
        /// Rebuilds the Port submenu from serPorts.strComPorts, one checkable item per name, and
        /// checks the item equal to the saved Gps.sComPort. When no name matches, the first one is
        /// chosen and saved. An empty port list throws at index 0 and ends in the error message,
        /// leaving the submenu empty.
        /// </summary>
        private void AddComPortChoices()
        {
            bool portFound = false;
            int index = 0;
            string[] comPorts = serPorts.strComPorts;
            try
            {
                ToolStripMnuItmsGpsComPorts = new ToolStripMenuItem[comPorts.Length];
                foreach (string portName in serPorts.strComPorts)
                {
                    ToolStripMnuItmsGpsComPorts[index] = new ToolStripMenuItem();
                    ToolStripMnuItmsGpsComPorts[index].Name = "ToolStripMnuItmsLblGpsPort" + index.ToString();
                    ToolStripMnuItmsGpsComPorts[index].Tag = "specialDataHere";
                    ToolStripMnuItmsGpsComPorts[index].Text = portName;
                    if (portName == Gps.sComPort)
                    {
                        ToolStripMnuItmsGpsComPorts[index].Checked = true;
                        portFound = true;
                    }
                    else
                    {
                        ToolStripMnuItmsGpsComPorts[index].Checked = false;
                    }
                    ToolStripMnuItmsGpsComPorts[index].CheckOnClick = true;
                    ToolStripMnuItmsGpsComPorts[index].Click += new EventHandler(ToolStripMnuItmsGpsComPorts_Click);
                    index++;
                }
                ToolStripMnuItmGpsPort.DropDownItems.Clear();
                ToolStripMnuItmGpsPort.DropDownItems.AddRange(ToolStripMnuItmsGpsComPorts);
                if (!portFound)
                {
                    ToolStripMnuItmsGpsComPorts[0].Checked = true;
                    Gps.sComPort = ToolStripMnuItmsGpsComPorts[0].Text;
                    RegistrySave();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error AddComPortChoices 100: " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
        }

        /// <summary>
        /// GetClipboardContent returns null when no cells are selected. The copy leaves out header
        /// text, as set in InitializeComponent.
        /// </summary>
        private void CopyToClipboard()
        {
            DataObject content = dataGridViewTags.GetClipboardContent();
            if (content != null)
                Clipboard.SetDataObject(content);
        }

        /// <summary>
        /// Maps a status code to text and, as a side effect, sets the error label's color. Codes 2,
        /// 4, 5, 6 and 8, the ones IsSevereError lists, turn it red; 0, 1, 3 and 7 turn it cyan.
        /// Codes 0 and 1 both read Normal. Any other value returns two spaces and leaves the color
        /// as it was.
        /// </summary>
        private string GetErrorDesc(int _ErrNum)
        {
            string desc = "  ";
            switch (_ErrNum)
            {
                case 0:
                    desc = "Normal";
                    toolStripStatusErr.ForeColor = Color.Cyan;
                    break;
                case 1:
                    desc = "Normal";
                    toolStripStatusErr.ForeColor = Color.Cyan;
                    break;
                case 2:
                    desc = "Error with Compass/Tilt Serial port - 2";
                    toolStripStatusErr.ForeColor = Color.Red;
                    break;
                case 3:
                    desc = "Error with Sonic Modem - 3";
                    toolStripStatusErr.ForeColor = Color.Cyan;
                    break;
                case 4:
                    desc = "Error in SPI read (Clock or temperature chip) - 4";
                    toolStripStatusErr.ForeColor = Color.Red;
                    break;
                case 5:
                    desc = "Error in SPI write (Clock or temperature chip) - 5";
                    toolStripStatusErr.ForeColor = Color.Red;
                    break;
                case 6:
                    desc = "Error with CF card access - 6";
                    toolStripStatusErr.ForeColor = Color.Red;
                    break;
                case 7:
                    desc = "Unit Reset - 7";
                    toolStripStatusErr.ForeColor = Color.Cyan;
                    break;
                case 8:
                    desc = "Error on the SMB Bus (DSP communication) - 8";
                    toolStripStatusErr.ForeColor = Color.Red;
                    break;
            }
            return desc;
        }

        /// <summary>
        /// Shows the row, then hides it when filtering and the infrequent filter are both on and
        /// either of two tests holds. The row has had a single hit, marked by colPeriod "0", or its
        /// average period in coldAve exceeds dInfrequentPrd. With the default of 600, a row
        /// averaging 720 s is hidden and one averaging 30 s stays. The reflection filter is not
        /// applied here; it acts when hits are counted.
        /// </summary>
        private void HideFilteredHits(int _i)
        {
            dataGridViewTags.Rows[_i].Visible = true;
            if (Filter.fFilter)
            {
                if (Filter.fFilterInfrequent)
                {
                    double averagePeriod = 0d;
                    if ((string)dataGridViewTags.Rows[_i].Cells["colPeriod"].Value == "0")
                    {
                        dataGridViewTags.Rows[_i].Visible = false;
                    }
                    averagePeriod = (double)dataGridViewTags.Rows[_i].Cells["coldAve"].Value;
                    if (averagePeriod > Filter.dInfrequentPrd)
                    {
                        dataGridViewTags.Rows[_i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a new CSV log and writes the fixed header, the start time and the column row.
        /// FileMode.Create replaces a file of the same name, so two starts within the same minute
        /// write to one file, the second overwriting the first. It returns false only when no name
        /// is produced; after an exception it shows a message and still returns true.
        /// </summary>
        public bool LogFileInit()
        {
            try
            {
                strLogCsvFile = SelectTextFile("c:\\GarvaRio, Inc\\GALVEFEN Trident Receiver\\Log\\");
                toolStripStatusLogFileName.Text = strLogCsvFile;
                // The status label takes the name before this null check.
                if (strLogCsvFile == null)
                {
                    MessageBox.Show("Error LogFileInit 10: No Text file selected.", "GALVEFEN Trident Receiver SR Series Status Box");
                    return false;
                }
                // A log still open, as after a failed start, is closed first.
                wLogData?.Close();
                fsLogData = new FileStream(strLogCsvFile, FileMode.Create);
                wLogData = new StreamWriter(fsLogData);
                wLogData.WriteLine("Site Name: PC,Log,File");
                wLogData.WriteLine("PC Log File: " + strLogCsvFile);
                wLogData.WriteLine("Serial Number: " + txtSerNum.Text);
                wLogData.WriteLine("GALVEFEN Sonic Receiver SR3000..SR5000");
                wLogData.WriteLine("");
                wLogData.WriteLine("");
                wLogData.WriteLine("DSP v0.00");
                wLogData.WriteLine("File Format Version: 1.0");
                // Start date and time use fixed month-day-year and 24-hour patterns.
                string startDate = DateTime.Now.ToString("MM/dd/yyyy");
                string startTime = DateTime.Now.ToString("HH:mm:ss");
                wLogData.WriteLine("File Start: " + startDate + " " + startTime);
                wLogData.WriteLine("");
                wLogData.Write("********,SiteName,,,DateTime,TagCode,Tilt,VBatt,Temp,");
                wLogData.Write("Pressure,SigStr,Bit Period,Threshold");
                // The five extra header cells match the five cells ProcessTagInput appends to each
                // line: latitude and hemisphere, longitude and hemisphere, and the fix time.
                if (Gps.fActive)
                {
                    wLogData.Write(",Latitude,,Longitude,,Time GPS Retrieved");
                }
                wLogData.WriteLine();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error LogFileInit 40: " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
            return true;
        }

        /// <summary>
        /// Opens the Settings key under the current user's Software key, creating each level if
        /// missing, and loads every setting. Flags are stored as strings tested for "T"; GpsBaud is
        /// stored as an integer. A missing LogFile value marks a first run, so defaults are applied
        /// and saved at once. Any other missing flag makes Contains throw into the catch, which
        /// shows the diag step and saves defaults. The derived filter values and the display and
        /// GPS menus are set after either path.
        /// </summary>
        private void RegistryRetrieve()
        {
            string displayCrc;
            string gpsActive = null;
            string hourly, filter;
            string freqDisplay = "DisplayFreq";
            string logFile;
            string diag = "10";
            string summarize;
            RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey companyKey = softwareKey.CreateSubKey("GarvaRio, Inc");
            RegistryKey seriesKey = companyKey.CreateSubKey("SR Series");
            RegistryKey settingsKey = seriesKey.CreateSubKey("Settings");
            softwareKey.Close(); companyKey.Close(); seriesKey.Close();
            try
            {
                // Gps.fActive starts false and is set again from GpsActive near the end.
                Gps.fActive = false;
                logFile = (string)settingsKey.GetValue("LogFile");
                diag = "100";
                hourly = (string)settingsKey.GetValue("Hourly");
                diag = "110";
                filter = (string)settingsKey.GetValue("Filter");
                diag = "120";
                summarize = (string)settingsKey.GetValue("SummarizeData");
                diag = "130";
                displayCrc = (string)settingsKey.GetValue("DisplayCRC");
                diag = "140";
                Filter.sReflectionPrd = (string)settingsKey.GetValue("ReflectionFilterPrd");
                diag = "150";
                Filter.sInfrequentPrd = (string)settingsKey.GetValue("InfrequentFilterPrd");
                diag = "160";
                Filter.sFilterReflections = (string)settingsKey.GetValue("ReflectionFilter");
                diag = "170";
                Filter.sFilterInfrequent = (string)settingsKey.GetValue("InfrequentFilter");
                diag = "180";
                freqDisplay = (string)settingsKey.GetValue("FreqDisplayType");
                diag = "190";
                gpsActive = (string)settingsKey.GetValue("GpsActive");
                try
                {
                    // Unboxing a missing value to int throws, which selects 9600.
                    Gps.iBaud = (int)settingsKey.GetValue("GpsBaud");
                }
                catch (Exception)
                {
                    Gps.iBaud = 9600;
                }
                diag = "200";
                Gps.sComPort = (string)settingsKey.GetValue("GpsPort");
                if (logFile == null)
                {
                    diag = "220";
                    ToolStripMnuItmUseLogFile.Checked = true;
                    ToolStripMnuItmHourly.Checked = true;
                    ToolStripMnuItmFilter.Checked = false;
                    ToolStripMnuItmSummarizeData.Checked = true;
                    ToolStripMnuItmDisplayCRC.Checked = false;
                    diag = "240";
                    Filter.sInfrequentPrd = "600";
                    Filter.sReflectionPrd = "0.275";
                    Filter.sFilterInfrequent = "F";
                    Filter.sFilterReflections = "T";
                    FreqDisplayType = eFreqDisplayType.DisplayFreq;
                    diag = "250";
                    RegistrySave();
                }
                else
                {
                    diag = "260";
                    ToolStripMnuItmUseLogFile.Checked = logFile.Contains("T");
                    diag = "270";
                    ToolStripMnuItmHourly.Checked = hourly.Contains("T");
                    diag = "300";
                    ToolStripMnuItmSummarizeData.Checked = summarize.Contains("T");
                    diag = "320";
                    ToolStripMnuItmFilter.Checked = filter.Contains("T");
                    diag = "340";
                    ToolStripMnuItmDisplayCRC.Checked = displayCrc.Contains("T");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Logging 10 - Loading data from registry. Diag:" + diag + " - " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
                ToolStripMnuItmUseLogFile.Checked = true;
                ToolStripMnuItmFilter.Checked = false;
                ToolStripMnuItmDisplayCRC.Checked = false;
                Filter.sInfrequentPrd = "600";
                Filter.sReflectionPrd = "0.275";
                Filter.sFilterInfrequent = "F";
                Filter.sFilterReflections = "T";
                FreqDisplayType = eFreqDisplayType.DisplayFreq;
                RegistrySave();
            }
            // Periods are parsed with the invariant culture, so the stored "0.275" reads as 0.275
            // whatever the local decimal separator.
            Filter.fFilter = ToolStripMnuItmFilter.Checked;
            Filter.fFilterInfrequent = Filter.sFilterInfrequent.Contains("T");
            Filter.fFilterReflections = Filter.sFilterReflections.Contains("T");
            Filter.dReflectionPrd = Convert.ToDouble(Filter.sReflectionPrd, CultureInfo.InvariantCulture);
            Filter.dInfrequentPrd = Convert.ToDouble(Filter.sInfrequentPrd, CultureInfo.InvariantCulture);
            // A stored name that matches none of the cases leaves the menus and FreqDisplayType as
            // they were.
            switch (freqDisplay)
            {
                case "DisplayBitPeriod":
                    ToolStripMnuItmDisplayBitPrd.Checked = true;
                    ToolStripMnuItmDisplayFreq.Checked = false;
                    FreqDisplayType = eFreqDisplayType.DisplayBitPeriod;
                    break;
                case "DisplayFreq":
                    ToolStripMnuItmDisplayBitPrd.Checked = false;
                    ToolStripMnuItmDisplayFreq.Checked = true;
                    FreqDisplayType = eFreqDisplayType.DisplayFreq;
                    break;
                case "DisplayNothing":
                    ToolStripMnuItmDisplayBitPrd.Checked = false;
                    ToolStripMnuItmDisplayFreq.Checked = false;
                    FreqDisplayType = eFreqDisplayType.DisplayNothing;
                    break;
            }
            // Without a GpsActive value, GPS stays off with COM1 at 115200 baud; these values are
            // written on the next save.
            if (gpsActive == null)
            {
                Gps.fActive = false;
                Gps.sComPort = "COM1";
                Gps.iBaud = 115200;
                ToolStripMnuItmGpsBaud9600.Checked = false;
                ToolStripMnuItmGpsBaud4800.Checked = false;
                ToolStripMnuItmGpsBaud115200.Checked = true;
            }
            else
            {
                if (gpsActive.Contains("T"))
                {
                    Gps.fActive = true;
                    ToolStripMnuItmAppendGpsData.Checked = true;
                }
                else
                {
                    Gps.fActive = false;
                    ToolStripMnuItmAppendGpsData.Checked = false;
                }
                ToolStripMnuItmGpsBaud9600.Checked = false;
                ToolStripMnuItmGpsBaud4800.Checked = false;
                ToolStripMnuItmGpsBaud115200.Checked = false;
                // A baud rate other than the three listed checks the 115200 item.
                switch (Gps.iBaud)
                {
                    case 4800:
                        ToolStripMnuItmGpsBaud4800.Checked = true;
                        break;
                    case 9600:
                        ToolStripMnuItmGpsBaud9600.Checked = true;
                        break;
                    case 115200:
                        ToolStripMnuItmGpsBaud115200.Checked = true;
                        break;
                    default:
                        ToolStripMnuItmGpsBaud115200.Checked = true;
                        break;
                }
            }
            settingsKey.Close();
        }

        /// <summary>
        /// Writes every setting to the key RegistryRetrieve reads: flags as "T" or "F", the display
        /// type by name, GpsBaud as an integer. It also rewrites the memory-card note, which says
        /// the chart clears hourly or daily when a log file is used. An exception shows the diag
        /// step reached; the key is closed either way.
        /// </summary>
        private void RegistrySave()
        {
            string diag = "010";
            RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey companyKey = softwareKey.CreateSubKey("GarvaRio, Inc");
            RegistryKey seriesKey = companyKey.CreateSubKey("SR Series");
            RegistryKey settingsKey = seriesKey.CreateSubKey("Settings");
            softwareKey.Close(); companyKey.Close(); seriesKey.Close();
            try
            {
                lblCFNote.Text = "Note:  Remove the memory card for faster updates. ";
                diag = "110";
                if (ToolStripMnuItmUseLogFile.Checked)
                {
                    if (ToolStripMnuItmHourly.Checked)
                    {
                        lblCFNote.Text = "Note:  Remove the memory card for faster updates.   Code detection chart will be cleared once an hour.";
                    }
                    else
                    {
                        lblCFNote.Text = "Note:  Remove the memory card for faster updates.   Code detection chart will be cleared once a day.";
                    }
                }
                diag = "140";
                settingsKey.SetValue("LogFile", ToolStripMnuItmUseLogFile.Checked ? "T" : "F");
                diag = "160";
                if (ToolStripMnuItmHourly.Checked)
                {
                    settingsKey.SetValue("Hourly", "T");
                    if (ToolStripMnuItmUseLogFile.Checked)
                    {
                        lblCFNote.Text = "Note:  Remove the memory card for faster updates.   Code detection chart will be cleared once an hour.";
                    }
                }
                else
                {
                    settingsKey.SetValue("Hourly", "F");
                    if (ToolStripMnuItmUseLogFile.Checked)
                    {
                        lblCFNote.Text = "Note:  Remove the memory card for faster updates.   Code detection chart will be cleared once a day.";
                    }
                }
                diag = "180";
                settingsKey.SetValue("SummarizeData", ToolStripMnuItmSummarizeData.Checked ? "T" : "F");
                diag = "2040";
                settingsKey.SetValue("Filter", ToolStripMnuItmFilter.Checked ? "T" : "F");
                diag = "220";
                // InfrequentFilter is written from the parsed flag and ReflectionFilter from the
                // stored string; both end up as "T" or "F".
                settingsKey.SetValue("InfrequentFilter", Filter.fFilterInfrequent ? "T" : "F");
                diag = "240";
                settingsKey.SetValue("ReflectionFilter", Filter.sFilterReflections.Contains("T") ? "T" : "F");
                diag = "260";
                settingsKey.SetValue("DisplayCRC", ToolStripMnuItmDisplayCRC.Checked ? "T" : "F");
                diag = "280";
                settingsKey.SetValue("ReflectionFilterPrd", Filter.sReflectionPrd);
                settingsKey.SetValue("InfrequentFilterPrd", Filter.sInfrequentPrd);
                diag = "300";
                switch (FreqDisplayType)
                {
                    case eFreqDisplayType.DisplayBitPeriod:
                        settingsKey.SetValue("FreqDisplayType", "DisplayBitPeriod");
                        break;
                    case eFreqDisplayType.DisplayFreq:
                        settingsKey.SetValue("FreqDisplayType", "DisplayFreq");
                        break;
                    case eFreqDisplayType.DisplayNothing:
                        settingsKey.SetValue("FreqDisplayType", "DisplayNothing");
                        break;
                }
                diag = "400";
                // GPS counts as active when either the flag or the menu check is set.
                settingsKey.SetValue("GpsActive", (Gps.fActive || ToolStripMnuItmAppendGpsData.Checked) ? "T" : "F");
                diag = "420";
                try
                {
                    settingsKey.SetValue("GpsBaud", Gps.iBaud);
                }
                catch (Exception)
                {
                    settingsKey.SetValue("GpsBaud", 115200);
                }
                diag = "440";
                try
                {
                    settingsKey.SetValue("GpsPort", Gps.sComPort);
                }
                catch (Exception)
                {
                    settingsKey.SetValue("GpsPort", "COM1");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("***Error 6-12-18100: - Saving data to registry. Diag:" + diag + " - " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
            settingsKey.Close();
        }

        /// <summary>
        /// True for the codes whose description can replace an earlier one in ProcessNonTagInput;
        /// GetErrorDesc shows the same codes in red.
        /// </summary>
        private static bool IsSevereError(int _ErrNum)
        {
            return _ErrNum == 2 || _ErrNum == 4 || _ErrNum == 5 || _ErrNum == 6 || _ErrNum == 8;
        }

        /// <summary>
        /// Fills the history panel and the error status from a non-tag line in one of two layouts.
        /// A line containing STATISTICS is read by comma fields: 12 is battery usage, 3 detections
        /// since start-up, 4 detections this hour, and 6 to 10 hold one status character each. Any
        /// other line is read by fixed positions and is ignored when its four characters from
        /// position 60 are not an integer. Any exception ends processing of the line.
        /// </summary>
        private void ProcessNonTagInput(string _curDataLine)
        {
            int errNum;
            double value;
            string errorDesc, desc;
            string field = "";
            try
            {
                if (_curDataLine.Contains("STATISTICS"))
                {
                    string[] fields = _curDataLine.Split(',');
                    txtBattUsage.Text = fields[12];
                    field = fields[3];
                    value = Convert.ToDouble(field, CultureInfo.InvariantCulture);
                    // Parsing and then formatting drops padding and leading zeros, so a field "
                    // 0042" shows as 42.
                    txtSinceStartup.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    field = fields[4];
                    value = Convert.ToDouble(field, CultureInfo.InvariantCulture);
                    txtDetectThisHr.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    field = fields[6];
                    // A status character's code is its character value minus 32: a space gives 0
                    // and '(' gives 8. The first character sets the text. A later one replaces it
                    // only when IsSevereError holds, so the last severe code among them is the one
                    // shown.
                    errNum = field[0] - 32;
                    errorDesc = GetErrorDesc(errNum);
                    toolStripStatusErr.Text = errorDesc;
                    for (int index = 7; index <= 10; index++)
                    {
                        field = fields[index];
                        errNum = field[0] - 32;
                        desc = GetErrorDesc(errNum);
                        if (IsSevereError(errNum))
                        {
                            errorDesc = desc;
                        }
                    }
                    toolStripStatusErr.Text = errorDesc;
                }
                else
                {
                    // Fixed positions: battery usage at 60 to 63, detections since start-up at 21
                    // to 30, this hour at 31 to 35, status characters at 36 to 40.
                    field = _curDataLine.Substring(60, 4);
                    try
                    {
                        errNum = Convert.ToInt32(field, CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    txtBattUsage.Text = field;
                    field = _curDataLine.Substring(21, 10);
                    value = Convert.ToDouble(field, CultureInfo.InvariantCulture);
                    txtSinceStartup.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    field = _curDataLine.Substring(31, 5);
                    value = Convert.ToDouble(field, CultureInfo.InvariantCulture);
                    txtDetectThisHr.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    field = _curDataLine.Substring(36, 1);
                    errNum = field[0] - 32;
                    errorDesc = GetErrorDesc(errNum);
                    toolStripStatusErr.Text = errorDesc;
                    for (int position = 37; position <= 40; position++)
                    {
                        field = _curDataLine.Substring(position, 1);
                        errNum = field[0] - 32;
                        desc = GetErrorDesc(errNum);
                        if (IsSevereError(errNum))
                        {
                            errorDesc = desc;
                        }
                    }
                    toolStripStatusErr.Text = errorDesc;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the current-reading boxes from a tag line's fields: 6 tilt, 7 battery voltage, 8
        /// temperature, 9 pressure, 4 timestamp, 5 code, 10 signal, 11 bit period, 12 threshold.
        /// The sensor and time boxes are filled before the code check, so every line updates them.
        /// It returns true for the code G72ffffff, which ProcessTagInput treats as a line without a
        /// tag, and false otherwise, including after an exception.
        /// </summary>
        private bool UpdateCurrentTagReading(string[] _curDataLineSplit)
        {
            double frequency, value;
            string text = "";
            string[] parts;
            try
            {
                txtTilt.Text = _curDataLineSplit[6];
                text = _curDataLineSplit[7].Replace(" ", "");
                value = Convert.ToDouble(text, CultureInfo.InvariantCulture);
                txtBattV.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                txtTemp.Text = _curDataLineSplit[8];
                text = _curDataLineSplit[9].Replace(" ", "");
                // A pressure that does not parse as a number is shown as received.
                try
                {
                    value = Convert.ToDouble(text, CultureInfo.InvariantCulture);
                    txtPress.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    txtPress.Text = text;
                }
                // The date box joins characters 0 to 6 with characters 9 and 10 of the timestamp.
                // The time box takes 9 characters from position 11, and the TOA adds a dot and 6
                // characters from position 21.
                txtDate.Text = _curDataLineSplit[4].Substring(0, 7) + _curDataLineSplit[4].Substring(9, 2);
                txtTime.Text = _curDataLineSplit[4].Substring(11, 9);
                text = _curDataLineSplit[5].Replace(" ", "");
                if (text == "G72ffffff")
                {
                    return true;
                }
                txtG72.Text = "G72";
                // In the code field with spaces removed, the code is characters 3 to 6 and the CRC
                // is characters 7 and 8.
                txtCode.Text = text.Substring(3, 4);
                txtCrc.Text = text.Substring(7, 2);
                txtTOA.Text = txtTime.Text + "." + _curDataLineSplit[4].Substring(21, 6);
                txtSigStrength.Text = _curDataLineSplit[10];
                // Every character other than digits, '.' and '-' is removed from the threshold.
                txtThreshold.Text = Regex.Replace(_curDataLineSplit[12], "[^0-9.-]+", "");
                sBit = _curDataLineSplit[11];
                // The bit field is split at spaces. With a leading space, " 12 15/31" splits into
                // "", "12" and "15/31". The number before the '/' is added to 31 times the whole
                // part, and the sum is divided by 31. Here (12 × 31 + 15) / 31 = 12.4839, and
                // 100000 / 12.4839 = 8010.3359, kept in sFreq with four decimals.
                parts = sBit.Split(' ');
                frequency = Convert.ToDouble(parts[1], CultureInfo.InvariantCulture) * 31d;
                if (parts.Length > 1)
                {
                    text = parts[2];
                    parts = text.Split('/');
                }
                frequency += Convert.ToDouble(parts[0], CultureInfo.InvariantCulture);
                frequency /= 31d;
                frequency = 100000d / frequency;
                sFreq = string.Format("{0:F4}", frequency);
                // DisplayNothing hides the box and moves threshold and TOA left into its place,
                // the same positions ScreenSetup uses.
                switch (FreqDisplayType)
                {
                    case eFreqDisplayType.DisplayBitPeriod:
                        txtBitPrd.Text = sBit;
                        break;
                    case eFreqDisplayType.DisplayFreq:
                        txtBitPrd.Text = sFreq;
                        break;
                    case eFreqDisplayType.DisplayNothing:
                        txtBitPrd.Visible = false;
                        txtThreshold.Location = new Point(231, 65);
                        txtTOA.Location = new Point(468, 65);
                        break;
                }
            }
            catch (Exception)
            {
                txtPress.Text = text;
            }
            return false;
        }

        /// <summary>
        /// Merges the current reading into the grid, matching rows on colCode and timing hits in
        /// seconds of the year from ToSeconds. Summary mode keeps one row per code with a count,
        /// the last period and the average period. List mode adds every hit as a new row, and the
        /// earlier hit of the same code supplies its period. Trimming starts at 20 summary rows or
        /// 50 list rows. Any exception abandons the update silently.
        /// </summary>
        private void UpdateTag_DataGridView()
        {
            bool codeFound = false;
            bool rowRemoved;
            int i = 0;
            int count, lowestCount;
            int matchedRow = -1;
            double average, age, oldestSeconds, period, seconds, rowSeconds, elapsed;
            try
            {
                seconds = ToSeconds(txtDate.Text, txtTOA.Text);
                oldestSeconds = seconds;
                // One pass over the rows in use finds the oldest colSeconds for the age check
                // below and also updates each row with the same code.
                while (i < iRow)
                {
                    rowSeconds = (double)dataGridViewTags.Rows[i].Cells["colSeconds"].Value;
                    if (rowSeconds < oldestSeconds)
                    {
                        oldestSeconds = rowSeconds;
                    }
                    if (txtCode.Text == (string)dataGridViewTags.Rows[i].Cells["colCode"].Value)
                    {
                        codeFound = true;
                        period = seconds - rowSeconds;
                        // A negative period means the new hit's seconds-of-year is below the
                        // stored one, which is taken as a year boundary, so a year of seconds is
                        // added: 31536000, the 365 days that ToSeconds counts in every year.
                        // Example: the last second of December gives 31622399 and one second into
                        // the first of January gives 86401. The difference of -31535998 plus
                        // 31536000 is a period of 2 s.
                        if (period < 0d)
                        {
                            period += 31536000d;
                        }
                        // Elapsed time grows by every period, including hits that the reflection
                        // filter then leaves uncounted.
                        elapsed = period + (double)dataGridViewTags.Rows[i].Cells["colElapsed"].Value;
                        dataGridViewTags.Rows[i].Cells["colElapsed"].Value = elapsed;
                        // With filtering and the reflection filter on, a repeat closer than
                        // dReflectionPrd is not counted. With the default of 0.275, a repeat 0.1 s
                        // after the last hit changes only colElapsed, and in list mode leaves
                        // matchedRow unset.
                        if (!(Filter.fFilter && Filter.fFilterReflections && period < Filter.dReflectionPrd))
                        {
                            if (ToolStripMnuItmSummarizeData.Checked)
                            {
                                dataGridViewTags.Rows[i].Cells["coldPrd"].Value = period;
                                dataGridViewTags.Rows[i].Cells["colSeconds"].Value = seconds;
                                dataGridViewTags.Rows[i].Cells["colSig"].Value = txtSigStrength.Text;
                                dataGridViewTags.Rows[i].Cells["colBit"].Value = sBit;
                                dataGridViewTags.Rows[i].Cells["colFreq"].Value = sFreq;
                                dataGridViewTags.Rows[i].Cells["colThrshld"].Value = txtThreshold.Text;
                                dataGridViewTags.Rows[i].Cells["colLastTOA"].Value = txtTOA.Text;
                                // The average divides total elapsed time by the number of
                                // intervals: hits at 0, 30 and 90 s give count 3, elapsed 90 and
                                // average 45.
                                count = (int)dataGridViewTags.Rows[i].Cells["coliCnt"].Value + 1;
                                dataGridViewTags.Rows[i].Cells["coliCnt"].Value = count;
                                dataGridViewTags.Rows[i].Cells["colCnt"].Value = Convert.ToString(count);
                                dataGridViewTags.Rows[i].Cells["colPeriod"].Value = string.Format("{0:F3}", period);
                                average = elapsed / (count - 1);
                                dataGridViewTags.Rows[i].Cells["coldAve"].Value = average;
                                dataGridViewTags.Rows[i].Cells["colAvePeriod"].Value = Convert.ToString(average);
                                DataGridViewCheckBoxCell beepCell = dataGridViewTags.Rows[i].Cells["colBeepCheckBox"] as DataGridViewCheckBoxCell;
                                // A checked beep box sounds a tone scaled by signal strength:
                                // signal 150 gives 410 ms at 475 Hz, and signal 80 gives 186 ms at
                                // 220 Hz.
                                if ((bool)beepCell.EditedFormattedValue)
                                {
                                    int duration = 250;
                                    int pitch = 100;
                                    int signal = Convert.ToInt16(txtSigStrength.Text);
                                    if (signal > 100)
                                    {
                                        duration = (int)(3.2 * signal - 70d);
                                        pitch = 5 * signal - 275;
                                    }
                                    else
                                    {
                                        duration = (int)(3.2 * signal - 70d);
                                        pitch = 220;
                                    }
                                    Console.Beep(pitch, duration);
                                }
                            }
                            else
                            {
                                // List mode remembers the last matching row so the new row can
                                // take its period from it below.
                                matchedRow = i;
                            }
                        }
                        HideFilteredHits(i);
                    }
                    i++;
                }
                // List mode sorts by first arrival time. From 50 rows on, it drops row 0, the
                // earliest, before the new row is added, and shifts matchedRow to follow.
                if (!ToolStripMnuItmSummarizeData.Checked)
                {
                    dataGridViewTags.Sort(dataGridViewTags.Columns["colTimeOfArrival"], ListSortDirection.Ascending);
                    if (iRow >= 50)
                    {
                        dataGridViewTags.Rows.RemoveAt(0);
                        iRow--;
                        matchedRow--;
                    }
                }
                else
                {
                    // Summary mode sorts by count, highest first. From 20 rows on, if the oldest
                    // row is more than an hour old, every row older than an hour is dropped.
                    // Otherwise, after a sort by last time, one row with the lowest count is
                    // dropped, searching upward from the bottom. Beep-checked rows and row 0 are
                    // never dropped.
                    dataGridViewTags.Sort(dataGridViewTags.Columns["coliCnt"], ListSortDirection.Descending);
                    if (iRow >= 20)
                    {
                        lowestCount = (int)dataGridViewTags.Rows[iRow - 1].Cells["coliCnt"].Value;
                        rowRemoved = false;
                        i = iRow - 1;
                        // Example: a new hit at 10000 s with the oldest row at 6000 s gives an age
                        // of 4000, above 3600, so the hour rule applies.
                        age = seconds - oldestSeconds;
                        if (age > 3600d)
                        {
                            while (i != 0)
                            {
                                age = seconds - (double)dataGridViewTags.Rows[i].Cells["colSeconds"].Value;
                                if (age > 3600d)
                                {
                                    DataGridViewCheckBoxCell beepCell = dataGridViewTags.Rows[i].Cells["colBeepCheckBox"] as DataGridViewCheckBoxCell;
                                    if (!(bool)beepCell.EditedFormattedValue)
                                    {
                                        dataGridViewTags.Rows.RemoveAt(i);
                                        rowRemoved = true;
                                        iRow--;
                                    }
                                }
                                i--;
                            }
                        }
                        if (!rowRemoved)
                        {
                            dataGridViewTags.Sort(dataGridViewTags.Columns["colLastTOA"], ListSortDirection.Descending);
                            i = iRow - 1;
                            while (i != 0 && !rowRemoved)
                            {
                                count = (int)dataGridViewTags.Rows[i].Cells["coliCnt"].Value;
                                if (count == lowestCount)
                                {
                                    DataGridViewCheckBoxCell beepCell = dataGridViewTags.Rows[i].Cells["colBeepCheckBox"] as DataGridViewCheckBoxCell;
                                    if (!(bool)beepCell.EditedFormattedValue)
                                    {
                                        dataGridViewTags.Rows.RemoveAt(i);
                                        rowRemoved = true;
                                        iRow--;
                                    }
                                }
                                i--;
                            }
                            dataGridViewTags.Sort(dataGridViewTags.Columns["coliCnt"], ListSortDirection.Descending);
                        }
                    }
                }
                // A new row is added for an unknown code in summary mode and for every hit in list
                // mode. Its numeric hidden cells start at 0 and colPeriod at "0", which
                // HideFilteredHits reads as a single hit, so with the infrequent filter on the row
                // starts hidden.
                if (!codeFound || !ToolStripMnuItmSummarizeData.Checked)
                {
                    // Rows.Add appends at the end, so the new row sits at index iRow only while
                    // iRow equals the row count.
                    int newRow = iRow;
                    dataGridViewTags.Rows.Add();
                    dataGridViewTags.Rows[newRow].Cells["colBeepCheckBox"].Value = false;
                    dataGridViewTags.Rows[newRow].Cells["colCode"].Value = txtCode.Text;
                    dataGridViewTags.Rows[newRow].Cells["colSig"].Value = txtSigStrength.Text;
                    dataGridViewTags.Rows[newRow].Cells["colBit"].Value = sBit;
                    dataGridViewTags.Rows[newRow].Cells["colFreq"].Value = sFreq;
                    dataGridViewTags.Rows[newRow].Cells["colThrshld"].Value = txtThreshold.Text;
                    dataGridViewTags.Rows[newRow].Cells["colTimeOfArrival"].Value = txtTOA.Text;
                    dataGridViewTags.Rows[newRow].Cells["colLastTOA"].Value = txtTOA.Text;
                    dataGridViewTags.Rows[newRow].Cells["coliCnt"].Value = 1;
                    dataGridViewTags.Rows[newRow].Cells["colCnt"].Value = "1";
                    dataGridViewTags.Rows[newRow].Cells["colPeriod"].Value = "0";
                    dataGridViewTags.Rows[newRow].Cells["coldPrd"].Value = 0d;
                    dataGridViewTags.Rows[newRow].Cells["colElapsed"].Value = 0d;
                    dataGridViewTags.Rows[newRow].Cells["coldAve"].Value = 0d;
                    dataGridViewTags.Rows[newRow].Cells["colAvePeriod"].Value = "0";
                    dataGridViewTags.Rows[newRow].Cells["colSeconds"].Value = seconds;
                    dataGridViewTags.Rows[newRow].Visible = true;
                    if (Filter.fFilter)
                    {
                        if (Filter.fFilterInfrequent)
                        {
                            dataGridViewTags.Rows[newRow].Visible = false;
                        }
                    }
                    // In list mode the previous row goes back to black and the newest row turns
                    // dark blue, marking the latest hit.
                    dataGridViewTags.Rows[iRow].DefaultCellStyle.BackColor = Color.Black;
                    if (!ToolStripMnuItmSummarizeData.Checked)
                    {
                        if (iRow > 0)
                        {
                            dataGridViewTags.Rows[iRow - 1].DefaultCellStyle.BackColor = Color.Black;
                        }
                        if (matchedRow >= 0)
                        {
                            rowSeconds = (double)dataGridViewTags.Rows[matchedRow].Cells["colSeconds"].Value;
                            period = seconds - rowSeconds;
                            if (period < 0d)
                            {
                                period += 31536000d;
                            }
                            elapsed = period + (double)dataGridViewTags.Rows[matchedRow].Cells["colElapsed"].Value;
                            dataGridViewTags.Rows[newRow].Cells["colElapsed"].Value = elapsed;
                            dataGridViewTags.Rows[newRow].Cells["colPeriod"].Value = string.Format("{0:F3}", period);
                        }
                        dataGridViewTags.Rows[newRow].Cells["colTagPrefix"].Value = txtG72.Text;
                        dataGridViewTags.Rows[newRow].Cells["colCRC"].Value = txtCrc.Text;
                        dataGridViewTags.Rows[iRow].DefaultCellStyle.BackColor = Color.DarkBlue;
                    }
                    iRow++;
                }
                // Scrolling keeps the last 15 rows in view: with iRow at 20, the first displayed
                // row is 5.
                if (iRow > 15)
                {
                    dataGridViewTags.FirstDisplayedScrollingRowIndex = iRow - 15;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Logs a tag line and updates the grid. A line without a tag code is written at most once
        /// per minute, judged by characters 15 and 16 of the timestamp, and never reaches the grid.
        /// A line with a code is always logged when a log file is used, then merged into the grid
        /// at highest thread priority. With GPS active, each logged line gets five more cells:
        /// position and fix time, "No Fix" plus four empty cells, or "No GPS data" plus four.
        /// </summary>
        private void ProcessTagInput(string[] _curTagDataLine)
        {
            bool emptyCode = false;
            string minute;
            emptyCode = UpdateCurrentTagReading(_curTagDataLine);
            try
            {
                if (emptyCode)
                {
                    minute = _curTagDataLine[4].Substring(15, 2);
                    if (ToolStripMnuItmUseLogFile.Checked && minute != sOldMin)
                    {
                        wLogData.Write(txtBxRxData.Text);
                        if (Gps.fActive)
                        {
                            try
                            {
                                // Until timerGPS_Tick parses a sentence, the array's fields are
                                // null, which leads to No Fix here.
                                if (sGpsParsedSentence.Length > 2)
                                {
                                    if (sGpsParsedSentence[2] != null)
                                    {
                                        if (sGpsParsedSentence[2].Contains("A") || sGpsParsedSentence[1].Contains("A"))
                                        {
                                            wLogData.Write(txtLatitude.Text + "," + txtLongitude.Text + "," + lblGpsAcqTime.Text);
                                        }
                                        else
                                        {
                                            wLogData.Write("No Fix,,,,");
                                        }
                                    }
                                    else
                                    {
                                        wLogData.Write("No Fix,,,,");
                                    }
                                }
                                else
                                {
                                    wLogData.Write("No GPS data,,,,");
                                }
                            }
                            catch (Exception)
                            {
                                wLogData.Write("No GPS data,,,,");
                            }
                        }
                        wLogData.WriteLine();
                    }
                    sOldMin = minute;
                }
                else
                {
                    if (ToolStripMnuItmUseLogFile.Checked)
                    {
                        wLogData.Write(txtBxRxData.Text);
                        if (Gps.fActive)
                        {
                            try
                            {
                                // The tag branch also refreshes the latitude and longitude boxes
                                // from the parsed fields, using the same two layouts as
                                // timerGPS_Tick.
                                if (sGpsParsedSentence[1] != null)
                                {
                                    if (sGpsParsedSentence[2].Contains("A"))
                                    {
                                        txtLatitude.Text = sGpsParsedSentence[3] + "," + sGpsParsedSentence[4];
                                        txtLongitude.Text = sGpsParsedSentence[5] + "," + sGpsParsedSentence[6];
                                        wLogData.Write(txtLatitude.Text + "," + txtLongitude.Text + "," + lblGpsAcqTime.Text);
                                    }
                                    else if (sGpsParsedSentence[1].Contains("A"))
                                    {
                                        txtLatitude.Text = sGpsParsedSentence[2] + "," + sGpsParsedSentence[3];
                                        txtLongitude.Text = sGpsParsedSentence[4] + "," + sGpsParsedSentence[5];
                                        wLogData.Write(txtLatitude.Text + "," + txtLongitude.Text + "," + lblGpsAcqTime.Text);
                                    }
                                    else
                                    {
                                        wLogData.Write("No Fix,,,,");
                                    }
                                }
                                else
                                {
                                    wLogData.Write("No Gps data,,,,");
                                }
                            }
                            catch (Exception)
                            {
                                wLogData.Write("No GPS data,,,,");
                            }
                        }
                        wLogData.WriteLine();
                    }
                    Thread.CurrentThread.Priority = ThreadPriority.Highest;
                    UpdateTag_DataGridView();
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
            }
            catch (Exception)
            {
                txtPress.Text = "";
            }
        }

        /// <summary>
        /// Switches the screen between list and summary layouts. List mode hides the summary
        /// columns and current-reading boxes, and shows the tag prefix and, if chosen, the CRC
        /// column. Summary mode shows the beep, arrival, period, average and count columns and the
        /// current-reading row. It also moves threshold and TOA right to leave room for the bit
        /// box, unless nothing is to be displayed. The bit or frequency column then follows
        /// FreqDisplayType.
        /// </summary>
        private void ScreenSetup()
        {
            lblCFNote.Text = "Note:  Remove the memory card for faster updates.";
            if (ToolStripMnuItmUseLogFile.Checked)
            {
                if (ToolStripMnuItmHourly.Checked)
                {
                    lblCFNote.Text = "Note:  Remove the memory card for faster updates.   Code detection chart will be cleared once an hour.";
                }
                else
                {
                    lblCFNote.Text = "Note:  Remove the memory card for faster updates.   Code detection chart will be cleared once a day.";
                }
            }
            if (!ToolStripMnuItmSummarizeData.Checked)
            {
                colTimeOfArrival.Visible = false;
                colAvePeriod.Visible = false;
                ColCnt.Visible = false;
                colTagPrefix.Visible = true;
                colBeepCheckBox.Visible = false;
                if (ToolStripMnuItmDisplayCRC.Checked) colCRC.Visible = true;
                lblCurTag.Visible = false;
                txtG72.Visible = false;
                txtCode.Visible = false;
                txtCrc.Visible = false;
                txtSigStrength.Visible = false;
                txtBitPrd.Visible = false;
                txtThreshold.Location = new Point(231, 65);
                txtTOA.Location = new Point(468, 65);
                txtThreshold.Visible = false;
                txtTOA.Visible = false;
                ToolStripMnuItmDisplayCRC.Visible = true;
            }
            else
            {
                colBeepCheckBox.Visible = true;
                colTimeOfArrival.Visible = true;
                colPeriod.Visible = true;
                colAvePeriod.Visible = true;
                ColCnt.Visible = true;
                colTagPrefix.Visible = false;
                colCRC.Visible = false;
                lblCurTag.Visible = true;
                txtG72.Visible = true;
                txtCode.Visible = true;
                txtCrc.Visible = true;
                txtSigStrength.Visible = true;
                txtBitPrd.Visible = true;
                txtThreshold.Location = new Point(328, 65);
                txtTOA.Location = new Point(565, 65);
                if (FreqDisplayType == eFreqDisplayType.DisplayNothing)
                {
                    txtBitPrd.Visible = false;
                    txtThreshold.Location = new Point(231, 65);
                    txtTOA.Location = new Point(468, 65);
                }
                txtThreshold.Visible = true;
                txtTOA.Visible = true;
                ToolStripMnuItmDisplayCRC.Visible = false;
            }
            switch (FreqDisplayType)
            {
                case eFreqDisplayType.DisplayBitPeriod:
                    colBit.Visible = true;
                    colFreq.Visible = false;
                    break;
                case eFreqDisplayType.DisplayFreq:
                    colBit.Visible = false;
                    colFreq.Visible = true;
                    break;
                case eFreqDisplayType.DisplayNothing:
                    colBit.Visible = false;
                    colFreq.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// No dialog is shown. The directory is created if missing, and the name is built from the
        /// serial number and the current time to the minute: serial 1234 gives SR1234_, then the
        /// yyyyMMdd_HHmm stamp, then .csv.
        /// </summary>
        private string SelectTextFile(string _initialDirectory)
        {
            string timeStamp;
            DirectoryInfo directory = new DirectoryInfo(_initialDirectory);
            if (!directory.Exists) directory.Create();
            timeStamp = DateTime.Now.ToString("yyyyMMdd_HHmm");
            return string.Format(_initialDirectory + "SR" + txtSerNum.Text + "_" + timeStamp + ".csv", timeStamp);
        }

        /// <summary>
        /// Stops both timers first, so no tick touches the port or log while they close. It then
        /// closes the USB stream and GPS port and sends the stop byte 83; a nonzero result shows
        /// two messages. When a log file is used, it ends with a File End line; errors there, such
        /// as a writer never opened, are ignored.
        /// </summary>
        private void StopLogging()
        {
            timer1.Enabled = false;
            timer1.Interval = 300;
            timer1.Stop();
            timerGPS.Enabled = false;
            timerGPS.Interval = 2500;
            timerGPS.Stop();
            UsbCmds.CmdClose();
            serialPortGps.Close();
            if (UsbCmds.CmdSendOneByteCommand(83) > 0)
            {
                MessageBox.Show("Error cmdStop 100: Logging was not stopped. Faulty USB connection.", "GALVEFEN Trident Receiver SR Series Status Box");
                MessageBox.Show("Error the Logging Stop Command was not received! Faulty USB Connection. (StopLogging)", "GALVEFEN Trident Receiver SR Series Status Box");
            }
            if (ToolStripMnuItmUseLogFile.Checked)
            {
                try
                {
                    wLogData.WriteLine("File End: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                    wLogData.Close();
                    fsLogData.Close();
                }
                catch (Exception)
                {
                }
                toolStripStatusLogFileName.Text = "N/A";
            }
        }

        /// <summary>
        /// Converts the date and TOA boxes to seconds from the start of a 365-day year. The time is
        /// read as one leading character, then hh:mm:ss and six fractional digits. The date, with
        /// spaces removed, gives the month at position 0 and the day at 3. Month offsets are the
        /// days before that month with February at 28, so March adds 59 days. Example: "
        /// 01:02:03.500000" on day 10 of month 02 gives 3.5 + 120 + 3600 + 864000 + 2678400 =
        /// 3546123.5. Days count from 1, and a month outside 1 to 12 adds nothing.
        /// </summary>
        private double ToSeconds(string _Date, string _Time)
        {
            double total;
            string day;
            string hours = _Time.Substring(1, 2);
            string minutes = _Time.Substring(4, 2);
            string month;
            string secs = _Time.Substring(7, 2) + "." + _Time.Substring(10, 6);
            _Date = _Date.Replace(" ", "");
            month = _Date.Substring(0, 2);
            day = _Date.Substring(3, 2);
            total = Convert.ToDouble(secs, CultureInfo.InvariantCulture);
            total += Convert.ToDouble(minutes, CultureInfo.InvariantCulture) * 60d;
            total += Convert.ToDouble(hours, CultureInfo.InvariantCulture) * 60d * 60d;
            total += Convert.ToDouble(day, CultureInfo.InvariantCulture) * 24d * 60d * 60d;
            switch (Convert.ToInt32(month))
            {
                case 1:
                    total += 0d;
                    break;
                case 2:
                    total += 2678400d;
                    break;
                case 3:
                    total += 5097600d;
                    break;
                case 4:
                    total += 7776000d;
                    break;
                case 5:
                    total += 10368000d;
                    break;
                case 6:
                    total += 13046400d;
                    break;
                case 7:
                    total += 15638400d;
                    break;
                case 8:
                    total += 18316800d;
                    break;
                case 9:
                    total += 20995200d;
                    break;
                case 10:
                    total += 23587200d;
                    break;
                case 11:
                    total += 26265600d;
                    break;
                case 12:
                    total += 28857600d;
                    break;
            }
            return total;
        }

        /// <summary>
        /// Empty handler wired to the Settings menu; clicking it only opens the submenu.
        /// </summary>
        private void ToolStripMnuItmSettings_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates and lays out every control and wires every event handler. The grid's column
        /// order puts the beep checkbox at index 0, which dataGridViewTags_CellPainting relies on.
        /// The Port item is wired to the same handler as the port items AddComPortChoices creates.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle tagPrefixStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle codeStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle crcStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle sigStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle bitStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle freqStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle thresholdStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle toaStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle lastToaStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle periodStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle avePeriodStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cntStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLogging));
            dataGridViewTags = new DataGridView();
            colBeepCheckBox = new DataGridViewCheckBoxColumn();
            colTagPrefix = new DataGridViewTextBoxColumn();
            coldPrd = new DataGridViewTextBoxColumn();
            coldAve = new DataGridViewTextBoxColumn();
            coliCnt = new DataGridViewTextBoxColumn();
            colSeconds = new DataGridViewTextBoxColumn();
            colElapsed = new DataGridViewTextBoxColumn();
            colCode = new DataGridViewTextBoxColumn();
            colCRC = new DataGridViewTextBoxColumn();
            colSig = new DataGridViewTextBoxColumn();
            colBit = new DataGridViewTextBoxColumn();
            colFreq = new DataGridViewTextBoxColumn();
            colThrshld = new DataGridViewTextBoxColumn();
            colTimeOfArrival = new DataGridViewTextBoxColumn();
            colLastTOA = new DataGridViewTextBoxColumn();
            colPeriod = new DataGridViewTextBoxColumn();
            colAvePeriod = new DataGridViewTextBoxColumn();
            ColCnt = new DataGridViewTextBoxColumn();
            btnStart = new Button();
            btnStop = new Button();
            btnExit = new Button();
            lblRecSerNum = new Label();
            txtSerNum = new TextBox();
            timer1 = new System.Windows.Forms.Timer(components);
            lblFileName = new Label();
            txtBxRxData = new TextBox();
            lblTilt = new Label();
            txtTilt = new TextBox();
            lblVBatt = new Label();
            txtBattV = new TextBox();
            txtTemp = new TextBox();
            lblTemp = new Label();
            txtPress = new TextBox();
            lblPress = new Label();
            txtDate = new TextBox();
            lblDate = new Label();
            txtTime = new TextBox();
            lblTime = new Label();
            panel1 = new Panel();
            lblFifteenSecUpdate = new Label();
            lblStatus = new Label();
            lblCFNote = new Label();
            txtG72 = new TextBox();
            txtCode = new TextBox();
            txtCrc = new TextBox();
            txtBitPrd = new TextBox();
            txtThreshold = new TextBox();
            txtSigStrength = new TextBox();
            txtTOA = new TextBox();
            lblCurTag = new Label();
            pictureBox1 = new PictureBox();
            menuStrip1 = new MenuStrip();
            ToolStripMnuItmSettings = new ToolStripMenuItem();
            ToolStripMnuItmUseLogFile = new ToolStripMenuItem();
            ToolStripMnuItmHourly = new ToolStripMenuItem();
            ToolStripMnuItmAppendGpsData = new ToolStripMenuItem();
            ToolStripMnuItmGpsBaudRate = new ToolStripMenuItem();
            ToolStripMnuItmGpsBaud9600 = new ToolStripMenuItem();
            ToolStripMnuItmGpsBaud4800 = new ToolStripMenuItem();
            ToolStripMnuItmGpsBaud115200 = new ToolStripMenuItem();
            ToolStripMnuItmGpsPort = new ToolStripMenuItem();
            ToolStripMnuItmSummarizeData = new ToolStripMenuItem();
            ToolStripMnuItmFilter = new ToolStripMenuItem();
            ToolStripMnuItmFilterParams = new ToolStripMenuItem();
            ToolStripMnuItmDisplayBitPrd = new ToolStripMenuItem();
            ToolStripMnuItmDisplayFreq = new ToolStripMenuItem();
            ToolStripMnuItmDisplayCRC = new ToolStripMenuItem();
            statusStrip = new StatusStrip();
            toolStripStatusLblStartTime = new ToolStripStatusLabel();
            toolStripStatusStartTime = new ToolStripStatusLabel();
            toolStripStatusLblElapsedTime = new ToolStripStatusLabel();
            toolStripStatusElapsedTime = new ToolStripStatusLabel();
            toolStripStatusFilterLbl = new ToolStripStatusLabel();
            toolStripStatusFilterStatus = new ToolStripStatusLabel();
            toolStripStatusErrLbl = new ToolStripStatusLabel();
            toolStripStatusErr = new ToolStripStatusLabel();
            toolStripStatusLblLogFile = new ToolStripStatusLabel();
            toolStripStatusLogFileName = new ToolStripStatusLabel();
            panel2 = new Panel();
            lblDetections = new Label();
            lblHistory = new Label();
            lblBattUsage = new Label();
            txtBattUsage = new TextBox();
            txtDetectThisHr = new TextBox();
            lblDetThisHr = new Label();
            txtSinceStartup = new TextBox();
            lblDetSinceStartup = new Label();
            contextMenuStrip1 = new ContextMenuStrip(components);
            copyToolStripMenuItem = new ToolStripMenuItem();
            panel3 = new Panel();
            lblGpsAcqTime = new Label();
            lblGpsTim = new Label();
            lblGPSErr = new Label();
            lblGpsBaud = new Label();
            lblGpsBaudLbl = new Label();
            lblGpsPort = new Label();
            lblGpsPortLbl = new Label();
            lblGPS = new Label();
            lblLat = new Label();
            txtLatitude = new TextBox();
            txtLongitude = new TextBox();
            lblLong = new Label();
            serialPortGps = new SerialPort(components);
            txtBxSerRxData = new TextBox();
            timerGPS = new System.Windows.Forms.Timer(components);
            btnRefresh = new Button();
            ((ISupportInitialize)dataGridViewTags).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            menuStrip1.SuspendLayout();
            statusStrip.SuspendLayout();
            panel2.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            //
            // dataGridViewTags
            //
            dataGridViewTags.AllowUserToAddRows = false;
            dataGridViewTags.AllowUserToDeleteRows = false;
            dataGridViewTags.AllowUserToOrderColumns = true;
            alternatingRowStyle.BackColor = Color.Black;
            dataGridViewTags.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            dataGridViewTags.BackgroundColor = Color.Black;
            dataGridViewTags.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewTags.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = Color.FromArgb(128, 255, 128);
            columnHeaderStyle.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = Color.Black;
            columnHeaderStyle.SelectionForeColor = Color.Black;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewTags.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            dataGridViewTags.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewTags.Columns.AddRange(new DataGridViewColumn[] { colBeepCheckBox, colTagPrefix, coldPrd, coldAve, coliCnt, colSeconds, colElapsed, colCode, colCRC, colSig, colBit, colFreq, colThrshld, colTimeOfArrival, colLastTOA, colPeriod, colAvePeriod, ColCnt });
            dataGridViewTags.GridColor = Color.Black;
            dataGridViewTags.Location = new Point(0, 99);
            dataGridViewTags.Margin = new Padding(4);
            dataGridViewTags.Name = "dataGridViewTags";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = Color.FromArgb(64, 64, 64);
            rowHeaderStyle.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            rowHeaderStyle.ForeColor = Color.Yellow;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewTags.RowHeadersDefaultCellStyle = rowHeaderStyle;
            dataGridViewTags.RowHeadersWidth = 20;
            dataGridViewTags.ScrollBars = ScrollBars.Vertical;
            dataGridViewTags.Size = new Size(999, 481);
            dataGridViewTags.TabIndex = 0;
            dataGridViewTags.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGridViewTags_CellMouseClick);
            dataGridViewTags.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridViewTags_CellPainting);
            //
            // colBeepCheckBox
            //
            colBeepCheckBox.FalseValue = "false";
            colBeepCheckBox.HeaderText = "";
            colBeepCheckBox.MinimumWidth = 6;
            colBeepCheckBox.Name = "colBeepCheckBox";
            colBeepCheckBox.Resizable = DataGridViewTriState.False;
            colBeepCheckBox.TrueValue = "true";
            colBeepCheckBox.Width = 35;
            //
            // colTagPrefix
            //
            tagPrefixStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tagPrefixStyle.BackColor = Color.Black;
            tagPrefixStyle.ForeColor = Color.Silver;
            colTagPrefix.DefaultCellStyle = tagPrefixStyle;
            colTagPrefix.DividerWidth = 5;
            colTagPrefix.HeaderText = "G72";
            colTagPrefix.MinimumWidth = 6;
            colTagPrefix.Name = "colTagPrefix";
            colTagPrefix.ReadOnly = true;
            colTagPrefix.Visible = false;
            colTagPrefix.Width = 50;
            //
            // coldPrd
            //
            coldPrd.HeaderText = "dPrd";
            coldPrd.MinimumWidth = 6;
            coldPrd.Name = "coldPrd";
            coldPrd.ReadOnly = true;
            coldPrd.Visible = false;
            coldPrd.Width = 125;
            //
            // coldAve
            //
            coldAve.HeaderText = "dAve";
            coldAve.MinimumWidth = 6;
            coldAve.Name = "coldAve";
            coldAve.ReadOnly = true;
            coldAve.Visible = false;
            coldAve.Width = 125;
            //
            // coliCnt
            //
            coliCnt.HeaderText = "iCnt";
            coliCnt.MinimumWidth = 6;
            coliCnt.Name = "coliCnt";
            coliCnt.ReadOnly = true;
            coliCnt.Visible = false;
            coliCnt.Width = 125;
            //
            // colSeconds
            //
            colSeconds.HeaderText = "dSecs";
            colSeconds.MinimumWidth = 6;
            colSeconds.Name = "colSeconds";
            colSeconds.ReadOnly = true;
            colSeconds.Visible = false;
            colSeconds.Width = 125;
            //
            // colElapsed
            //
            colElapsed.HeaderText = "Elapsed";
            colElapsed.MinimumWidth = 6;
            colElapsed.Name = "colElapsed";
            colElapsed.ReadOnly = true;
            colElapsed.Visible = false;
            colElapsed.Width = 125;
            //
            // colCode
            //
            codeStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            codeStyle.BackColor = Color.Black;
            codeStyle.ForeColor = Color.Lime;
            colCode.DefaultCellStyle = codeStyle;
            colCode.DividerWidth = 50;
            colCode.HeaderText = "Code";
            colCode.MinimumWidth = 6;
            colCode.Name = "colCode";
            colCode.ReadOnly = true;
            colCode.Width = 125;
            //
            // colCRC
            //
            crcStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            crcStyle.BackColor = Color.Black;
            crcStyle.ForeColor = Color.Khaki;
            colCRC.DefaultCellStyle = crcStyle;
            colCRC.DividerWidth = 20;
            colCRC.HeaderText = "crc";
            colCRC.MinimumWidth = 6;
            colCRC.Name = "colCRC";
            colCRC.ReadOnly = true;
            colCRC.Visible = false;
            colCRC.Width = 55;
            //
            // colSig
            //
            sigStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            sigStyle.BackColor = Color.Black;
            sigStyle.ForeColor = Color.Tomato;
            colSig.DefaultCellStyle = sigStyle;
            colSig.DividerWidth = 10;
            colSig.HeaderText = "Sig";
            colSig.MinimumWidth = 6;
            colSig.Name = "colSig";
            colSig.ReadOnly = true;
            colSig.Width = 65;
            //
            // colBit
            //
            bitStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            bitStyle.BackColor = Color.Black;
            bitStyle.ForeColor = Color.PaleGreen;
            colBit.DefaultCellStyle = bitStyle;
            colBit.DividerWidth = 10;
            colBit.HeaderText = "Bit Prd";
            colBit.MinimumWidth = 6;
            colBit.Name = "colBit";
            colBit.ReadOnly = true;
            colBit.Visible = false;
            colBit.Width = 95;
            //
            // colFreq
            //
            freqStyle.BackColor = Color.Black;
            freqStyle.ForeColor = Color.PaleGreen;
            colFreq.DefaultCellStyle = freqStyle;
            colFreq.DividerWidth = 10;
            colFreq.HeaderText = "Freq";
            colFreq.MinimumWidth = 6;
            colFreq.Name = "colFreq";
            colFreq.ReadOnly = true;
            colFreq.Width = 95;
            //
            // colThrshld
            //
            thresholdStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            thresholdStyle.BackColor = Color.Black;
            thresholdStyle.ForeColor = Color.Violet;
            colThrshld.DefaultCellStyle = thresholdStyle;
            colThrshld.DividerWidth = 30;
            colThrshld.HeaderText = "Thres";
            colThrshld.MinimumWidth = 6;
            colThrshld.Name = "colThrshld";
            colThrshld.ReadOnly = true;
            colThrshld.Width = 85;
            //
            // colTimeOfArrival
            //
            toaStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            toaStyle.BackColor = Color.Black;
            toaStyle.ForeColor = Color.Cyan;
            colTimeOfArrival.DefaultCellStyle = toaStyle;
            colTimeOfArrival.DividerWidth = 10;
            colTimeOfArrival.HeaderText = "TOA";
            colTimeOfArrival.MinimumWidth = 6;
            colTimeOfArrival.Name = "colTimeOfArrival";
            colTimeOfArrival.ReadOnly = true;
            colTimeOfArrival.Width = 155;
            //
            // colLastTOA
            //
            lastToaStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lastToaStyle.BackColor = Color.Black;
            lastToaStyle.ForeColor = Color.Cyan;
            colLastTOA.DefaultCellStyle = lastToaStyle;
            colLastTOA.DividerWidth = 25;
            colLastTOA.HeaderText = "Time";
            colLastTOA.MinimumWidth = 6;
            colLastTOA.Name = "colLastTOA";
            colLastTOA.ReadOnly = true;
            colLastTOA.Width = 170;
            //
            // colPeriod
            //
            periodStyle.BackColor = Color.Black;
            periodStyle.ForeColor = Color.Gold;
            colPeriod.DefaultCellStyle = periodStyle;
            colPeriod.DividerWidth = 10;
            colPeriod.HeaderText = "Prd";
            colPeriod.MinimumWidth = 6;
            colPeriod.Name = "colPeriod";
            colPeriod.ReadOnly = true;
            colPeriod.Width = 85;
            //
            // colAvePeriod
            //
            avePeriodStyle.BackColor = Color.Black;
            avePeriodStyle.ForeColor = Color.Yellow;
            colAvePeriod.DefaultCellStyle = avePeriodStyle;
            colAvePeriod.DividerWidth = 25;
            colAvePeriod.HeaderText = "Ave";
            colAvePeriod.MinimumWidth = 6;
            colAvePeriod.Name = "colAvePeriod";
            colAvePeriod.ReadOnly = true;
            colAvePeriod.Width = 95;
            //
            // ColCnt
            //
            cntStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cntStyle.BackColor = Color.Black;
            cntStyle.ForeColor = Color.Fuchsia;
            ColCnt.DefaultCellStyle = cntStyle;
            ColCnt.DividerWidth = 5;
            ColCnt.HeaderText = "Cnt";
            ColCnt.MinimumWidth = 6;
            ColCnt.Name = "ColCnt";
            ColCnt.ReadOnly = true;
            ColCnt.Width = 85;
            //
            // btnStart
            //
            btnStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnStart.AutoSize = true;
            btnStart.BackColor = Color.LimeGreen;
            btnStart.Cursor = Cursors.Default;
            btnStart.Font = new Font("Arial", 12f, FontStyle.Bold);
            btnStart.ForeColor = SystemColors.ControlText;
            btnStart.ImeMode = ImeMode.NoControl;
            btnStart.Location = new Point(589, 646);
            btnStart.Margin = new Padding(6, 5, 6, 5);
            btnStart.Name = "btnStart";
            btnStart.RightToLeft = RightToLeft.No;
            btnStart.Size = new Size(213, 76);
            btnStart.TabIndex = 56;
            btnStart.Text = "Start Receiving Data";
            btnStart.UseVisualStyleBackColor = false;
            btnStart.Click += new EventHandler(btnStart_Click);
            //
            // btnStop
            //
            btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnStop.AutoSize = true;
            btnStop.BackColor = Color.FromArgb(255, 128, 0);
            btnStop.Cursor = Cursors.Default;
            btnStop.Font = new Font("Arial", 12f, FontStyle.Bold);
            btnStop.ForeColor = SystemColors.ControlText;
            btnStop.ImeMode = ImeMode.NoControl;
            btnStop.Location = new Point(872, 589);
            btnStop.Margin = new Padding(6, 5, 6, 5);
            btnStop.Name = "btnStop";
            btnStop.RightToLeft = RightToLeft.No;
            btnStop.Size = new Size(127, 75);
            btnStop.TabIndex = 57;
            btnStop.Text = "Stop";
            btnStop.UseVisualStyleBackColor = false;
            btnStop.Click += new EventHandler(btnStop_Click);
            //
            // btnExit
            //
            btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExit.AutoSize = true;
            btnExit.BackColor = Color.Red;
            btnExit.Cursor = Cursors.Default;
            btnExit.Font = new Font("Arial", 12f, FontStyle.Bold);
            btnExit.ForeColor = SystemColors.ControlText;
            btnExit.ImeMode = ImeMode.NoControl;
            btnExit.Location = new Point(814, 646);
            btnExit.Margin = new Padding(6, 5, 6, 5);
            btnExit.Name = "btnExit";
            btnExit.RightToLeft = RightToLeft.No;
            btnExit.Size = new Size(185, 76);
            btnExit.TabIndex = 58;
            btnExit.Text = "Exit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += new EventHandler(btnExit_Click);
            //
            // lblRecSerNum
            //
            lblRecSerNum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblRecSerNum.AutoSize = true;
            lblRecSerNum.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRecSerNum.Location = new Point(1020, 39);
            lblRecSerNum.Margin = new Padding(4, 0, 4, 0);
            lblRecSerNum.Name = "lblRecSerNum";
            lblRecSerNum.Size = new Size(297, 24);
            lblRecSerNum.TabIndex = 59;
            lblRecSerNum.Text = "Sonic Receiver Serial Number:";
            //
            // txtSerNum
            //
            txtSerNum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtSerNum.BackColor = Color.Black;
            txtSerNum.ForeColor = Color.Cyan;
            txtSerNum.Location = new Point(1270, 36);
            txtSerNum.Margin = new Padding(4);
            txtSerNum.Name = "txtSerNum";
            txtSerNum.ReadOnly = true;
            txtSerNum.Size = new Size(67, 30);
            txtSerNum.TabIndex = 62;
            txtSerNum.TextAlign = HorizontalAlignment.Center;
            //
            // timer1
            //
            timer1.Tick += new EventHandler(timer1_Tick);
            //
            // lblFileName
            //
            lblFileName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblFileName.AutoSize = true;
            lblFileName.Location = new Point(672, 588);
            lblFileName.Margin = new Padding(4, 0, 4, 0);
            lblFileName.Name = "lblFileName";
            lblFileName.Size = new Size(42, 24);
            lblFileName.TabIndex = 67;
            lblFileName.Text = ":Rx";
            lblFileName.Visible = false;
            //
            // txtBxRxData
            //
            txtBxRxData.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtBxRxData.BackColor = Color.Black;
            txtBxRxData.Font = new Font("Arial Narrow", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtBxRxData.ForeColor = Color.Cyan;
            txtBxRxData.Location = new Point(0, 586);
            txtBxRxData.Margin = new Padding(4);
            txtBxRxData.Name = "txtBxRxData";
            txtBxRxData.Size = new Size(664, 25);
            txtBxRxData.TabIndex = 68;
            //
            // lblTilt
            //
            lblTilt.AutoSize = true;
            lblTilt.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTilt.ForeColor = Color.Lime;
            lblTilt.Location = new Point(7, 227);
            lblTilt.Margin = new Padding(4, 0, 4, 0);
            lblTilt.Name = "lblTilt";
            lblTilt.Size = new Size(47, 24);
            lblTilt.TabIndex = 69;
            lblTilt.Text = "Tilt:";
            //
            // txtTilt
            //
            txtTilt.BackColor = Color.Black;
            txtTilt.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtTilt.ForeColor = Color.Cyan;
            txtTilt.Location = new Point(147, 224);
            txtTilt.Margin = new Padding(4);
            txtTilt.Name = "txtTilt";
            txtTilt.Size = new Size(71, 30);
            txtTilt.TabIndex = 72;
            txtTilt.TextAlign = HorizontalAlignment.Right;
            //
            // lblVBatt
            //
            lblVBatt.AutoSize = true;
            lblVBatt.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVBatt.ForeColor = Color.Lime;
            lblVBatt.Location = new Point(7, 144);
            lblVBatt.Margin = new Padding(4, 0, 4, 0);
            lblVBatt.Name = "lblVBatt";
            lblVBatt.Size = new Size(162, 24);
            lblVBatt.TabIndex = 73;
            lblVBatt.Text = "Battery Voltage:";
            //
            // txtBattV
            //
            txtBattV.AcceptsTab = true;
            txtBattV.BackColor = Color.Black;
            txtBattV.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtBattV.ForeColor = Color.Cyan;
            txtBattV.Location = new Point(146, 137);
            txtBattV.Margin = new Padding(4);
            txtBattV.Name = "txtBattV";
            txtBattV.Size = new Size(71, 30);
            txtBattV.TabIndex = 74;
            txtBattV.TextAlign = HorizontalAlignment.Right;
            //
            // txtTemp
            //
            txtTemp.BackColor = Color.Black;
            txtTemp.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtTemp.ForeColor = Color.Cyan;
            txtTemp.Location = new Point(147, 195);
            txtTemp.Margin = new Padding(4);
            txtTemp.Name = "txtTemp";
            txtTemp.Size = new Size(71, 30);
            txtTemp.TabIndex = 76;
            txtTemp.TextAlign = HorizontalAlignment.Right;
            //
            // lblTemp
            //
            lblTemp.AutoSize = true;
            lblTemp.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTemp.ForeColor = Color.Lime;
            lblTemp.Location = new Point(7, 198);
            lblTemp.Margin = new Padding(4, 0, 4, 0);
            lblTemp.Name = "lblTemp";
            lblTemp.Size = new Size(137, 24);
            lblTemp.TabIndex = 75;
            lblTemp.Text = "Temperature:";
            //
            // txtPress
            //
            txtPress.BackColor = Color.Black;
            txtPress.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtPress.ForeColor = Color.Cyan;
            txtPress.Location = new Point(146, 166);
            txtPress.Margin = new Padding(4);
            txtPress.Name = "txtPress";
            txtPress.Size = new Size(72, 30);
            txtPress.TabIndex = 78;
            txtPress.TextAlign = HorizontalAlignment.Right;
            //
            // lblPress
            //
            lblPress.AutoSize = true;
            lblPress.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPress.ForeColor = Color.Lime;
            lblPress.Location = new Point(7, 169);
            lblPress.Margin = new Padding(4, 0, 4, 0);
            lblPress.Name = "lblPress";
            lblPress.Size = new Size(102, 24);
            lblPress.TabIndex = 77;
            lblPress.Text = "Pressure:";
            //
            // txtDate
            //
            txtDate.BackColor = Color.Black;
            txtDate.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtDate.ForeColor = Color.Cyan;
            txtDate.Location = new Point(109, 41);
            txtDate.Margin = new Padding(4);
            txtDate.Name = "txtDate";
            txtDate.Size = new Size(84, 30);
            txtDate.TabIndex = 80;
            //
            // lblDate
            //
            lblDate.AutoSize = true;
            lblDate.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDate.ForeColor = Color.Lime;
            lblDate.Location = new Point(4, 44);
            lblDate.Margin = new Padding(4, 0, 4, 0);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(60, 24);
            lblDate.TabIndex = 79;
            lblDate.Text = "Date:";
            //
            // txtTime
            //
            txtTime.BackColor = Color.Black;
            txtTime.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtTime.ForeColor = Color.Cyan;
            txtTime.Location = new Point(109, 67);
            txtTime.Margin = new Padding(4);
            txtTime.Name = "txtTime";
            txtTime.Size = new Size(84, 30);
            txtTime.TabIndex = 82;
            //
            // lblTime
            //
            lblTime.AutoSize = true;
            lblTime.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTime.ForeColor = Color.Lime;
            lblTime.Location = new Point(3, 70);
            lblTime.Margin = new Padding(4, 0, 4, 0);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(63, 24);
            lblTime.TabIndex = 81;
            lblTime.Text = "Time:";
            //
            // panel1
            //
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(lblFifteenSecUpdate);
            panel1.Controls.Add(lblStatus);
            panel1.Controls.Add(lblDate);
            panel1.Controls.Add(txtPress);
            panel1.Controls.Add(txtTime);
            panel1.Controls.Add(lblPress);
            panel1.Controls.Add(txtDate);
            panel1.Controls.Add(txtTemp);
            panel1.Controls.Add(lblTime);
            panel1.Controls.Add(lblTemp);
            panel1.Controls.Add(lblTilt);
            panel1.Controls.Add(txtBattV);
            panel1.Controls.Add(txtTilt);
            panel1.Controls.Add(lblVBatt);
            panel1.ForeColor = Color.Lime;
            panel1.Location = new Point(1103, 69);
            panel1.Name = "panel1";
            panel1.Size = new Size(234, 268);
            panel1.TabIndex = 83;
            panel1.Visible = false;
            //
            // lblFifteenSecUpdate
            //
            lblFifteenSecUpdate.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFifteenSecUpdate.ForeColor = Color.Cyan;
            lblFifteenSecUpdate.Location = new Point(8, 97);
            lblFifteenSecUpdate.Margin = new Padding(4, 0, 4, 0);
            lblFifteenSecUpdate.Name = "lblFifteenSecUpdate";
            lblFifteenSecUpdate.Size = new Size(209, 36);
            lblFifteenSecUpdate.TabIndex = 84;
            lblFifteenSecUpdate.Text = "Sensor Data ( Measured every 15 secs )";
            //
            // lblStatus
            //
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = Color.Yellow;
            lblStatus.Location = new Point(81, 11);
            lblStatus.Margin = new Padding(4, 0, 4, 0);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(86, 29);
            lblStatus.TabIndex = 83;
            lblStatus.Text = "Status";
            //
            // lblCFNote
            //
            lblCFNote.Dock = DockStyle.Bottom;
            lblCFNote.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCFNote.ForeColor = Color.FromArgb(255, 128, 0);
            lblCFNote.Location = new Point(0, 731);
            lblCFNote.Margin = new Padding(4, 0, 4, 0);
            lblCFNote.Name = "lblCFNote";
            lblCFNote.Size = new Size(1349, 21);
            lblCFNote.TabIndex = 85;
            lblCFNote.Text = "Note:  Remove the memory card for faster updates.";
            //
            // txtG72
            //
            txtG72.BackColor = Color.Black;
            txtG72.ForeColor = Color.Cyan;
            txtG72.Location = new Point(10, 65);
            txtG72.Margin = new Padding(4);
            txtG72.Name = "txtG72";
            txtG72.Size = new Size(45, 30);
            txtG72.TabIndex = 84;
            //
            // txtCode
            //
            txtCode.BackColor = Color.Black;
            txtCode.ForeColor = Color.Lime;
            txtCode.Location = new Point(53, 65);
            txtCode.Margin = new Padding(4);
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(54, 30);
            txtCode.TabIndex = 85;
            //
            // txtCrc
            //
            txtCrc.BackColor = Color.Black;
            txtCrc.ForeColor = Color.Cyan;
            txtCrc.Location = new Point(107, 65);
            txtCrc.Margin = new Padding(4);
            txtCrc.Name = "txtCrc";
            txtCrc.Size = new Size(38, 30);
            txtCrc.TabIndex = 86;
            //
            // txtBitPrd
            //
            txtBitPrd.BackColor = Color.Black;
            txtBitPrd.ForeColor = Color.PaleGreen;
            txtBitPrd.Location = new Point(233, 65);
            txtBitPrd.Margin = new Padding(4);
            txtBitPrd.Name = "txtBitPrd";
            txtBitPrd.Size = new Size(87, 30);
            txtBitPrd.TabIndex = 87;
            txtBitPrd.TextAlign = HorizontalAlignment.Center;
            //
            // txtThreshold
            //
            txtThreshold.BackColor = Color.Black;
            txtThreshold.ForeColor = Color.Violet;
            txtThreshold.Location = new Point(328, 65);
            txtThreshold.Margin = new Padding(4);
            txtThreshold.Name = "txtThreshold";
            txtThreshold.Size = new Size(55, 30);
            txtThreshold.TabIndex = 88;
            txtThreshold.TextAlign = HorizontalAlignment.Center;
            //
            // txtSigStrength
            //
            txtSigStrength.BackColor = Color.Black;
            txtSigStrength.ForeColor = Color.Tomato;
            txtSigStrength.Location = new Point(169, 65);
            txtSigStrength.Margin = new Padding(4);
            txtSigStrength.Name = "txtSigStrength";
            txtSigStrength.Size = new Size(56, 30);
            txtSigStrength.TabIndex = 89;
            txtSigStrength.TextAlign = HorizontalAlignment.Center;
            //
            // txtTOA
            //
            txtTOA.BackColor = Color.Black;
            txtTOA.ForeColor = Color.Cyan;
            txtTOA.Location = new Point(565, 65);
            txtTOA.Margin = new Padding(4);
            txtTOA.Name = "txtTOA";
            txtTOA.Size = new Size(150, 30);
            txtTOA.TabIndex = 90;
            txtTOA.TextAlign = HorizontalAlignment.Center;
            //
            // lblCurTag
            //
            lblCurTag.AutoSize = true;
            lblCurTag.ForeColor = Color.Yellow;
            lblCurTag.Location = new Point(6, 43);
            lblCurTag.Margin = new Padding(4, 0, 4, 0);
            lblCurTag.Name = "lblCurTag";
            lblCurTag.Size = new Size(213, 24);
            lblCurTag.TabIndex = 91;
            lblCurTag.Text = "Current Tag Reading:";
            //
            // pictureBox1
            //
            pictureBox1.Location = new Point(65, 726);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(8, 8);
            pictureBox1.TabIndex = 92;
            pictureBox1.TabStop = false;
            //
            // menuStrip1
            //
            menuStrip1.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            menuStrip1.ImageScalingSize = new Size(20, 20);
            menuStrip1.Items.AddRange(new ToolStripItem[] { ToolStripMnuItmSettings });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1349, 32);
            menuStrip1.TabIndex = 94;
            menuStrip1.Text = "menuStrip1";
            //
            // ToolStripMnuItmSettings
            //
            ToolStripMnuItmSettings.AccessibleRole = AccessibleRole.None;
            ToolStripMnuItmSettings.BackColor = Color.Aqua;
            ToolStripMnuItmSettings.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMnuItmUseLogFile, ToolStripMnuItmSummarizeData, ToolStripMnuItmDisplayBitPrd, ToolStripMnuItmDisplayFreq, ToolStripMnuItmDisplayCRC });
            ToolStripMnuItmSettings.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ToolStripMnuItmSettings.ForeColor = Color.Black;
            ToolStripMnuItmSettings.Name = "ToolStripMnuItmSettings";
            ToolStripMnuItmSettings.Size = new Size(87, 28);
            ToolStripMnuItmSettings.Text = "Settings";
            ToolStripMnuItmSettings.Click += new EventHandler(ToolStripMnuItmSettings_Click);
            //
            // ToolStripMnuItmUseLogFile
            //
            ToolStripMnuItmUseLogFile.Checked = true;
            ToolStripMnuItmUseLogFile.CheckOnClick = true;
            ToolStripMnuItmUseLogFile.CheckState = CheckState.Checked;
            ToolStripMnuItmUseLogFile.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMnuItmHourly, ToolStripMnuItmAppendGpsData });
            ToolStripMnuItmUseLogFile.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ToolStripMnuItmUseLogFile.Name = "ToolStripMnuItmUseLogFile";
            ToolStripMnuItmUseLogFile.Size = new Size(238, 28);
            ToolStripMnuItmUseLogFile.Text = "Use a log file";
            ToolStripMnuItmUseLogFile.Click += new EventHandler(ToolStripMnuItmUseLogFile_Click);
            //
            // ToolStripMnuItmHourly
            //
            ToolStripMnuItmHourly.Checked = true;
            ToolStripMnuItmHourly.CheckOnClick = true;
            ToolStripMnuItmHourly.CheckState = CheckState.Checked;
            ToolStripMnuItmHourly.Name = "ToolStripMnuItmHourly";
            ToolStripMnuItmHourly.Size = new Size(302, 28);
            ToolStripMnuItmHourly.Text = "Hourly (Daily if unchecked)";
            ToolStripMnuItmHourly.Click += new EventHandler(ToolStripMnuItmHourly_Click);
            //
            // ToolStripMnuItmAppendGpsData
            //
            ToolStripMnuItmAppendGpsData.CheckOnClick = true;
            ToolStripMnuItmAppendGpsData.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMnuItmGpsBaudRate, ToolStripMnuItmGpsPort });
            ToolStripMnuItmAppendGpsData.Name = "ToolStripMnuItmAppendGpsData";
            ToolStripMnuItmAppendGpsData.Size = new Size(302, 28);
            ToolStripMnuItmAppendGpsData.Text = "Append GPS Data";
            ToolStripMnuItmAppendGpsData.Click += new EventHandler(ToolStripMnuItmAppendGpsData_Click);
            //
            // ToolStripMnuItmGpsBaudRate
            //
            ToolStripMnuItmGpsBaudRate.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMnuItmGpsBaud9600, ToolStripMnuItmGpsBaud4800, ToolStripMnuItmGpsBaud115200 });
            ToolStripMnuItmGpsBaudRate.Name = "ToolStripMnuItmGpsBaudRate";
            ToolStripMnuItmGpsBaudRate.Size = new Size(164, 28);
            ToolStripMnuItmGpsBaudRate.Text = "Baudrate";
            //
            // ToolStripMnuItmGpsBaud9600
            //
            ToolStripMnuItmGpsBaud9600.Checked = true;
            ToolStripMnuItmGpsBaud9600.CheckOnClick = true;
            ToolStripMnuItmGpsBaud9600.CheckState = CheckState.Checked;
            ToolStripMnuItmGpsBaud9600.Name = "ToolStripMnuItmGpsBaud9600";
            ToolStripMnuItmGpsBaud9600.Size = new Size(148, 28);
            ToolStripMnuItmGpsBaud9600.Text = "9600";
            ToolStripMnuItmGpsBaud9600.Click += new EventHandler(ToolStripMnuItmGpsBaud9600_Click);
            //
            // ToolStripMnuItmGpsBaud4800
            //
            ToolStripMnuItmGpsBaud4800.Name = "ToolStripMnuItmGpsBaud4800";
            ToolStripMnuItmGpsBaud4800.Size = new Size(148, 28);
            ToolStripMnuItmGpsBaud4800.Text = "4800";
            ToolStripMnuItmGpsBaud4800.Click += new EventHandler(ToolStripMnuItmGpsBaud4800_Click);
            //
            // ToolStripMnuItmGpsBaud115200
            //
            ToolStripMnuItmGpsBaud115200.CheckOnClick = true;
            ToolStripMnuItmGpsBaud115200.Name = "ToolStripMnuItmGpsBaud115200";
            ToolStripMnuItmGpsBaud115200.Size = new Size(148, 28);
            ToolStripMnuItmGpsBaud115200.Text = "115200";
            ToolStripMnuItmGpsBaud115200.Click += new EventHandler(ToolStripMnuItmGpsBaud115200_Click);
            //
            // ToolStripMnuItmGpsPort
            //
            ToolStripMnuItmGpsPort.Name = "ToolStripMnuItmGpsPort";
            ToolStripMnuItmGpsPort.Size = new Size(164, 28);
            ToolStripMnuItmGpsPort.Text = "Port";
            ToolStripMnuItmGpsPort.Click += new EventHandler(ToolStripMnuItmsGpsComPorts_Click);
            //
            // ToolStripMnuItmSummarizeData
            //
            ToolStripMnuItmSummarizeData.CheckOnClick = true;
            ToolStripMnuItmSummarizeData.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMnuItmFilter, ToolStripMnuItmFilterParams });
            ToolStripMnuItmSummarizeData.Name = "ToolStripMnuItmSummarizeData";
            ToolStripMnuItmSummarizeData.Size = new Size(238, 28);
            ToolStripMnuItmSummarizeData.Text = "Summarize Data";
            ToolStripMnuItmSummarizeData.Click += new EventHandler(ToolStripMnuItmSummarizeData_Click);
            //
            // ToolStripMnuItmFilter
            //
            ToolStripMnuItmFilter.CheckOnClick = true;
            ToolStripMnuItmFilter.Name = "ToolStripMnuItmFilter";
            ToolStripMnuItmFilter.Size = new Size(241, 28);
            ToolStripMnuItmFilter.Text = "Use simple filtering";
            ToolStripMnuItmFilter.Click += new EventHandler(ToolStripMnuItmFilter_Click);
            //
            // ToolStripMnuItmFilterParams
            //
            ToolStripMnuItmFilterParams.Name = "ToolStripMnuItmFilterParams";
            ToolStripMnuItmFilterParams.Size = new Size(241, 28);
            ToolStripMnuItmFilterParams.Text = "Filter parameters";
            ToolStripMnuItmFilterParams.Click += new EventHandler(ToolStripMnuItmFilterParams_Click);
            //
            // ToolStripMnuItmDisplayBitPrd
            //
            ToolStripMnuItmDisplayBitPrd.CheckOnClick = true;
            ToolStripMnuItmDisplayBitPrd.Name = "ToolStripMnuItmDisplayBitPrd";
            ToolStripMnuItmDisplayBitPrd.Size = new Size(238, 28);
            ToolStripMnuItmDisplayBitPrd.Text = "Display Bit Period";
            ToolStripMnuItmDisplayBitPrd.Click += new EventHandler(ToolStripMnuItmDisplayBitPrd_Click);
            //
            // ToolStripMnuItmDisplayFreq
            //
            ToolStripMnuItmDisplayFreq.Checked = true;
            ToolStripMnuItmDisplayFreq.CheckOnClick = true;
            ToolStripMnuItmDisplayFreq.CheckState = CheckState.Checked;
            ToolStripMnuItmDisplayFreq.Name = "ToolStripMnuItmDisplayFreq";
            ToolStripMnuItmDisplayFreq.Size = new Size(238, 28);
            ToolStripMnuItmDisplayFreq.Text = "Display Frequency";
            ToolStripMnuItmDisplayFreq.Click += new EventHandler(ToolStripMnuItmDisplayFreq_Click);
            //
            // ToolStripMnuItmDisplayCRC
            //
            ToolStripMnuItmDisplayCRC.CheckOnClick = true;
            ToolStripMnuItmDisplayCRC.Name = "ToolStripMnuItmDisplayCRC";
            ToolStripMnuItmDisplayCRC.Size = new Size(238, 28);
            ToolStripMnuItmDisplayCRC.Text = "Display CRC";
            ToolStripMnuItmDisplayCRC.Click += new EventHandler(ToolStripMnuItmDisplayCRC_Click);
            //
            // statusStrip
            //
            statusStrip.BackColor = Color.Black;
            statusStrip.BackgroundImageLayout = ImageLayout.None;
            statusStrip.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            statusStrip.ImageScalingSize = new Size(20, 20);
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLblStartTime, toolStripStatusStartTime, toolStripStatusLblElapsedTime, toolStripStatusElapsedTime, toolStripStatusFilterLbl, toolStripStatusFilterStatus, toolStripStatusErrLbl, toolStripStatusErr, toolStripStatusLblLogFile, toolStripStatusLogFileName });
            statusStrip.Location = new Point(0, 752);
            statusStrip.Name = "statusStrip";
            statusStrip.Padding = new Padding(1, 0, 11, 0);
            statusStrip.Size = new Size(1349, 30);
            statusStrip.TabIndex = 95;
            //
            // toolStripStatusLblStartTime
            //
            toolStripStatusLblStartTime.Name = "toolStripStatusLblStartTime";
            toolStripStatusLblStartTime.Size = new Size(61, 24);
            toolStripStatusLblStartTime.Text = "  Start:";
            //
            // toolStripStatusStartTime
            //
            toolStripStatusStartTime.ForeColor = Color.Cyan;
            toolStripStatusStartTime.Name = "toolStripStatusStartTime";
            toolStripStatusStartTime.Size = new Size(38, 24);
            toolStripStatusStartTime.Text = "N/A";
            //
            // toolStripStatusLblElapsedTime
            //
            toolStripStatusLblElapsedTime.Name = "toolStripStatusLblElapsedTime";
            toolStripStatusLblElapsedTime.Size = new Size(87, 24);
            toolStripStatusLblElapsedTime.Text = "  Elapsed:";
            //
            // toolStripStatusElapsedTime
            //
            toolStripStatusElapsedTime.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            toolStripStatusElapsedTime.ForeColor = Color.Cyan;
            toolStripStatusElapsedTime.Name = "toolStripStatusElapsedTime";
            toolStripStatusElapsedTime.Size = new Size(43, 24);
            toolStripStatusElapsedTime.Text = "N/A";
            //
            // toolStripStatusFilterLbl
            //
            toolStripStatusFilterLbl.Name = "toolStripStatusFilterLbl";
            toolStripStatusFilterLbl.Size = new Size(107, 24);
            toolStripStatusFilterLbl.Text = "Filter Status:";
            //
            // toolStripStatusFilterStatus
            //
            toolStripStatusFilterStatus.ForeColor = Color.Cyan;
            toolStripStatusFilterStatus.Name = "toolStripStatusFilterStatus";
            toolStripStatusFilterStatus.Size = new Size(84, 24);
            toolStripStatusFilterStatus.Text = "Unfiltered";
            //
            // toolStripStatusErrLbl
            //
            toolStripStatusErrLbl.Name = "toolStripStatusErrLbl";
            toolStripStatusErrLbl.Size = new Size(108, 24);
            toolStripStatusErrLbl.Text = "Error Status:";
            //
            // toolStripStatusErr
            //
            toolStripStatusErr.ForeColor = Color.Cyan;
            toolStripStatusErr.Name = "toolStripStatusErr";
            toolStripStatusErr.Size = new Size(38, 24);
            toolStripStatusErr.Text = "N/A";
            //
            // toolStripStatusLblLogFile
            //
            toolStripStatusLblLogFile.Name = "toolStripStatusLblLogFile";
            toolStripStatusLblLogFile.Size = new Size(77, 24);
            toolStripStatusLblLogFile.Text = "Log File:";
            //
            // toolStripStatusLogFileName
            //
            toolStripStatusLogFileName.ForeColor = Color.Cyan;
            toolStripStatusLogFileName.Name = "toolStripStatusLogFileName";
            toolStripStatusLogFileName.Size = new Size(38, 24);
            toolStripStatusLogFileName.Text = "N/A";
            //
            // panel2
            //
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel2.BorderStyle = BorderStyle.Fixed3D;
            panel2.Controls.Add(lblDetections);
            panel2.Controls.Add(lblHistory);
            panel2.Controls.Add(lblBattUsage);
            panel2.Controls.Add(txtBattUsage);
            panel2.Controls.Add(txtDetectThisHr);
            panel2.Controls.Add(lblDetThisHr);
            panel2.Controls.Add(txtSinceStartup);
            panel2.Controls.Add(lblDetSinceStartup);
            panel2.ForeColor = Color.Lime;
            panel2.Location = new Point(1103, 343);
            panel2.Name = "panel2";
            panel2.Size = new Size(234, 159);
            panel2.TabIndex = 96;
            panel2.Visible = false;
            //
            // lblDetections
            //
            lblDetections.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDetections.ForeColor = Color.Cyan;
            lblDetections.Location = new Point(4, 69);
            lblDetections.Margin = new Padding(4, 0, 4, 0);
            lblDetections.Name = "lblDetections";
            lblDetections.Size = new Size(96, 21);
            lblDetections.TabIndex = 84;
            lblDetections.Text = "Detections";
            //
            // lblHistory
            //
            lblHistory.AutoSize = true;
            lblHistory.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHistory.ForeColor = Color.Yellow;
            lblHistory.Location = new Point(81, 11);
            lblHistory.Margin = new Padding(4, 0, 4, 0);
            lblHistory.Name = "lblHistory";
            lblHistory.Size = new Size(95, 29);
            lblHistory.TabIndex = 83;
            lblHistory.Text = "History";
            //
            // lblBattUsage
            //
            lblBattUsage.AutoSize = true;
            lblBattUsage.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblBattUsage.ForeColor = Color.Lime;
            lblBattUsage.Location = new Point(4, 40);
            lblBattUsage.Margin = new Padding(4, 0, 4, 0);
            lblBattUsage.Name = "lblBattUsage";
            lblBattUsage.Size = new Size(151, 24);
            lblBattUsage.TabIndex = 79;
            lblBattUsage.Text = "Battery Usage:";
            //
            // txtBattUsage
            //
            txtBattUsage.BackColor = Color.Black;
            txtBattUsage.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtBattUsage.ForeColor = Color.Cyan;
            txtBattUsage.Location = new Point(130, 37);
            txtBattUsage.Margin = new Padding(4);
            txtBattUsage.Name = "txtBattUsage";
            txtBattUsage.Size = new Size(84, 30);
            txtBattUsage.TabIndex = 80;
            //
            // txtDetectThisHr
            //
            txtDetectThisHr.BackColor = Color.Black;
            txtDetectThisHr.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtDetectThisHr.ForeColor = Color.Cyan;
            txtDetectThisHr.Location = new Point(128, 119);
            txtDetectThisHr.Margin = new Padding(4);
            txtDetectThisHr.Name = "txtDetectThisHr";
            txtDetectThisHr.Size = new Size(80, 30);
            txtDetectThisHr.TabIndex = 76;
            txtDetectThisHr.TextAlign = HorizontalAlignment.Right;
            //
            // lblDetThisHr
            //
            lblDetThisHr.AutoSize = true;
            lblDetThisHr.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDetThisHr.ForeColor = Color.Lime;
            lblDetThisHr.Location = new Point(4, 122);
            lblDetThisHr.Margin = new Padding(4, 0, 4, 0);
            lblDetThisHr.Name = "lblDetThisHr";
            lblDetThisHr.Size = new Size(110, 24);
            lblDetThisHr.TabIndex = 75;
            lblDetThisHr.Text = "This Hour:";
            //
            // txtSinceStartup
            //
            txtSinceStartup.AcceptsTab = true;
            txtSinceStartup.BackColor = Color.Black;
            txtSinceStartup.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtSinceStartup.ForeColor = Color.Cyan;
            txtSinceStartup.Location = new Point(128, 89);
            txtSinceStartup.Margin = new Padding(4);
            txtSinceStartup.Name = "txtSinceStartup";
            txtSinceStartup.Size = new Size(98, 30);
            txtSinceStartup.TabIndex = 74;
            txtSinceStartup.TextAlign = HorizontalAlignment.Right;
            //
            // lblDetSinceStartup
            //
            lblDetSinceStartup.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblDetSinceStartup.ForeColor = Color.Lime;
            lblDetSinceStartup.Location = new Point(4, 94);
            lblDetSinceStartup.Margin = new Padding(4, 0, 4, 0);
            lblDetSinceStartup.Name = "lblDetSinceStartup";
            lblDetSinceStartup.Size = new Size(131, 21);
            lblDetSinceStartup.TabIndex = 73;
            lblDetSinceStartup.Text = "Since Start Up:";
            //
            // contextMenuStrip1
            //
            contextMenuStrip1.BackColor = Color.White;
            contextMenuStrip1.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { copyToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(118, 30);
            //
            // copyToolStripMenuItem
            //
            copyToolStripMenuItem.Image = Properties.Resources.Copy;
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Size = new Size(117, 26);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += new EventHandler(copyToolStripMenuItem_Click);
            //
            // panel3
            //
            panel3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            panel3.BorderStyle = BorderStyle.Fixed3D;
            panel3.Controls.Add(lblGpsAcqTime);
            panel3.Controls.Add(lblGpsTim);
            panel3.Controls.Add(lblGPSErr);
            panel3.Controls.Add(lblGpsBaud);
            panel3.Controls.Add(lblGpsBaudLbl);
            panel3.Controls.Add(lblGpsPort);
            panel3.Controls.Add(lblGpsPortLbl);
            panel3.Controls.Add(lblGPS);
            panel3.Controls.Add(lblLat);
            panel3.Controls.Add(txtLatitude);
            panel3.Controls.Add(txtLongitude);
            panel3.Controls.Add(lblLong);
            panel3.ForeColor = Color.Lime;
            panel3.Location = new Point(1103, 508);
            panel3.Name = "panel3";
            panel3.Size = new Size(234, 187);
            panel3.TabIndex = 97;
            panel3.Visible = false;
            //
            // lblGpsAcqTime
            //
            lblGpsAcqTime.AutoSize = true;
            lblGpsAcqTime.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGpsAcqTime.ForeColor = Color.Cyan;
            lblGpsAcqTime.Location = new Point(130, 97);
            lblGpsAcqTime.Margin = new Padding(4, 0, 4, 0);
            lblGpsAcqTime.Name = "lblGpsAcqTime";
            lblGpsAcqTime.Size = new Size(38, 24);
            lblGpsAcqTime.TabIndex = 90;
            lblGpsAcqTime.Text = "N/A";
            //
            // lblGpsTim
            //
            lblGpsTim.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGpsTim.ForeColor = Color.Yellow;
            lblGpsTim.Location = new Point(3, 97);
            lblGpsTim.Margin = new Padding(4, 0, 4, 0);
            lblGpsTim.Name = "lblGpsTim";
            lblGpsTim.Size = new Size(115, 26);
            lblGpsTim.TabIndex = 89;
            lblGpsTim.Text = "Time Of Last Fix:";
            //
            // lblGPSErr
            //
            lblGPSErr.BorderStyle = BorderStyle.FixedSingle;
            lblGPSErr.Dock = DockStyle.Bottom;
            lblGPSErr.Font = new Font("Arial Narrow", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGPSErr.ForeColor = Color.Tomato;
            lblGPSErr.Location = new Point(0, 151);
            lblGPSErr.Margin = new Padding(4, 0, 4, 0);
            lblGPSErr.Name = "lblGPSErr";
            lblGPSErr.Size = new Size(230, 32);
            lblGPSErr.TabIndex = 88;
            lblGPSErr.Text = "                       ";
            //
            // lblGpsBaud
            //
            lblGpsBaud.AutoSize = true;
            lblGpsBaud.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGpsBaud.ForeColor = Color.Cyan;
            lblGpsBaud.Location = new Point(158, 120);
            lblGpsBaud.Margin = new Padding(4, 0, 4, 0);
            lblGpsBaud.Name = "lblGpsBaud";
            lblGpsBaud.Size = new Size(38, 24);
            lblGpsBaud.TabIndex = 87;
            lblGpsBaud.Text = "N/A";
            //
            // lblGpsBaudLbl
            //
            lblGpsBaudLbl.AutoSize = true;
            lblGpsBaudLbl.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGpsBaudLbl.ForeColor = Color.Yellow;
            lblGpsBaudLbl.Location = new Point(105, 120);
            lblGpsBaudLbl.Margin = new Padding(4, 0, 4, 0);
            lblGpsBaudLbl.Name = "lblGpsBaudLbl";
            lblGpsBaudLbl.Size = new Size(56, 24);
            lblGpsBaudLbl.TabIndex = 86;
            lblGpsBaudLbl.Text = "Baud:";
            //
            // lblGpsPort
            //
            lblGpsPort.AutoSize = true;
            lblGpsPort.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGpsPort.ForeColor = Color.Cyan;
            lblGpsPort.Location = new Point(50, 120);
            lblGpsPort.Margin = new Padding(4, 0, 4, 0);
            lblGpsPort.Name = "lblGpsPort";
            lblGpsPort.Size = new Size(38, 24);
            lblGpsPort.TabIndex = 85;
            lblGpsPort.Text = "N/A";
            //
            // lblGpsPortLbl
            //
            lblGpsPortLbl.AutoSize = true;
            lblGpsPortLbl.Font = new Font("Arial Narrow", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGpsPortLbl.ForeColor = Color.Yellow;
            lblGpsPortLbl.Location = new Point(3, 120);
            lblGpsPortLbl.Margin = new Padding(4, 0, 4, 0);
            lblGpsPortLbl.Name = "lblGpsPortLbl";
            lblGpsPortLbl.Size = new Size(47, 24);
            lblGpsPortLbl.TabIndex = 84;
            lblGpsPortLbl.Text = "Port:";
            //
            // lblGPS
            //
            lblGPS.AutoSize = true;
            lblGPS.Font = new Font("Arial", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblGPS.ForeColor = Color.Yellow;
            lblGPS.Location = new Point(84, 11);
            lblGPS.Margin = new Padding(4, 0, 4, 0);
            lblGPS.Name = "lblGPS";
            lblGPS.Size = new Size(64, 29);
            lblGPS.TabIndex = 83;
            lblGPS.Text = "GPS";
            //
            // lblLat
            //
            lblLat.AutoSize = true;
            lblLat.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblLat.ForeColor = Color.Lime;
            lblLat.Location = new Point(4, 40);
            lblLat.Margin = new Padding(4, 0, 4, 0);
            lblLat.Name = "lblLat";
            lblLat.Size = new Size(47, 24);
            lblLat.TabIndex = 79;
            lblLat.Text = "Lat:";
            //
            // txtLatitude
            //
            txtLatitude.BackColor = Color.Black;
            txtLatitude.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtLatitude.ForeColor = Color.Cyan;
            txtLatitude.Location = new Point(54, 37);
            txtLatitude.Margin = new Padding(4);
            txtLatitude.Name = "txtLatitude";
            txtLatitude.Size = new Size(161, 30);
            txtLatitude.TabIndex = 80;
            txtLatitude.TextAlign = HorizontalAlignment.Center;
            //
            // txtLongitude
            //
            txtLongitude.AcceptsTab = true;
            txtLongitude.BackColor = Color.Black;
            txtLongitude.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtLongitude.ForeColor = Color.Cyan;
            txtLongitude.Location = new Point(54, 63);
            txtLongitude.Margin = new Padding(4);
            txtLongitude.Name = "txtLongitude";
            txtLongitude.Size = new Size(161, 30);
            txtLongitude.TabIndex = 74;
            txtLongitude.TextAlign = HorizontalAlignment.Center;
            //
            // lblLong
            //
            lblLong.AutoSize = true;
            lblLong.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblLong.ForeColor = Color.Lime;
            lblLong.Location = new Point(3, 66);
            lblLong.Margin = new Padding(4, 0, 4, 0);
            lblLong.Name = "lblLong";
            lblLong.Size = new Size(65, 24);
            lblLong.TabIndex = 73;
            lblLong.Text = "Long:";
            //
            // txtBxSerRxData
            //
            txtBxSerRxData.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtBxSerRxData.BackColor = Color.Black;
            txtBxSerRxData.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtBxSerRxData.ForeColor = Color.Cyan;
            txtBxSerRxData.Location = new Point(0, 615);
            txtBxSerRxData.Margin = new Padding(4);
            txtBxSerRxData.Multiline = true;
            txtBxSerRxData.Name = "txtBxSerRxData";
            txtBxSerRxData.Size = new Size(664, 107);
            txtBxSerRxData.TabIndex = 98;
            txtBxSerRxData.Visible = false;
            txtBxSerRxData.WordWrap = false;
            //
            // timerGPS
            //
            timerGPS.Tick += new EventHandler(timerGPS_Tick);
            //
            // btnRefresh
            //
            btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRefresh.AutoSize = true;
            btnRefresh.BackColor = Color.Aqua;
            btnRefresh.Cursor = Cursors.Default;
            btnRefresh.Font = new Font("Arial", 12f, FontStyle.Bold);
            btnRefresh.ForeColor = SystemColors.ControlText;
            btnRefresh.ImeMode = ImeMode.NoControl;
            btnRefresh.Location = new Point(724, 589);
            btnRefresh.Margin = new Padding(6, 5, 6, 5);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.RightToLeft = RightToLeft.No;
            btnRefresh.Size = new Size(127, 76);
            btnRefresh.TabIndex = 99;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = false;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            //
            // frmLogging
            //
            AutoScaleDimensions = new SizeF(12f, 24f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new Size(1349, 782);
            Controls.Add(btnRefresh);
            Controls.Add(txtBxSerRxData);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(lblCFNote);
            Controls.Add(statusStrip);
            Controls.Add(menuStrip1);
            Controls.Add(pictureBox1);
            Controls.Add(lblCurTag);
            Controls.Add(panel1);
            Controls.Add(txtBxRxData);
            Controls.Add(txtTOA);
            Controls.Add(txtSigStrength);
            Controls.Add(txtThreshold);
            Controls.Add(txtBitPrd);
            Controls.Add(txtCrc);
            Controls.Add(txtCode);
            Controls.Add(lblFileName);
            Controls.Add(txtG72);
            Controls.Add(txtSerNum);
            Controls.Add(lblRecSerNum);
            Controls.Add(btnExit);
            Controls.Add(btnStop);
            Controls.Add(btnStart);
            Controls.Add(dataGridViewTags);
            Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            ForeColor = Color.Yellow;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Margin = new Padding(4);
            Name = "frmLogging";
            Text = "GALVEFEN Trident Receiver: SR3000, SR3001, SR3017 or SR5000 - Incoming Tags";
            FormClosing += new FormClosingEventHandler(frmLogging_FormClosing);
            ((ISupportInitialize)dataGridViewTags).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// RegistrySave and RegistryRetrieve store this as the literal names DisplayFreq,
        /// DisplayBitPeriod and DisplayNothing, so the numeric values are never persisted.
        /// </summary>
        public enum eFreqDisplayType
        {
            DisplayFreq = 0,
            DisplayBitPeriod = 1,
            DisplayNothing = 2,
        }

        /// <summary>
        /// Filter settings. The string fields hold the registry form, and RegistryRetrieve derives
        /// the bool and double fields from them.
        /// </summary>
        public struct tFilterParams
        {
            /// <summary>
            /// Master switch; it mirrors ToolStripMnuItmFilter.
            /// </summary>
            public bool fFilter;
            /// <summary>
            /// Together with fFilter, makes summary rows ignore repeats closer than dReflectionPrd.
            /// </summary>
            public bool fFilterReflections;
            /// <summary>
            /// Together with fFilter, makes HideFilteredHits hide single-hit rows and rows
            /// averaging above dInfrequentPrd.
            /// </summary>
            public bool fFilterInfrequent;
            public string sReflectionPrd;
            public string sInfrequentPrd;
            public string sFilterReflections;
            public string sFilterInfrequent;
            /// <summary>
            /// Seconds; the default is 0.275.
            /// </summary>
            public double dReflectionPrd;
            /// <summary>
            /// Seconds; the default is 600.
            /// </summary>
            public double dInfrequentPrd;
        }

        /// <summary>
        /// GPS settings from the registry and menus; fActive gates port reading, the log header
        /// columns and the GPS cells on each line.
        /// </summary>
        public struct tGpsParams
        {
            public bool fActive;
            /// <summary>
            /// One of 4800, 9600 or 115200 when set from the menu.
            /// </summary>
            public int iBaud;
            /// <summary>
            /// Port name taken from serPorts.strComPorts or the saved value.
            /// </summary>
            public string sComPort;
            public string sLatitude;
            public string sLongitude;
        }
    }
}
