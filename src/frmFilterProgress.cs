/*
 * Displays summary data in a grid and, for the filtering types, runs the work on a background
 * thread that a 200 ms UI timer polls. The thread writes progress into shared fields (iFile,
 * DataFilter, CompareFile, sError) and the timer reads them to update the label. The timer also
 * shows each summary CSV as it appears and, once the thread has ended, re-enables Close. Type 3 is
 * handled entirely on the UI thread and starts no thread at all. Which constructor is used sets
 * the data the worker finds: the sensor settings for per-file filtering, or the tag codes for the
 * EvenTag comparison.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// Runs the filtering that frmStartFileFilter sets up on a worker thread and shows its progress
    /// and each summary file. Type 3 only shows the CSV file given; type 0 does nothing.
    /// </summary>
    public class frmFilterProgress : Form
    {
        /// <summary>
        /// Passed as int through the same parameter as the literals 0 (nothing), 2 (Min Mode with
        /// the database) and 3 (show a CSV file), so the values stay clear of those.
        /// </summary>
        public enum eFileType
        {
            EvenTag = 10,
            Filtered_MinMode = 11,
            Filtered_SVP = 12
        }

        public bool fAddToDataBase = false;
        /// <summary>
        /// Copied into each tDataFilter, so any change must be made before the form is shown.
        /// </summary>
        public bool fRemoveFilteredData = true;
        private string[] sFiles;
        private int iFileType;
        /// <summary>
        /// Stays 1 for the single-file constructor. iFile is written by the worker and read by the
        /// timer to build "File n of m".
        /// </summary>
        private int iNumFiles = 1;
        private int iFile = 0;
        private string[] sTagCodes;
        private tFilter Filter;
        private SensorTagData SensorInfo;
        /// <summary>
        /// Set only after the worker has fully configured a filter, so the timer never sees one
        /// that is half set up.
        /// </summary>
        private tDataFilter DataFilter;
        private tCreateCompareFile CompareFile;
        private Thread thrFilter;
        private string sError = "";

        private Label lblStatus;
        private DataGridView dataGridViewSummary;
        private Button btnClose;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves Filter and SensorInfo null, so this constructor only suits type 3, which shows a
        /// file, and type 0.
        /// </summary>
        public frmFilterProgress(string _File, int _FileType)
        {
            InitializeComponent();
            sFiles = new string[] { _File };
            iFileType = _FileType;
        }

        /// <summary>
        /// Chains with a null SensorInfo. The per-file loop reads SensorInfo, so this constructor
        /// only suits the EvenTag path, which reads sTagCodes instead.
        /// </summary>
        public frmFilterProgress(string[] _Files, int _FileType, tFilter _Filter, int _NumFiles, string[] _TagCodes)
            : this(_Files, _FileType, _Filter, _NumFiles, (SensorTagData)null)
        {
            sTagCodes = _TagCodes;
        }

        public frmFilterProgress(string[] _Files, int _FileType, tFilter _Filter, int _NumFiles, SensorTagData _Info)
        {
            InitializeComponent();
            sFiles = _Files;
            iFileType = _FileType;
            Filter = _Filter;
            iNumFiles = _NumFiles;
            SensorInfo = _Info;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The work starts here rather than in a constructor, because the caller sets
        /// fAddToDataBase and fRemoveFilteredData after construction.
        /// </summary>
        private void frmFilterProgress_Shown(object sender, EventArgs e)
        {
            // A file to show is read on the UI thread with no worker, so Close stays enabled and
            // the timer is never started.
            if (iFileType == 3)
            {
                ShowCsvFile(sFiles[0]);
                lblStatus.Text = sFiles[0];
            }
            else if (iFileType != 0)
            {
                // Close stays disabled until the timer sees that the thread has ended.
                btnClose.Enabled = false;
                thrFilter = new Thread(new ThreadStart(FilterFiles));
                thrFilter.Start();
                timer1.Start();
            }
        }

        private void FilterFiles()
        {
            try
            {
                // EvenTag builds one comparison over all the files together and skips the per-file
                // loop.
                if (iFileType == (int)eFileType.EvenTag)
                {
                    CompareFile = new tCreateCompareFile(sFiles, Filter, sTagCodes, iNumFiles);
                    CompareFile.ProcessFileData();
                    return;
                }
                // The field iFile is used as the loop counter so that the timer can show which
                // file is running.
                for (iFile = 0; iFile < iNumFiles; iFile++)
                {
                    tDataFilter dataFilter = new tDataFilter(sFiles[iFile], Filter, SensorInfo);
                    // Only Filtered_SVP selects SVP; type 11 and the literal 2 both select
                    // MinMode.
                    dataFilter.FilterType = iFileType == (int)eFileType.Filtered_SVP ? tFilter.eFilterSpecs.SVP : tFilter.eFilterSpecs.MinMode;
                    // Type 2 always writes to the database, whatever the caller set.
                    dataFilter.fAddToDataBase = fAddToDataBase || iFileType == 2;
                    dataFilter.fRemoveFilteredData = fRemoveFilteredData;
                    if (SensorInfo.IsUsingDepth || SensorInfo.IsUsingTemperature)
                    {
                        using (StreamReader srCodes = new StreamReader(SensorInfo.CodeFileName))
                            dataFilter.sSensorTagCodes = srCodes.Lines().Select(sLine => sLine.Trim()).Where(sLine => sLine != "").ToArray();
                        dataFilter.dBarometricPress = SensorInfo.PressureValue;
                    }
                    DataFilter = dataFilter;
                    dataFilter.ProcessFileData();
                }
            }
            catch (Exception ex)
            {
                // The first exception stops the rest of the files. Only its message is kept, and
                // the timer shows it once the thread has ended.
                sError = "Error FilterProgress 100: " + ex.Message;
            }
        }

        /// <summary>
        /// Shows the progress fields, and each summary file as it is built: ProcessFileData waits
        /// until PartStatus moves on from PartSummaryFileBuilt.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The field is read once, so both checks below use the same filter even if the worker
            // moves on to the next file in between.
            tDataFilter dataFilter = DataFilter;
            if (CompareFile != null)
            {
                lblStatus.Text = "Comparing: " + CompareFile.MsgStatus;
            }
            else if (dataFilter != null)
            {
                lblStatus.Text = "File " + (iFile + 1) + " of " + iNumFiles + ": " + dataFilter.MsgStatus;
                if (dataFilter.PartStatus == tDataFilter.ePartStatus.PartSummaryFileBuilt)
                {
                    ShowCsvFile(dataFilter.sSummaryCsvFile);
                    // Setting Rendered is what lets ProcessFileData continue, so skipping this
                    // line would leave the worker waiting.
                    dataFilter.PartStatus = tDataFilter.ePartStatus.PartSummaryFileRendered;
                }
            }
            // The timer is only started together with the thread, so thrFilter is never null here.
            if (!thrFilter.IsAlive)
            {
                timer1.Stop();
                lblStatus.Text = sError != "" ? sError : "Filtering complete.";
                btnClose.Enabled = true;
                if (sError != "")
                {
                    MessageBox.Show(sError, "GALVEFEN Trident Receiver SR Series Status Box");
                }
            }
        }

        private void ShowCsvFile(string _CsvFile)
        {
            dataGridViewSummary.Rows.Clear();
            dataGridViewSummary.Columns.Clear();
            // Each line is split at every comma. The grid gets as many columns as the widest row,
            // so rows "a,b,c" and "d" give three columns, with "d" in the first. DefaultIfEmpty
            // keeps Max from throwing on an empty file.
            string[][] sRows = File.ReadAllLines(_CsvFile).Select(sLine => sLine.Split(',')).ToArray();
            for (int i = 0; i < sRows.Select(sRow => sRow.Length).DefaultIfEmpty(0).Max(); i++)
            {
                dataGridViewSummary.Columns.Add("col" + i, "");
            }
            foreach (string[] sRow in sRows)
            {
                dataGridViewSummary.Rows.Add(sRow);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilterProgress));
            this.lblStatus = new System.Windows.Forms.Label();
            this.dataGridViewSummary = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Yellow;
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Starting...";
            // 
            // dataGridViewSummary
            // 
            this.dataGridViewSummary.AllowUserToAddRows = false;
            this.dataGridViewSummary.Location = new System.Drawing.Point(12, 45);
            this.dataGridViewSummary.Name = "dataGridViewSummary";
            this.dataGridViewSummary.ReadOnly = true;
            this.dataGridViewSummary.Size = new System.Drawing.Size(860, 440);
            this.dataGridViewSummary.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Lime;
            this.btnClose.Location = new System.Drawing.Point(672, 495);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(200, 45);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmFilterProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(884, 552);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.dataGridViewSummary);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFilterProgress";
            this.Text = "GALVEFEN Trident Receivers - Filter Progress";
            this.Shown += new System.EventHandler(this.frmFilterProgress_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
