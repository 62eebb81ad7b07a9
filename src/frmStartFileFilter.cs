/*
 * Collects filter settings (filter method, allowed periods, minimum signal strength, number of
 * files and temperature/depth tag options) and passes them, with the chosen input files, to a
 * modal frmFilterProgress. The last data folder is read from the current-user registry at
 * construction and written back on each filter run, so file dialogs reopen where the previous run
 * left off. The filter-method list drives the other controls: minimum mode hides the
 * temperature/depth option and keeps at most one period checked, and test input selects the third
 * method and caps the file count at 4. Sensor tag settings live in _sensorTagData, which the
 * pressure tag dialog may replace before a run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;

using Microsoft.Win32;


namespace GALVEFEN.WinSonicRec
{
    public class frmStartFileFilter : Form
    {

        /// <summary>
        /// Loaded by RegistryRead, replaced by the folder of each picked input file and persisted
        /// by RegistrySave. It is null when the registry value is absent or a file pick was
        /// cancelled.
        /// </summary>
        string sLastDataFolder;

        /// <summary>
        /// Set only in btnFilterData_Click from the selected method, then passed to every
        /// LoadPeriod call for that run.
        /// </summary>
        tFilter.eFilterSpecs FilterType;

        /// <summary>
        /// Its depth and temperature flags decide whether the temperature/depth checkbox starts
        /// checked, both here and in listBxFilterTypes_SelectedIndexChanged.
        /// </summary>
        SensorTagData _sensorTagData;
        public SensorTagData SensorInfo
        {
            get => _sensorTagData;
            set => _sensorTagData = value;
        }

        public frmStartFileFilter(bool _Factory)
        {
            InitializeComponent();

            // Must exist before SelectedIndex is set below, because that assignment fires
            // listBxFilterTypes_SelectedIndexChanged, which reads these flags.
            _sensorTagData = new SensorTagData();

            RegistryRead();

            if (_sensorTagData.IsUsingTemperature || _sensorTagData.IsUsingDepth)
            {
                chkBoxUsingTempDepthTags.Checked = true;
            }
            else
            {
                chkBoxUsingTempDepthTags.Checked = false;
            }

            lblFileNum.Visible = true;

            // Index 3 is the "3" entry in the period list, so a new form starts with that single
            // period checked.
            chkdListBxPrds.SetItemChecked(3, true);

            // Setting the index fires the method handler, which sets the temperature/depth
            // checkbox's visibility and state again.
            listBxFilterTypes.SelectedIndex = 0;

            if (_Factory)
            {
                chkBxUsingTestInput.Visible = true;
            }
            else
            {
                chkBxUsingTestInput.Visible = false;
                // Outside factory mode the third method entry is removed and the test-input box is
                // hidden, so index 2 can't be selected.
                listBxFilterTypes.Items.RemoveAt(2);
            }

        }

        private void btnCopyFile_Click(object sender, EventArgs e)
        {
            new SimpleFileCopy();
        }

        private void btnCreateDebugFile_Click(object sender, EventArgs e)
        {
            string InitialDirectory = "C:";

            string sDebugInputFile = SelectTextFile(InitialDirectory, "Select Debug File");

            if (sDebugInputFile != null)
            {
                frmFilterProgress frmProg = new frmFilterProgress(sDebugInputFile, 0);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Runs in a fixed order: pick the filter type, optionally edit tag info (cancelling aborts
        /// before any file is chosen), pick the files, load the periods and signal threshold, save
        /// the folder, then show progress.
        /// </summary>
        private void btnFilterData_Click(object sender, EventArgs e)
        {
            int j;
            // Twenty slots match the designer maximum of numUpDnFilterFiles, so the selection loop
            // stays in range.
            string[] inputfile = new string[20];
            frmFilterProgress.eFileType iFileType;

            tFilter _tfilter = new tFilter();

            // Index 2 and a checked test-input box both lead here, and the box is forced on so the
            // generator-tag path is taken further down.
            if (listBxFilterTypes.SelectedIndex == 2 || chkBxUsingTestInput.Checked)
            {
                FilterType = tFilter.eFilterSpecs.CompareTest;
                iFileType = frmFilterProgress.eFileType.EvenTag;
                chkBxUsingTestInput.Checked = true;
            }
            else if (listBxFilterTypes.SelectedIndex == 1)
            {
                FilterType = tFilter.eFilterSpecs.MinMode;
                iFileType = frmFilterProgress.eFileType.Filtered_MinMode;

            }
            else
            {
                FilterType = tFilter.eFilterSpecs.SVP;
                iFileType = frmFilterProgress.eFileType.Filtered_SVP;
            }



            if (chkBoxUsingTempDepthTags.Checked)
            {
                FrmPressureTagInfo _FrmPressureTagInfo = new FrmPressureTagInfo(_sensorTagData);

                _FrmPressureTagInfo.ShowDialog();

                // A dialog that does not report OK ends the whole run, leaving _sensorTagData
                // unchanged.
                if (!_FrmPressureTagInfo.IsOk)
                {
                    _FrmPressureTagInfo.Dispose();
                    return;
                }

                _sensorTagData = _FrmPressureTagInfo.SensorInfo;

                _FrmPressureTagInfo.Dispose();

            }
            else
            {
                // Clearing both flags tells the progress form that no temperature/depth tags are
                // in use.
                _sensorTagData.IsUsingDepth = false;
                _sensorTagData.IsUsingTemperature = false;
            }

            for (j = 0; j < (int)numUpDnFilterFiles.Value; j++)
            {

                inputfile[j] = SelectTextFile(sLastDataFolder, "Select Input Node File " + Convert.ToString(j + 1) +
                    " of " + Convert.ToString((int)numUpDnFilterFiles.Value) + " To Be Filtered.");


                // A cancelled pick yields null, and Path.GetDirectoryName(null) returns null, so
                // the next dialog opens without a remembered folder.
                sLastDataFolder = Path.GetDirectoryName(inputfile[j]);

            }


            //get Filter Options
            foreach (var item in chkdListBxPrds.CheckedItems)
            {
                // Each checked entry's text, such as "7.5", is passed as a period string.
                _tfilter.LoadPeriod(item.ToString(), FilterType);
            }


            // The control's range of 75 to 260 always fits in a 16-bit integer.
            _tfilter.iMinSigStr = Convert.ToInt16(numMinSigStr.Value);

            RegistrySave();

            // bring up filter progress
            if (inputfile[0] != null)
            {
                // Only the first slot is checked, so later slots may still be null if their picks
                // were cancelled.
                frmFilterProgress frmProg;
                if (chkBxUsingTestInput.Checked)  //use test input rather than DAS data
                {
                    //select test codes and check input first
                    frmGeneratorTags frmGen = new frmGeneratorTags();
                    frmGen.ShowDialog();

                    string[] sGenTagCodes = frmGen.sGeneratedTagCodes;

                    frmGen.Dispose();

                    // Test runs pass the generated tag codes in place of SensorInfo.
                    frmProg = new frmFilterProgress(inputfile, (int)iFileType,
                        _tfilter, (int)numUpDnFilterFiles.Value, sGenTagCodes);

                }
                else
                {
                    //use DAS data input
                    frmProg = new frmFilterProgress(inputfile, (int)iFileType,
                        _tfilter, (int)numUpDnFilterFiles.Value, SensorInfo);
                }

                // Both flags are assigned after construction and before ShowDialog.
                if (chkBxSQL.CheckState == CheckState.Checked)
                {
                    frmProg.fAddToDataBase = true;
                }
                else
                {
                    frmProg.fAddToDataBase = false;
                }

                // Remove bad data in final dataset
                if (chkBoxRemoveFiltered.CheckState == CheckState.Checked)
                {
                    frmProg.fRemoveFilteredData = true;
                }
                else
                {
                    frmProg.fRemoveFilteredData = false;
                }

                frmProg.ShowDialog();
                frmProg.Dispose();
            }
        }

        /// <summary>
        /// Uses minimum mode and file type 2 regardless of the method list. It always starts
        /// browsing at C: and does not touch the registry.
        /// </summary>
        private void btnUpdateDatabase_Click(object sender, EventArgs e)
        {
            int j;

            string InitialDirectory = "C:";
            string[] FFO = new string[20];
            tFilter _tfilter = new tFilter();

            for (j = 0; j < (int)numUpDnFilterFiles.Value; j++)
            {
                FFO[j] = SelectTextFile(InitialDirectory, "Select Text File");
            }

            foreach (var item in chkdListBxPrds.CheckedItems)
            {
                _tfilter.LoadPeriod(item.ToString(), tFilter.eFilterSpecs.MinMode);
            }
            _tfilter.iMinSigStr = Convert.ToInt16(numMinSigStr.Value);



            if (FFO[0] != null)
            {
                frmFilterProgress frmProg = new frmFilterProgress(FFO, 2,
                    _tfilter, (int)numUpDnFilterFiles.Value, SensorInfo);
                frmProg.ShowDialog();
                frmProg.Dispose();

            }
        }

        private void btnViewFile_Click(object sender, EventArgs e)
        {
            string InitialDirectory = "C:";

            string sFile = SelectTextFile(InitialDirectory, "Select csv File");

            if (sFile != null)
            {
                // Opens a single csv file through the single-path constructor with type 3.
                frmFilterProgress frmProg = new frmFilterProgress(sFile, 3);
                frmProg.ShowDialog();

            }
        }

        #region "One File Filter Options"

        /// <summary>
        /// Setting index 2 fires the method handler. Lowering Maximum to 4 clamps any larger Value
        /// before it is set to 2, and unchecking restores the limit of 20.
        /// </summary>
        private void chkBxUsingTestInput_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBxUsingTestInput.Checked)
            {
                listBxFilterTypes.SelectedIndex = 2;
                numUpDnFilterFiles.Maximum = 4;
                numUpDnFilterFiles.Value = 2;
            }
            else
            {
                listBxFilterTypes.SelectedIndex = 0;
                numUpDnFilterFiles.Maximum = 20;
            }

        }

        /// <summary>
        /// In minimum mode the period list acts as single choice: everything is cleared, then only
        /// the selected entry is checked.
        /// </summary>
        private void chkdListBxPrds_SelectedIndexChanged(object sender, EventArgs e)
        {
            int j;
            //need to reset to checked item

            if (listBxFilterTypes.SelectedIndex == 1)
            {
                for (j = 0; j < chkdListBxPrds.Items.Count; j++)
                {
                    chkdListBxPrds.SetItemCheckState(j, CheckState.Unchecked);
                }
                j = chkdListBxPrds.SelectedIndex;
                chkdListBxPrds.SetItemCheckState(j, CheckState.Checked);
            }

        }


        /// <summary>
        /// Minimum mode keeps only the first checked period. For example, checked ".5", "3" and
        /// "10" leave just ".5". Other modes show the tag option again and restore its state from
        /// _sensorTagData.
        /// </summary>
        private void listBxFilterTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            //reassign only one index for Min Mode
            if (listBxFilterTypes.SelectedIndex == 1)
            {
                chkBoxUsingTempDepthTags.Visible = false;
                chkBoxUsingTempDepthTags.CheckState = CheckState.Unchecked;

                bool fIndexUsed = false;
                for (int j = 0; j < chkdListBxPrds.Items.Count; j++)
                {
                    if (chkdListBxPrds.GetItemCheckState(j) == CheckState.Checked)
                    {
                        if (fIndexUsed)
                        {
                            chkdListBxPrds.SetItemCheckState(j, CheckState.Unchecked);
                        }
                        else
                        {
                            fIndexUsed = true;
                        }
                    }
                }
            }
            else
            {
                chkBoxUsingTempDepthTags.Visible = true;

                if(_sensorTagData.IsUsingDepth || _sensorTagData.IsUsingTemperature)
                {
                    chkBoxUsingTempDepthTags.CheckState = CheckState.Checked;
                }
                else
                {
                    chkBoxUsingTempDepthTags.CheckState = CheckState.Unchecked;

                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled; csv files are the first
        /// filter.
        /// </summary>
        private string SelectTextFile(string _initialDirectory, string _Title)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.InitialDirectory = _initialDirectory;
            openFileDialog1.Title = _Title;

            return openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK ? openFileDialog1.FileName : null;
        }



        /// <summary>
        /// CreateSubKey opens the vendor, program and Settings keys or creates them if absent. The
        /// parent keys are closed at once, and iniKey stays open until the value is read.
        /// </summary>
        private void RegistryRead()
        {

            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey atskey = key.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey atsprogkey = atskey.CreateSubKey("GALVEFEN Trident Receiver");
            RegistryKey iniKey = atsprogkey.CreateSubKey("Settings");
            key.Close(); atskey.Close(); atsprogkey.Close();

            try
            {
                // GetValue returns null when the value is missing, so sLastDataFolder can be null
                // after this.
                sLastDataFolder = (string)iniKey.GetValue("LastDataFolder");

            }
            catch (Exception)
            {
                sLastDataFolder = "";
            }

            iniKey.Close();

        }

        /// <summary>
        /// Uses the same key path as RegistryRead, writes only a non-null folder and ignores any
        /// exception from the write.
        /// </summary>
        public void RegistrySave()
        {
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey atskey = key.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey atsprogkey = atskey.CreateSubKey("GALVEFEN Trident Receiver");
            RegistryKey iniKey = atsprogkey.CreateSubKey("Settings");
            key.Close(); atskey.Close(); atsprogkey.Close();

            try
            {
                if (sLastDataFolder != null)
                    iniKey.SetValue("LastDataFolder", sLastDataFolder);

            }
            catch (Exception)
            {
            }

            iniKey.Close();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager _resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmStartFileFilter));

            this.btnCopyFile = new System.Windows.Forms.Button();
            this.btnViewFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnCreateDebugFile = new System.Windows.Forms.Button();
            this.grpBxFilterOptions = new System.Windows.Forms.GroupBox();
            this.chkBxUsingTestInput = new System.Windows.Forms.CheckBox();
            this.chkBoxUsingTempDepthTags = new System.Windows.Forms.CheckBox();
            this.chkBoxRemoveFiltered = new System.Windows.Forms.CheckBox();
            this.chkBxSQL = new System.Windows.Forms.CheckBox();
            this.listBxFilterTypes = new System.Windows.Forms.ListBox();
            this.lblFilterMethod = new System.Windows.Forms.Label();
            this.lblFileNum = new System.Windows.Forms.Label();
            this.numUpDnFilterFiles = new System.Windows.Forms.NumericUpDown();
            this.lblPrdFilters = new System.Windows.Forms.Label();
            this.chkdListBxPrds = new System.Windows.Forms.CheckedListBox();
            this.lblSigStrFilter = new System.Windows.Forms.Label();
            this.numMinSigStr = new System.Windows.Forms.NumericUpDown();
            this.btnFilterData = new System.Windows.Forms.Button();
            this.btnUpdateDatabase = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnFilterFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinSigStr)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCopyFile
            // 
            this.btnCopyFile.BackColor = System.Drawing.Color.Fuchsia;
            this.btnCopyFile.ForeColor = System.Drawing.Color.Black;
            this.btnCopyFile.Location = new System.Drawing.Point(62, 535);
            this.btnCopyFile.Margin = new System.Windows.Forms.Padding(4);
            this.btnCopyFile.Name = "btnCopyFile";
            this.btnCopyFile.Size = new System.Drawing.Size(117, 34);
            this.btnCopyFile.TabIndex = 0;
            this.btnCopyFile.Text = "Copy File";
            this.btnCopyFile.UseVisualStyleBackColor = false;
            this.btnCopyFile.Visible = false;
            this.btnCopyFile.Click += new System.EventHandler(this.btnCopyFile_Click);
            // 
            // btnViewFile
            // 
            this.btnViewFile.BackColor = System.Drawing.Color.Cyan;
            this.btnViewFile.ForeColor = System.Drawing.Color.Black;
            this.btnViewFile.Location = new System.Drawing.Point(316, 535);
            this.btnViewFile.Margin = new System.Windows.Forms.Padding(4);
            this.btnViewFile.Name = "btnViewFile";
            this.btnViewFile.Size = new System.Drawing.Size(117, 34);
            this.btnViewFile.TabIndex = 1;
            this.btnViewFile.Text = "View File";
            this.btnViewFile.UseVisualStyleBackColor = false;
            this.btnViewFile.Visible = false;
            this.btnViewFile.Click += new System.EventHandler(this.btnViewFile_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(370, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select option for Sonic Receiver Data:";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Red;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(316, 577);
            this.btnExit.Margin = new System.Windows.Forms.Padding(4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(189, 55);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "&Cancel";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCreateDebugFile
            // 
            this.btnCreateDebugFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnCreateDebugFile.ForeColor = System.Drawing.Color.Black;
            this.btnCreateDebugFile.Location = new System.Drawing.Point(316, 637);
            this.btnCreateDebugFile.Margin = new System.Windows.Forms.Padding(4);
            this.btnCreateDebugFile.Name = "btnCreateDebugFile";
            this.btnCreateDebugFile.Size = new System.Drawing.Size(238, 34);
            this.btnCreateDebugFile.TabIndex = 4;
            this.btnCreateDebugFile.Text = "Create Debug Data File(s)";
            this.btnCreateDebugFile.UseVisualStyleBackColor = false;
            this.btnCreateDebugFile.Visible = false;
            this.btnCreateDebugFile.Click += new System.EventHandler(this.btnCreateDebugFile_Click);
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.chkBxUsingTestInput);
            this.grpBxFilterOptions.Controls.Add(this.chkBoxUsingTempDepthTags);
            this.grpBxFilterOptions.Controls.Add(this.chkBoxRemoveFiltered);
            this.grpBxFilterOptions.Controls.Add(this.chkBxSQL);
            this.grpBxFilterOptions.Controls.Add(this.listBxFilterTypes);
            this.grpBxFilterOptions.Controls.Add(this.lblFilterMethod);
            this.grpBxFilterOptions.Controls.Add(this.lblFileNum);
            this.grpBxFilterOptions.Controls.Add(this.numUpDnFilterFiles);
            this.grpBxFilterOptions.Controls.Add(this.lblPrdFilters);
            this.grpBxFilterOptions.Controls.Add(this.chkdListBxPrds);
            this.grpBxFilterOptions.Controls.Add(this.lblSigStrFilter);
            this.grpBxFilterOptions.Controls.Add(this.numMinSigStr);
            this.grpBxFilterOptions.ForeColor = System.Drawing.Color.Orange;
            this.grpBxFilterOptions.Location = new System.Drawing.Point(33, 65);
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
            this.grpBxFilterOptions.Size = new System.Drawing.Size(498, 463);
            this.grpBxFilterOptions.TabIndex = 5;
            this.grpBxFilterOptions.TabStop = false;
            this.grpBxFilterOptions.Text = "Filter Options";
            // 
            // chkBxUsingTestInput
            // 
            this.chkBxUsingTestInput.AutoSize = true;
            this.chkBxUsingTestInput.ForeColor = System.Drawing.Color.Yellow;
            this.chkBxUsingTestInput.Location = new System.Drawing.Point(29, 405);
            this.chkBxUsingTestInput.Name = "chkBxUsingTestInput";
            this.chkBxUsingTestInput.Size = new System.Drawing.Size(187, 28);
            this.chkBxUsingTestInput.TabIndex = 16;
            this.chkBxUsingTestInput.Text = "Using Test Input";
            this.chkBxUsingTestInput.UseVisualStyleBackColor = true;
            this.chkBxUsingTestInput.Visible = false;
            this.chkBxUsingTestInput.CheckedChanged += new System.EventHandler(this.chkBxUsingTestInput_CheckedChanged);
            // 
            // chkBoxUsingTempDepthTags
            // 
            this.chkBoxUsingTempDepthTags.AutoSize = true;
            this.chkBoxUsingTempDepthTags.ForeColor = System.Drawing.Color.Yellow;
            this.chkBoxUsingTempDepthTags.Location = new System.Drawing.Point(29, 348);
            this.chkBoxUsingTempDepthTags.Name = "chkBoxUsingTempDepthTags";
            this.chkBoxUsingTempDepthTags.Size = new System.Drawing.Size(393, 28);
            this.chkBoxUsingTempDepthTags.TabIndex = 15;
            this.chkBoxUsingTempDepthTags.Text = "Using Temperature and/or Depth Tags";
            this.chkBoxUsingTempDepthTags.UseVisualStyleBackColor = true;
            // 
            // chkBoxRemoveFiltered
            // 
            this.chkBoxRemoveFiltered.AutoSize = true;
            this.chkBoxRemoveFiltered.ForeColor = System.Drawing.Color.Yellow;
            this.chkBoxRemoveFiltered.Location = new System.Drawing.Point(29, 377);
            this.chkBoxRemoveFiltered.Name = "chkBoxRemoveFiltered";
            this.chkBoxRemoveFiltered.Size = new System.Drawing.Size(378, 28);
            this.chkBoxRemoveFiltered.TabIndex = 14;
            this.chkBoxRemoveFiltered.Text = "Remove Filtered Hits from Final Data";
            this.chkBoxRemoveFiltered.UseVisualStyleBackColor = true;
            // 
            // chkBxSQL
            // 
            this.chkBxSQL.AutoSize = true;
            this.chkBxSQL.ForeColor = System.Drawing.Color.Yellow;
            this.chkBxSQL.Location = new System.Drawing.Point(29, 434);
            this.chkBxSQL.Name = "chkBxSQL";
            this.chkBxSQL.Size = new System.Drawing.Size(452, 28);
            this.chkBxSQL.TabIndex = 13;
            this.chkBxSQL.Text = "Add Results to Local SQL Express Database";
            this.chkBxSQL.UseVisualStyleBackColor = true;
            this.chkBxSQL.Visible = false;
            // 
            // listBxFilterTypes
            // 
            this.listBxFilterTypes.BackColor = System.Drawing.Color.Black;
            this.listBxFilterTypes.ForeColor = System.Drawing.Color.Lime;
            this.listBxFilterTypes.FormattingEnabled = true;
            this.listBxFilterTypes.Items.AddRange(new object[] {
            "A - Default",
            "B - Minimum Mode",
            "C- Lab Tags "});
            this.listBxFilterTypes.Location = new System.Drawing.Point(269, 46);
            this.listBxFilterTypes.Name = "listBxFilterTypes";
            this.listBxFilterTypes.Size = new System.Drawing.Size(212, 28);
            this.listBxFilterTypes.TabIndex = 11;
            this.listBxFilterTypes.SelectedIndexChanged += new System.EventHandler(this.listBxFilterTypes_SelectedIndexChanged);
            // 
            // lblFilterMethod
            // 
            this.lblFilterMethod.AutoSize = true;
            this.lblFilterMethod.ForeColor = System.Drawing.Color.Yellow;
            this.lblFilterMethod.Location = new System.Drawing.Point(25, 46);
            this.lblFilterMethod.Name = "lblFilterMethod";
            this.lblFilterMethod.Size = new System.Drawing.Size(206, 24);
            this.lblFilterMethod.TabIndex = 10;
            this.lblFilterMethod.Text = "Select Filter Method:";
            // 
            // lblFileNum
            // 
            this.lblFileNum.AutoSize = true;
            this.lblFileNum.ForeColor = System.Drawing.Color.Yellow;
            this.lblFileNum.Location = new System.Drawing.Point(25, 102);
            this.lblFileNum.Name = "lblFileNum";
            this.lblFileNum.Size = new System.Drawing.Size(245, 24);
            this.lblFileNum.TabIndex = 9;
            this.lblFileNum.Text = "Number of Files to Filter:";
            // 
            // numUpDnFilterFiles
            // 
            this.numUpDnFilterFiles.BackColor = System.Drawing.Color.Black;
            this.numUpDnFilterFiles.ForeColor = System.Drawing.Color.Lime;
            this.numUpDnFilterFiles.Location = new System.Drawing.Point(386, 100);
            this.numUpDnFilterFiles.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numUpDnFilterFiles.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDnFilterFiles.Name = "numUpDnFilterFiles";
            this.numUpDnFilterFiles.Size = new System.Drawing.Size(95, 30);
            this.numUpDnFilterFiles.TabIndex = 7;
            this.numUpDnFilterFiles.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPrdFilters
            // 
            this.lblPrdFilters.AutoSize = true;
            this.lblPrdFilters.ForeColor = System.Drawing.Color.Yellow;
            this.lblPrdFilters.Location = new System.Drawing.Point(25, 215);
            this.lblPrdFilters.Name = "lblPrdFilters";
            this.lblPrdFilters.Size = new System.Drawing.Size(247, 24);
            this.lblPrdFilters.TabIndex = 5;
            this.lblPrdFilters.Text = "Select Allowable Periods:";
            // 
            // chkdListBxPrds
            // 
            this.chkdListBxPrds.BackColor = System.Drawing.Color.Black;
            this.chkdListBxPrds.CheckOnClick = true;
            this.chkdListBxPrds.ForeColor = System.Drawing.Color.Lime;
            this.chkdListBxPrds.FormattingEnabled = true;
            this.chkdListBxPrds.Items.AddRange(new object[] {
            ".5",
            "1",
            "2",
            "3",
            "4",
            "5",
            "7",
            "7.5",
            "10",
            "15",
            "16",
            "30",
            "60"});
            this.chkdListBxPrds.Location = new System.Drawing.Point(386, 215);
            this.chkdListBxPrds.Name = "chkdListBxPrds";
            this.chkdListBxPrds.ScrollAlwaysVisible = true;
            this.chkdListBxPrds.Size = new System.Drawing.Size(75, 129);
            this.chkdListBxPrds.TabIndex = 4;
            this.chkdListBxPrds.ThreeDCheckBoxes = true;
            this.chkdListBxPrds.SelectedIndexChanged += new System.EventHandler(this.chkdListBxPrds_SelectedIndexChanged);
            // 
            // lblSigStrFilter
            // 
            this.lblSigStrFilter.AutoSize = true;
            this.lblSigStrFilter.ForeColor = System.Drawing.Color.Yellow;
            this.lblSigStrFilter.Location = new System.Drawing.Point(25, 160);
            this.lblSigStrFilter.Name = "lblSigStrFilter";
            this.lblSigStrFilter.Size = new System.Drawing.Size(332, 24);
            this.lblSigStrFilter.TabIndex = 3;
            this.lblSigStrFilter.Text = "Minimum Signal Strength Allowed:";
            // 
            // numMinSigStr
            // 
            this.numMinSigStr.BackColor = System.Drawing.Color.Black;
            this.numMinSigStr.ForeColor = System.Drawing.Color.Lime;
            this.numMinSigStr.Location = new System.Drawing.Point(386, 158);
            this.numMinSigStr.Maximum = new decimal(new int[] {
            260,
            0,
            0,
            0});
            this.numMinSigStr.Minimum = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.numMinSigStr.Name = "numMinSigStr";
            this.numMinSigStr.Size = new System.Drawing.Size(95, 30);
            this.numMinSigStr.TabIndex = 0;
            this.numMinSigStr.Value = new decimal(new int[] {
            130,
            0,
            0,
            0});
            // 
            // btnFilterData
            // 
            this.btnFilterData.BackColor = System.Drawing.Color.Lime;
            this.btnFilterData.ForeColor = System.Drawing.Color.Black;
            this.btnFilterData.Location = new System.Drawing.Point(62, 577);
            this.btnFilterData.Margin = new System.Windows.Forms.Padding(4);
            this.btnFilterData.Name = "btnFilterData";
            this.btnFilterData.Size = new System.Drawing.Size(238, 55);
            this.btnFilterData.TabIndex = 6;
            this.btnFilterData.Text = "Create Filtered Data File(s)";
            this.btnFilterData.UseVisualStyleBackColor = false;
            this.btnFilterData.Click += new System.EventHandler(this.btnFilterData_Click);
            // 
            // btnUpdateDatabase
            // 
            this.btnUpdateDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnUpdateDatabase.ForeColor = System.Drawing.Color.Black;
            this.btnUpdateDatabase.Location = new System.Drawing.Point(62, 637);
            this.btnUpdateDatabase.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdateDatabase.Name = "btnUpdateDatabase";
            this.btnUpdateDatabase.Size = new System.Drawing.Size(238, 34);
            this.btnUpdateDatabase.TabIndex = 7;
            this.btnUpdateDatabase.Text = "Create/Update Database";
            this.btnUpdateDatabase.UseVisualStyleBackColor = false;
            this.btnUpdateDatabase.Visible = false;
            this.btnUpdateDatabase.Click += new System.EventHandler(this.btnUpdateDatabase_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmStartFileFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(567, 691);
            this.Controls.Add(this.btnUpdateDatabase);
            this.Controls.Add(this.grpBxFilterOptions);
            this.Controls.Add(this.btnCreateDebugFile);
            this.Controls.Add(this.btnFilterData);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnViewFile);
            this.Controls.Add(this.btnCopyFile);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(_resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStartFileFilter";
            this.Text = "GALVEFEN Trident Receiver: SR3000 or SR5000";
            this.grpBxFilterOptions.ResumeLayout(false);
            this.grpBxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnFilterFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinSigStr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.Button btnCopyFile;
        private System.Windows.Forms.Button btnViewFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnCreateDebugFile;
        /// <summary>
        /// Stays null unless components are added to it, which is why Dispose tests it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpBxFilterOptions;
        private System.Windows.Forms.Button btnFilterData;
        private System.Windows.Forms.Label lblSigStrFilter;
        /// <summary>
        /// Bounded from 75 to 260 with a default of 130; it becomes tFilter.iMinSigStr.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numMinSigStr;
        /// <summary>
        /// Holds the period strings in order; index 3 is checked by the constructor.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chkdListBxPrds;
        private System.Windows.Forms.Label lblPrdFilters;
        /// <summary>
        /// Bounded from 1 to 20, matching the 20-slot file arrays in both file-loading handlers.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDnFilterFiles;
        private System.Windows.Forms.Label lblFileNum;
        private System.Windows.Forms.Button btnUpdateDatabase;
        private System.Windows.Forms.Label lblFilterMethod;
        private System.Windows.Forms.ListBox listBxFilterTypes;
        private System.Windows.Forms.CheckBox chkBoxRemoveFiltered;
        private System.Windows.Forms.CheckBox chkBoxUsingTempDepthTags;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox chkBxUsingTestInput;
        private System.Windows.Forms.CheckBox chkBxSQL;
    }
}
