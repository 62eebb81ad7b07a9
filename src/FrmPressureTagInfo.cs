/*
 * Collects the settings for depth and temperature sensor tags: which measurements a tag has, an
 * average barometric pressure in a chosen unit, and the CSV file of tag codes. The constructor
 * loads starting values from a SensorTagData object. Whenever the unit list or the pressure box
 * changes, the form recomputes and shows a millibar equivalent through that object's converter. On
 * OK at least one measurement must be checked; the form then asks for the code file, writes the
 * choices into the object, calls its RegistrySave and closes. Callers read IsOk after the form
 * closes to tell an accepted entry from a cancelled one.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
namespace GALVEFEN.WinSonicRec {
    public class FrmPressureTagInfo : Form {
        /// <summary>
        /// Stays false unless btnOk_Click passes its check, so closing by Cancel or the window
        /// frame reads as cancelled.
        /// </summary>
        private bool _isOk; // Whether form was confirmed or cancelled
        public bool IsOk {
            get { return _isOk; }
        }
		
		private double _enteredPressure; // Value user enters in a gui application dependent Units
		/// <summary>
		/// Only shown in txtBxmBar; the pressure written back on OK is _enteredPressure in the
		/// chosen unit, not this value.
		/// </summary>
		private double _pressure_mBars = 1000.0; // record the conversion to mB pressure units
		/// <summary>
		/// On OK this receives the code file name, both measurement flags and the entered pressure.
		/// </summary>
		private SensorTagData _sensorTagData;
		 
		public SensorTagData SensorInfo{ 
			get { return _sensorTagData;}
			set { _sensorTagData = value; }
			}
		private System.Windows.Forms.ListBox listBxAtmUnits;
		private System.Windows.Forms.NumericUpDown numUpDnBarometric;
		private System.Windows.Forms.Label lblBarometric;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox txtBxmBar;
		private System.Windows.Forms.Label lblPressureUnits;
		private System.Windows.Forms.GroupBox grpBxBarometricPress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkBxTemperature;
		private System.Windows.Forms.CheckBox chkBxDepth;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblSensorCodeFolder;
		private System.Windows.Forms.Label lblExample;
		private System.Windows.Forms.Label lblTagListTg1;
		private System.Windows.Forms.Label lblTagListTg2;
		private System.Windows.Forms.Label lblTagListTg3;
		private System.Windows.Forms.Label lblTagListTg4;
		private System.Windows.Forms.Label lblTagListTg5;
		protected System.Windows.Forms.Label lblCodeFile;
		private System.Windows.Forms.Label lblmeasNote;
		private System.Windows.Forms.Label label2;

        private System.ComponentModel.IContainer components = null;
        public FrmPressureTagInfo(SensorTagData sensorInfo)
        {
            InitializeComponent();
						_isOk = false;
			_sensorTagData = sensorInfo;
			// Set before the list index below, because setting SelectedIndex raises
			// SelectedIndexChanged, which converts _enteredPressure.
			_enteredPressure = sensorInfo.BarometricPressure;
			// The unit enum's integer value is used as the list index, so its values must follow
			// the list order atm, inHg, kPa, mBar, mmHg, psi (0 to 5).
			listBxAtmUnits.SelectedIndex = (int)sensorInfo.PressureUnit;
			// The up-down box accepts 0 to 10000, so a stored pressure outside that range makes
			// this assignment throw; a changed value also raises numUpDnBarometric_ValueChanged.
			numUpDnBarometric.Value = Convert.ToDecimal(_enteredPressure, System.Globalization.CultureInfo.InvariantCulture);
			// See if the directory exists

			DirectoryInfo sensorCodeDirectory = new DirectoryInfo(@"c:\Contoso Instruments Co\GALVEFEN Trident Receiver\Depth and Temperature Tags\");
					// Creates the tag code folder on first use so the file dialog in btnOk_Click
					// opens in an existing folder.
					if (!sensorCodeDirectory.Exists)
						sensorCodeDirectory.Create();
			lblSensorCodeFolder.Text = @"c:\Contoso Instruments Co\GALVEFEN Trident Receiver\Depth and Temperature Tags\";
			this.Refresh();
		}


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{

			// Refreshes the millibar display from the current unit and entry before the check
			// below.
			if ( chkBxDepth.Checked ) 
			{
				Calculate_mBars();
			}

			// With neither box checked the form stays open with _isOk false, so the user can
			// correct the choice.
			if( (! chkBxDepth.Checked) && (! chkBxTemperature.Checked ) )
				{
					System.Windows.Forms.MessageBox.Show("Error One or Two Sensor check boxes need to be checked.","GALVEFEN Trident Receiver SR Series Status Box");
				} //EndIf
			else
			{


				// Receives null when the file dialog is not closed with OK.
				_sensorTagData.CodeFileName = SelectTextFile(@"c:\Contoso Instruments Co\GALVEFEN Trident Receiver\Depth and Temperature Tags\", "Enter File Containing Depth/Temperature Tag Codes");
				_isOk = true; // Accept entered values


				if ( chkBxDepth.Checked ) 
				{
					_sensorTagData.IsUsingDepth = true;
				}
				else _sensorTagData.IsUsingDepth = false;


				if ( chkBxTemperature.Checked ) 
				{
					_sensorTagData.IsUsingTemperature = true;
				}
				else _sensorTagData.IsUsingTemperature = false;

				// Stored in the unit chosen in the list, not in millibars.
				_sensorTagData.BarometricPressure = _enteredPressure;
				_sensorTagData.RegistrySave();
				Close();
			} //EndElse
		}

		private void chkBxDepth_CheckedChanged(object sender, System.EventArgs e)
		{

			// The pressure group is visible only while Depth is checked; the designer starts Depth
			// checked.
			if ( chkBxDepth.Checked ) 
			{
				grpBxBarometricPress.Visible = true;
			}
			else grpBxBarometricPress.Visible = false;

			this.Refresh();

		}

		private void listBxAtmUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Calculate_mBars();
			this.Refresh();
		}

		private void numUpDnBarometric_ValueChanged(object sender, System.EventArgs e)
		{
			
			_enteredPressure = Convert.ToDouble(numUpDnBarometric.Value, System.Globalization.CultureInfo.InvariantCulture);
            Calculate_mBars();
			this.Refresh();

        }

		/// <summary>
		/// Reads the selected item's text, so the list needs a selection; the unit label, the
		/// millibar box and the up-down box's decimal places all follow that unit.
		/// </summary>
		private void Calculate_mBars()
		{
			lblPressureUnits.Text = listBxAtmUnits.SelectedItem.ToString();

			_pressure_mBars = _sensorTagData.ConvertPressureTo_mBar(lblPressureUnits.Text, _enteredPressure);

			numUpDnBarometric.DecimalPlaces = _sensorTagData.PressureValNumDecimalPlaces;

            txtBxmBar.Text = Convert.ToString(_pressure_mBars);

		}

	    /// <summary>
	    /// Opens a file dialog in the given folder with CSV files listed first, and returns the
	    /// chosen path, or null when the dialog ends any other way.
	    /// </summary>
	    private string SelectTextFile(string _initialDirectory, string _Title)
		{
			 using (OpenFileDialog openpathdialog1 = new OpenFileDialog())
			 {

			//set the filter to csv files first, all files second
			openpathdialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
			openpathdialog1.InitialDirectory = _initialDirectory;
            openpathdialog1.Title = _Title;  // This will work to change the title of the dialog box
                                             //use the showdialog method to get the result
            return openpathdialog1.ShowDialog() == DialogResult.OK ? openpathdialog1.FileName : null;
			 }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPressureTagInfo));
            this.listBxAtmUnits = new System.Windows.Forms.ListBox();
            this.numUpDnBarometric = new System.Windows.Forms.NumericUpDown();
            this.lblBarometric = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtBxmBar = new System.Windows.Forms.TextBox();
            this.lblPressureUnits = new System.Windows.Forms.Label();
            this.grpBxBarometricPress = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkBxTemperature = new System.Windows.Forms.CheckBox();
            this.chkBxDepth = new System.Windows.Forms.CheckBox();
            this.lblCodeFile = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSensorCodeFolder = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.lblTagListTg1 = new System.Windows.Forms.Label();
            this.lblTagListTg2 = new System.Windows.Forms.Label();
            this.lblTagListTg3 = new System.Windows.Forms.Label();
            this.lblTagListTg4 = new System.Windows.Forms.Label();
            this.lblTagListTg5 = new System.Windows.Forms.Label();
            this.lblmeasNote = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnBarometric)).BeginInit();
            this.grpBxBarometricPress.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBxAtmUnits
            // 
            this.listBxAtmUnits.BackColor = System.Drawing.Color.Black;
            this.listBxAtmUnits.ForeColor = System.Drawing.Color.Cyan;
            this.listBxAtmUnits.FormattingEnabled = true;
            this.listBxAtmUnits.Items.AddRange(new object[] {
            "atm",
            "inHg",
            "kPa",
            "mBar",
            "mmHg",
            "psi"});
            this.listBxAtmUnits.Location = new System.Drawing.Point(603, 39);
            this.listBxAtmUnits.Name = "listBxAtmUnits";
            this.listBxAtmUnits.Size = new System.Drawing.Size(88, 28);
            this.listBxAtmUnits.TabIndex = 0;
            this.listBxAtmUnits.SelectedIndexChanged += new System.EventHandler(this.listBxAtmUnits_SelectedIndexChanged);
            // 
            // numUpDnBarometric
            // 
            this.numUpDnBarometric.BackColor = System.Drawing.Color.Black;
            this.numUpDnBarometric.DecimalPlaces = 4;
            this.numUpDnBarometric.ForeColor = System.Drawing.Color.Cyan;
            this.numUpDnBarometric.Location = new System.Drawing.Point(313, 39);
            this.numUpDnBarometric.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numUpDnBarometric.Name = "numUpDnBarometric";
            this.numUpDnBarometric.Size = new System.Drawing.Size(120, 30);
            this.numUpDnBarometric.TabIndex = 1;
            this.numUpDnBarometric.ThousandsSeparator = true;
            this.numUpDnBarometric.Value = new decimal(new int[] {
            9869,
            0,
            0,
            262144});
            this.numUpDnBarometric.ValueChanged += new System.EventHandler(this.numUpDnBarometric_ValueChanged);
            // 
            // lblBarometric
            // 
            this.lblBarometric.AutoSize = true;
            this.lblBarometric.ForeColor = System.Drawing.Color.Lime;
            this.lblBarometric.Location = new System.Drawing.Point(15, 41);
            this.lblBarometric.Name = "lblBarometric";
            this.lblBarometric.Size = new System.Drawing.Size(269, 24);
            this.lblBarometric.TabIndex = 2;
            this.lblBarometric.Text = "Enter Barometric Pressure:";
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.ForeColor = System.Drawing.Color.Lime;
            this.lblUnits.Location = new System.Drawing.Point(531, 41);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(66, 24);
            this.lblUnits.TabIndex = 3;
            this.lblUnits.Text = "Units:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.Location = new System.Drawing.Point(205, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(163, 24);
            this.label4.TabIndex = 5;
            this.label4.Text = "mBar equivalent";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Lime;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(659, 464);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(270, 55);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtBxmBar
            // 
            this.txtBxmBar.BackColor = System.Drawing.Color.Black;
            this.txtBxmBar.ForeColor = System.Drawing.Color.RoyalBlue;
            this.txtBxmBar.Location = new System.Drawing.Point(19, 106);
            this.txtBxmBar.Name = "txtBxmBar";
            this.txtBxmBar.ReadOnly = true;
            this.txtBxmBar.Size = new System.Drawing.Size(180, 30);
            this.txtBxmBar.TabIndex = 16;
            this.txtBxmBar.Text = "1000";
            // 
            // lblPressureUnits
            // 
            this.lblPressureUnits.AutoSize = true;
            this.lblPressureUnits.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblPressureUnits.Location = new System.Drawing.Point(439, 41);
            this.lblPressureUnits.Name = "lblPressureUnits";
            this.lblPressureUnits.Size = new System.Drawing.Size(45, 24);
            this.lblPressureUnits.TabIndex = 17;
            this.lblPressureUnits.Text = "atm";
            // 
            // grpBxBarometricPress
            // 
            this.grpBxBarometricPress.Controls.Add(this.label2);
            this.grpBxBarometricPress.Controls.Add(this.lblBarometric);
            this.grpBxBarometricPress.Controls.Add(this.txtBxmBar);
            this.grpBxBarometricPress.Controls.Add(this.label4);
            this.grpBxBarometricPress.Controls.Add(this.lblPressureUnits);
            this.grpBxBarometricPress.Controls.Add(this.numUpDnBarometric);
            this.grpBxBarometricPress.Controls.Add(this.lblUnits);
            this.grpBxBarometricPress.Controls.Add(this.listBxAtmUnits);
            this.grpBxBarometricPress.ForeColor = System.Drawing.Color.Orange;
            this.grpBxBarometricPress.Location = new System.Drawing.Point(35, 161);
            this.grpBxBarometricPress.Name = "grpBxBarometricPress";
            this.grpBxBarometricPress.Size = new System.Drawing.Size(908, 152);
            this.grpBxBarometricPress.TabIndex = 18;
            this.grpBxBarometricPress.TabStop = false;
            this.grpBxBarometricPress.Text = "Barometric Pressure";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Yellow;
            this.label1.Location = new System.Drawing.Point(27, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(322, 24);
            this.label1.TabIndex = 19;
            this.label1.Text = "Select Your Tag\'s Measurement :";
            // 
            // chkBxTemperature
            // 
            this.chkBxTemperature.AutoSize = true;
            this.chkBxTemperature.ForeColor = System.Drawing.Color.Cyan;
            this.chkBxTemperature.Location = new System.Drawing.Point(206, 97);
            this.chkBxTemperature.Name = "chkBxTemperature";
            this.chkBxTemperature.Size = new System.Drawing.Size(158, 28);
            this.chkBxTemperature.TabIndex = 20;
            this.chkBxTemperature.Text = "Temperature ";
            this.chkBxTemperature.UseVisualStyleBackColor = true;
            // 
            // chkBxDepth
            // 
            this.chkBxDepth.AutoSize = true;
            this.chkBxDepth.Checked = true;
            this.chkBxDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBxDepth.ForeColor = System.Drawing.Color.Cyan;
            this.chkBxDepth.Location = new System.Drawing.Point(35, 97);
            this.chkBxDepth.Name = "chkBxDepth";
            this.chkBxDepth.Size = new System.Drawing.Size(94, 28);
            this.chkBxDepth.TabIndex = 21;
            this.chkBxDepth.Text = "Depth ";
            this.chkBxDepth.UseVisualStyleBackColor = true;
            this.chkBxDepth.CheckedChanged += new System.EventHandler(this.chkBxDepth_CheckedChanged);
            // 
            // lblCodeFile
            // 
            this.lblCodeFile.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeFile.ForeColor = System.Drawing.Color.Yellow;
            this.lblCodeFile.Location = new System.Drawing.Point(27, 336);
            this.lblCodeFile.Name = "lblCodeFile";
            this.lblCodeFile.Size = new System.Drawing.Size(855, 36);
            this.lblCodeFile.TabIndex = 22;
            this.lblCodeFile.Text = "You need to provide a list of the project\'s Sensor Codes  in a \'x.csv\' File and pl" +
    "ace it in folder:";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(659, 536);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(270, 55);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSensorCodeFolder
            // 
            this.lblSensorCodeFolder.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblSensorCodeFolder.Location = new System.Drawing.Point(31, 372);
            this.lblSensorCodeFolder.Name = "lblSensorCodeFolder";
            this.lblSensorCodeFolder.Size = new System.Drawing.Size(838, 50);
            this.lblSensorCodeFolder.TabIndex = 24;
            this.lblSensorCodeFolder.Text = "<Folder Name>";
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExample.ForeColor = System.Drawing.Color.Yellow;
            this.lblExample.Location = new System.Drawing.Point(88, 464);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(373, 21);
            this.lblExample.TabIndex = 25;
            this.lblExample.Text = "Example file contents for 5 tags shown below:";
            // 
            // lblTagListTg1
            // 
            this.lblTagListTg1.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTagListTg1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTagListTg1.Location = new System.Drawing.Point(88, 495);
            this.lblTagListTg1.Name = "lblTagListTg1";
            this.lblTagListTg1.Size = new System.Drawing.Size(384, 24);
            this.lblTagListTg1.TabIndex = 26;
            this.lblTagListTg1.Text = "G722EB652";
            // 
            // lblTagListTg2
            // 
            this.lblTagListTg2.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTagListTg2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTagListTg2.Location = new System.Drawing.Point(88, 519);
            this.lblTagListTg2.Name = "lblTagListTg2";
            this.lblTagListTg2.Size = new System.Drawing.Size(384, 24);
            this.lblTagListTg2.TabIndex = 27;
            this.lblTagListTg2.Text = "G72CAFE98";
            // 
            // lblTagListTg3
            // 
            this.lblTagListTg3.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTagListTg3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTagListTg3.Location = new System.Drawing.Point(88, 543);
            this.lblTagListTg3.Name = "lblTagListTg3";
            this.lblTagListTg3.Size = new System.Drawing.Size(384, 24);
            this.lblTagListTg3.TabIndex = 28;
            this.lblTagListTg3.Text = "G72929482";
            // 
            // lblTagListTg4
            // 
            this.lblTagListTg4.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTagListTg4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTagListTg4.Location = new System.Drawing.Point(88, 567);
            this.lblTagListTg4.Name = "lblTagListTg4";
            this.lblTagListTg4.Size = new System.Drawing.Size(384, 24);
            this.lblTagListTg4.TabIndex = 29;
            this.lblTagListTg4.Text = "G72B24414";
            // 
            // lblTagListTg5
            // 
            this.lblTagListTg5.Font = new System.Drawing.Font("Arial", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTagListTg5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTagListTg5.Location = new System.Drawing.Point(88, 591);
            this.lblTagListTg5.Name = "lblTagListTg5";
            this.lblTagListTg5.Size = new System.Drawing.Size(384, 24);
            this.lblTagListTg5.TabIndex = 30;
            this.lblTagListTg5.Text = "G7212C3F5";
            // 
            // lblmeasNote
            // 
            this.lblmeasNote.AutoSize = true;
            this.lblmeasNote.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmeasNote.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblmeasNote.Location = new System.Drawing.Point(27, 59);
            this.lblmeasNote.Name = "lblmeasNote";
            this.lblmeasNote.Size = new System.Drawing.Size(569, 19);
            this.lblmeasNote.TabIndex = 31;
            this.lblmeasNote.Text = "(A tag\'s measurement sensor configuration is determined when it is ordered.)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Location = new System.Drawing.Point(15, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(879, 19);
            this.label2.TabIndex = 32;
            this.label2.Text = "(Enter an approximate average of the barometric pressure over the time period tha" +
    "t the sensor tag\'s data was collected.)";
            // 
            // FrmPressureTagInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(972, 663);
            this.Controls.Add(this.lblmeasNote);
            this.Controls.Add(this.lblTagListTg5);
            this.Controls.Add(this.lblTagListTg4);
            this.Controls.Add(this.lblTagListTg3);
            this.Controls.Add(this.lblTagListTg2);
            this.Controls.Add(this.lblTagListTg1);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.lblSensorCodeFolder);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCodeFile);
            this.Controls.Add(this.chkBxDepth);
            this.Controls.Add(this.chkBxTemperature);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grpBxBarometricPress);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPressureTagInfo";
            this.Text = "GALVEFEN Trident Receiver: SR3000 or SR5000 - Enter Sensor Tag Information";
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnBarometric)).EndInit();
            this.grpBxBarometricPress.ResumeLayout(false);
            this.grpBxBarometricPress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

}

#endregion
	}
}
