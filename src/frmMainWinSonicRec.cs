/*
 * Hosts the menu that opens each tool as a modal dialog and keeps the state that those dialogs
 * share. The receiver picked in Select Receiver, held in fConnected and UsbDevice, is handed to
 * the logging, configuration and diagnostics forms. The Factory Setup check state is passed to the
 * configuration and filtering forms. One diagnostics log writer lives as long as this window.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// Main window. Its menu opens each form for the receiver picked in Select Receiver. The
    /// diagnostics log is opened for appending at start and closed on exit.
    /// </summary>
    public class frmMainWinSonicRec : Form
    {
        public enum eConnection
        {
            USB,
            SerialModem
        }

        /// <summary>
        /// A relative path, so the log is opened in the process's working directory.
        /// </summary>
        public const string csDiagLogFile = "SRDiagnostics.txt";
        public bool fConnected = false;
        public tUsbDevice UsbDevice;
        public StreamWriter swDiagLogFile;

        private MenuStrip menuMain;
        private ToolStripMenuItem mnuSelectReceiver;
        private ToolStripMenuItem mnuLogTags;
        private ToolStripMenuItem mnuConfigureReceiver;
        private ToolStripMenuItem mnuFilterDataFiles;
        private ToolStripMenuItem mnuDiagnostics;
        private ToolStripMenuItem mnuFactorySetup;
        private ToolStripMenuItem mnuAbout;
        private ToolStripMenuItem mnuExit;
        private Label lblReceiver;

        public frmMainWinSonicRec()
        {
            InitializeComponent();
            // Opening for append keeps entries from earlier runs, and AutoFlush puts each write on
            // disk straight away.
            swDiagLogFile = new StreamWriter(csDiagLogFile, true);
            swDiagLogFile.AutoFlush = true;
        }

        private void ShowReceiver()
        {
            // UsbDevice is only read when fConnected is true.
            lblReceiver.Text = fConnected ? "Receiver: " + UsbDevice.sDeviceId : "No receiver selected";
        }

        private void mnuSelectReceiver_Click(object sender, EventArgs e)
        {
            // The dialog gets the current connection state, and both its results are copied back
            // after it closes.
            using (frmSelectReceiver frm = new frmSelectReceiver(fConnected, eConnection.USB))
            {
                frm.ShowDialog(this);
                fConnected = frm.fConnected;
                UsbDevice = frm.UsbDevice;
            }
            ShowReceiver();
        }

        private void mnuLogTags_Click(object sender, EventArgs e)
        {
            using (frmLogging frm = new frmLogging(ref UsbDevice))
                frm.ShowDialog(this);
        }

        private void mnuConfigureReceiver_Click(object sender, EventArgs e)
        {
            // The Factory Setup check state is read each time a form is opened, so toggling it
            // affects the next form opened.
            using (frmSonicConfig frm = new frmSonicConfig(mnuFactorySetup.Checked, UsbDevice))
                frm.ShowDialog(this);
        }

        private void mnuFilterDataFiles_Click(object sender, EventArgs e)
        {
            using (frmStartFileFilter frm = new frmStartFileFilter(mnuFactorySetup.Checked))
                frm.ShowDialog(this);
        }

        private void mnuDiagnostics_Click(object sender, EventArgs e)
        {
            // The diagnostics form gets the shared writer. This window closes it, only when it
            // closes itself.
            using (frmDiagnostics frm = new frmDiagnostics(eConnection.USB, swDiagLogFile, UsbDevice))
                frm.ShowDialog(this);
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            using (frmAbout frm = new frmAbout())
                frm.ShowDialog(this);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMainWinSonicRec_FormClosed(object sender, FormClosedEventArgs e)
        {
            swDiagLogFile.Close();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainWinSonicRec));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuSelectReceiver = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogTags = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigureReceiver = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterDataFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFactorySetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.lblReceiver = new System.Windows.Forms.Label();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectReceiver,
            this.mnuLogTags,
            this.mnuConfigureReceiver,
            this.mnuFilterDataFiles,
            this.mnuDiagnostics,
            this.mnuFactorySetup,
            this.mnuAbout,
            this.mnuExit});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(1080, 24);
            this.menuMain.TabIndex = 0;
            // 
            // mnuSelectReceiver
            // 
            this.mnuSelectReceiver.Name = "mnuSelectReceiver";
            this.mnuSelectReceiver.Text = "&Select Receiver";
            this.mnuSelectReceiver.Click += new System.EventHandler(this.mnuSelectReceiver_Click);
            // 
            // mnuLogTags
            // 
            this.mnuLogTags.Name = "mnuLogTags";
            this.mnuLogTags.Text = "&Log Tags";
            this.mnuLogTags.Click += new System.EventHandler(this.mnuLogTags_Click);
            // 
            // mnuConfigureReceiver
            // 
            this.mnuConfigureReceiver.Name = "mnuConfigureReceiver";
            this.mnuConfigureReceiver.Text = "&Configure Receiver";
            this.mnuConfigureReceiver.Click += new System.EventHandler(this.mnuConfigureReceiver_Click);
            // 
            // mnuFilterDataFiles
            // 
            this.mnuFilterDataFiles.Name = "mnuFilterDataFiles";
            this.mnuFilterDataFiles.Text = "&Filter Data Files";
            this.mnuFilterDataFiles.Click += new System.EventHandler(this.mnuFilterDataFiles_Click);
            // 
            // mnuDiagnostics
            // 
            this.mnuDiagnostics.Name = "mnuDiagnostics";
            this.mnuDiagnostics.Text = "&Diagnostics";
            this.mnuDiagnostics.Click += new System.EventHandler(this.mnuDiagnostics_Click);
            // 
            // mnuFactorySetup
            // 
            this.mnuFactorySetup.CheckOnClick = true;
            this.mnuFactorySetup.Name = "mnuFactorySetup";
            this.mnuFactorySetup.Text = "Fac&tory Setup";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // lblReceiver
            // 
            this.lblReceiver.AutoSize = true;
            this.lblReceiver.ForeColor = System.Drawing.Color.Yellow;
            this.lblReceiver.Location = new System.Drawing.Point(20, 50);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.TabIndex = 1;
            this.lblReceiver.Text = "No receiver selected";
            // 
            // frmMainWinSonicRec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1080, 300);
            this.Controls.Add(this.lblReceiver);
            this.Controls.Add(this.menuMain);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMainWinSonicRec";
            this.Text = "GALVEFEN Trident Receiver SR Series";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMainWinSonicRec_FormClosed);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
