/*
 * Shows a sonic receiver's diagnostics in a dialog and appends them as a text report to a log
 * writer the caller supplies. The constructor picks the link: one builds a USB command object and
 * the other a serial command object, and connType must match because SendCmd and GiveError branch
 * on it. Pressing Get runs SendCmd, which calls GetUsbDiagnostics or GetModemDiagnostics to fill
 * the labels and the error list from a statistics record and the last data line. It then writes
 * the report from the label text. On the serial path a timer copies the command object's
 * diagnostic strings into two text boxes while it is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace GALVEFEN.WinSonicRec
{
	/// <summary>
	/// Receiver diagnostics form.
	/// </summary>
	public class frmDiagnostics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpBxHistory;
		private System.Windows.Forms.GroupBox grpBxStatus;
		private System.Windows.Forms.Label lblCurrDateTimeLbl;
		private System.Windows.Forms.Label lblPressLbl;
		private System.Windows.Forms.Label lblTiltLbl;
		private System.Windows.Forms.Label lblTempLbl;
		private System.Windows.Forms.Label lblVoltsLbl;
		private System.Windows.Forms.Label lblDateTimePwrUp;
		private System.Windows.Forms.Label lblDateTimePwrUpLbl;
		private System.Windows.Forms.Label lblNumDetsThisHr;
		private System.Windows.Forms.Label lblNumDetsThisHrLbl;
		private System.Windows.Forms.Label lblTotNumDets;
		private System.Windows.Forms.Label lblNumTotDetsLbl;
		private System.Windows.Forms.Label lblCurrDateTime;
		private System.Windows.Forms.Label lblRecErrStatusLbl;
		private System.Windows.Forms.Label lblTilt;
		private System.Windows.Forms.Label lblPress;
		private System.Windows.Forms.Label lblVolts;
		private System.Windows.Forms.Label lblTemp;
		private System.Windows.Forms.ListBox listBxErrs;
		public System.Windows.Forms.Button cmdGet;
		public System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TextBox txtSerNum;
		private System.Windows.Forms.Label lblRecSerNum;
		/// <summary>
		/// In the USB constructor this is a new COM1 port at 2400 baud that is never opened here.
		/// In the serial constructor it is the caller's own port object.
		/// </summary>
		private System.IO.Ports.SerialPort sonicCom;
		private System.Windows.Forms.Label lblBattUsage;
		private System.Windows.Forms.Label lblBattUsageLbl;
		// This is the sonic serial # used when communicating
		private string sSonicSerNum;
		private System.Windows.Forms.Label lblModemResponse;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Set only by the USB constructor and left null otherwise.
		/// </summary>
		private tUSBCmds UsbCmds;
		/// <summary>
		/// Set only by the serial constructor and left null otherwise.
		/// </summary>
		private tComCmds ComCmds;
		/// <summary>
		/// Filled by the Get*Diagnostics methods and read again by SendCmd when it writes the error
		/// lines to the log.
		/// </summary>
		private tData.tStatistics Statistics;
		private System.Windows.Forms.TextBox txtBxDiagIn;
		/// <summary>
		/// Decides which fetch method SendCmd runs and which command object GiveError reads its
		/// Error from.
		/// </summary>
		public frmMainWinSonicRec.eConnection connType;
		private System.Windows.Forms.TextBox txtBxDiagOut;
		private System.Windows.Forms.GroupBox grpTagData;
		/// <summary>
		/// Owned by the caller. AddlInit writes to it at construction, so it must already be open.
		/// Only cmdExit_Click closes it.
		/// </summary>
		public System.IO.StreamWriter swDiagLogFile;
		private System.Windows.Forms.Label lblThreshold;
		private System.Windows.Forms.Label lblBitPrd;
		private System.Windows.Forms.Label lblSnr;
		private System.Windows.Forms.Label lblTagID;
		private System.Windows.Forms.Label lblTagDateTime;
		private System.Windows.Forms.Label lblTagDateTimeLbl;
		private System.Windows.Forms.Label lblBitPrdLbl;
		private System.Windows.Forms.Label lblThresholdLbl;
		private System.Windows.Forms.Label lblTagIDLbl;
		private System.Windows.Forms.Label lblSnrLbl;
		public System.Windows.Forms.Button cmdExit;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// USB link. Statistics and data lines come through tUSBCmds built on the given device.
		/// </summary>
		public frmDiagnostics(frmMainWinSonicRec.eConnection _Type, System.IO.StreamWriter _swDiagLogFile, tUsbDevice _Usb)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			sonicCom = new SerialPort ("COM1", 2400);
			sSonicSerNum = "00";
			connType = _Type;
			this.swDiagLogFile = _swDiagLogFile;
			this.AddlInit();
			UsbCmds = new tUSBCmds(ref _Usb);
			// This button is no longer needed - default to Main Menu
			cmdExit.Visible = false;
		}

		/// <summary>
		/// Serial link. The caller's port and receiver serial number are passed on to tComCmds.
		/// </summary>
		public frmDiagnostics(frmMainWinSonicRec.eConnection _Type, SerialPort _Com, string _Num, System.IO.StreamWriter _swDiagLogFile)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			sonicCom = _Com;
			
			// This changes the caller's own port object to a 30-second read timeout. It is set
			// before tComCmds is built.
			sonicCom.ReadTimeout = 30000;
			sSonicSerNum = _Num;
			connType = _Type;
			this.swDiagLogFile = _swDiagLogFile;
			this.AddlInit();
			ComCmds = new tComCmds (sonicCom, sSonicSerNum);
		}

		/// <summary>
		/// Writes a timestamped header to the log. It also overwrites the designer's sample values
		/// (such as "14.5" or "MM/DD/YY hh:mm:ss") with blanks, so no sample value shows before the
		/// first fetch.
		/// </summary>
		private void AddlInit()
		{
			this.swDiagLogFile.WriteLine("Started Diagnostic Test: " + Convert.ToString(System.DateTime.Now));
			this.swDiagLogFile.WriteLine("");
			lblCurrDateTime.Text = "     ";
			lblPress.Text = "       ";
			lblTemp.Text = "       ";
			lblTilt.Text =  "       ";
			lblVolts.Text =  "      ";
			lblTotNumDets.Text = "            ";
			lblNumDetsThisHr.Text = "   ";
			lblDateTimePwrUp.Text = "           ";
			lblBattUsage.Text = "   ";
			lblBitPrd.Text = "   ";
			lblSnr.Text = "  ";
			lblTagDateTime.Text = "  ";
			lblTagID.Text = "   ";
			lblThreshold.Text = "   ";
		}

		private void cmdGet_Click(object sender, System.EventArgs e)
		{
			SendCmd();
		}

		/// <summary>
		/// Runs on the UI thread. The Get button is hidden and the form repainted so the wait is
		/// visible. The report is always written from whatever the labels hold, even after a failed
		/// fetch, so it may repeat blanks or values from an earlier run.
		/// </summary>
		private void SendCmd()
		{
			this.cmdGet.Visible = false;
			this.Refresh();
			if (this.connType == frmMainWinSonicRec.eConnection.USB)
				this.GetUsbDiagnostics();
			else
				this.GetModemDiagnostics();
			// Write to LogFile
			this.swDiagLogFile.WriteLine (" ");
			this.swDiagLogFile.WriteLine ("Receiver #:                         " + txtSerNum.Text);
			this.swDiagLogFile.WriteLine ("Start Date/Time:                    " + lblDateTimePwrUp.Text);
			this.swDiagLogFile.WriteLine ("Number of Tag detections this hour: " + lblNumDetsThisHr.Text);
			this.swDiagLogFile.WriteLine ("Total Number of Tag detections:     " + lblTotNumDets.Text);
			this.swDiagLogFile.WriteLine (" ");
			// Error codes come from Statistics rather than the list box, so they are taken from
			// whatever Statistics holds at that moment.
			this.swDiagLogFile.WriteLine ("Error List: 1 - " + this.GetErrorDesc(this.Statistics.sError1));
			this.swDiagLogFile.WriteLine ("            2 - " + this.GetErrorDesc(this.Statistics.sError2));
			this.swDiagLogFile.WriteLine ("            3 - " + this.GetErrorDesc(this.Statistics.sError3));
			this.swDiagLogFile.WriteLine ("            4 - " + this.GetErrorDesc(this.Statistics.sError4));
			this.swDiagLogFile.WriteLine ("            5 - " + this.GetErrorDesc(this.Statistics.sError5));
			this.swDiagLogFile.WriteLine (" ");
			this.swDiagLogFile.WriteLine ("Current Date/Time:  " + lblCurrDateTime.Text);
			this.swDiagLogFile.WriteLine ("Battery Usage:    " + lblBattUsage.Text);
			this.swDiagLogFile.WriteLine ("Voltage:           " + lblVolts.Text);
			this.swDiagLogFile.WriteLine ("Pressure:          " + lblPress.Text);
			this.swDiagLogFile.WriteLine ("Temperature:       " + lblTemp.Text);
			this.swDiagLogFile.WriteLine ("Tilt:              " + lblTilt.Text);
			this.swDiagLogFile.WriteLine (" ");
			this.swDiagLogFile.WriteLine ("Tag Code:            " + lblTagID.Text);
			this.swDiagLogFile.WriteLine ("Detection Date/Time: " + lblTagDateTime.Text);
			this.swDiagLogFile.WriteLine ("Signal Strength:    " + lblSnr.Text);
			this.swDiagLogFile.WriteLine ("Bit Period:          " + lblBitPrd.Text);
			this.swDiagLogFile.WriteLine ("Noise Threshold:     " + lblThreshold.Text);
			this.swDiagLogFile.WriteLine (" ");
			this.swDiagLogFile.WriteLine ("------------------------------------------------");
			this.cmdGet.Visible = true;
			this.Refresh();
		}
		/// <summary>
		/// Asks for statistics and retries once on error. If the second try also fails, it shows
		/// error 200 and the raw received text and returns without touching the labels.
		/// </summary>
		private void GetUsbDiagnostics()
		{
			// Get the statistics first
			this.Statistics = UsbCmds.GetStatistics(true, true);
			if (UsbCmds.Error != tData.eError.None)
			{
				// Resubmit
				this.Statistics = UsbCmds.GetStatistics(true, true);
				if (UsbCmds.Error != tData.eError.None)
				{
					this.GiveError("Error GetUsb 200: ");
					this.txtBxDiagIn.Text = this.UsbCmds.sRec;
					this.Refresh();
					return;
				}
			}
			this.txtSerNum.Text = this.UsbCmds.sRecSerNum;
			// Now get the data line and fill in the screen
			tData.tDataLine DataLine  = this.UsbCmds.GetDataLine(true);
			this.lblPress.Text = DataLine.sPressure;
			this.lblTemp.Text = DataLine.sTemperature;
			this.lblTilt.Text =  DataLine.sTilt;
			this.lblVolts.Text =  DataLine.sBattery;
			this.lblBitPrd.Text =  DataLine.sBitPrd;
			this.lblSnr.Text = DataLine.sSNR;
			this.lblTagDateTime.Text = DataLine.sDateTimeLng;
			this.lblTagID.Text = DataLine.sTagCode;
			this.lblThreshold.Text = DataLine.sThreshold;
			// Info from Statisitcs View
			this.lblTotNumDets.Text = Statistics.sTotNumDetections;
			this.lblNumDetsThisHr.Text = Statistics.sHrNumDetections;
			this.lblDateTimePwrUp.Text = Statistics.sStartTime;
			// Keeps the first 18 characters. A shorter string makes Substring throw, and nothing
			// on the USB path catches it.
			this.lblCurrDateTime.Text = Statistics.sDateTimeLng.Substring(0, 18);
			// A value containing "*" is shown unchanged. Otherwise it is parsed as Int16 and
			// halved with integer division, so "9" becomes 4. Text that is not numeric, or a value
			// above 32767, makes Convert throw.
			if (Statistics.sBattUsage.Contains("*"))
				this.lblBattUsage.Text = Statistics.sBattUsage;
			else
			{
				Int16 _Usage = Convert.ToInt16(Statistics.sBattUsage);
				_Usage /= 2;
				this.lblBattUsage.Text = Convert.ToString(_Usage);
			}
			// Errors
			this.listBxErrs.Items.Clear();
			this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError1));
			this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError2));
			this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError3));
			this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError4));
			this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError5));
			this.Refresh();
			if (UsbCmds.Error != tData.eError.None)
			{
				this.GiveError("Error GetUsb 300: ");
				this.txtBxDiagIn.Text = this.UsbCmds.sRec;
				this.Refresh();
			}
			else
				System.Windows.Forms.MessageBox.Show("Diagnostics Received.", "GALVEFEN Trident Receiver SR Series Status Box");
		}

		/// <summary>
		/// Resets Error first so an error left over from an earlier run does not stop this one. The
		/// steps run in this order: Online, serial number, data line, statistics, then HangUp.
		/// HangUp is only reached when every step succeeded, and each early return goes through
		/// GiveError, which stops the timer.
		/// </summary>
		private void GetModemDiagnostics()
		{
			this.ComCmds.Error = tData.eError.None;
			try 
			{
				// Setting Enabled and calling Start both start the timer. The 500 ms interval
				// replaces the designer's 1000 ms.
				this.timer1.Enabled = true;
				this.timer1.Interval = 500;
				this.timer1.Start();
				this.ComCmds.Online();
				if (this.ComCmds.Error != tData.eError.None)
				{
					this.GiveError("Error GetModem 100: Unable to place the sonic modem in Online mode.");
					return;
				}
				// The modem & receiver are now online
				this.txtSerNum.Text = this.ComCmds.GetSerialNum();
				this.Refresh();
				if (this.ComCmds.Error != tData.eError.None)
				{
					this.GiveError("Error GetModem 200: ");
					return;
				}
				// Get last data line
				tData.tDataLine DataLine  = this.ComCmds.GetDataLine();
				this.Refresh();
				if (this.ComCmds.Error != tData.eError.None)
				{
					this.GiveError("Error GetModem 300: ");
					return;
				}
				// This label is set again a few lines below from the statistics date/time, so the
				// data-line value does not stay on screen.
				this.lblCurrDateTime.Text = DataLine.sDateTimeLng.Substring(0, 18);
				this.lblPress.Text = DataLine.sPressure;
				this.lblTemp.Text = DataLine.sTemperature;
				this.lblTilt.Text =  DataLine.sTilt;
				this.lblVolts.Text =  DataLine.sBattery;
				this.lblBitPrd.Text =  DataLine.sBitPrd;
				this.lblSnr.Text = DataLine.sSNR;
				this.lblTagDateTime.Text = DataLine.sDateTimeLng;
				this.lblTagID.Text = DataLine.sTagCode;
				this.lblThreshold.Text = DataLine.sThreshold;
				// Get statistics
				this.Statistics = ComCmds.GetStatistics();
				// Date/Time is mm-dd-yy hr:min:sec.tenths so we want only the first part of the string
				this.lblCurrDateTime.Text = Statistics.sDateTimeLng.Substring(0, 18);
				this.lblTotNumDets.Text = Statistics.sTotNumDetections;
				this.lblNumDetsThisHr.Text = Statistics.sHrNumDetections;
				this.lblDateTimePwrUp.Text = Statistics.sStartTime;
				// A value containing "*" is shown as it is, as on USB.
				if (Statistics.sBattUsage.Contains("*"))
					this.lblBattUsage.Text = Statistics.sBattUsage;
				else
				{
					Int16 _Usage = Convert.ToInt16(Statistics.sBattUsage);
					_Usage /= 2;
					this.lblBattUsage.Text = Convert.ToString(_Usage);
				}
				// Error Status
				this.listBxErrs.Items.Clear();
				this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError1));
				this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError2));
				this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError3));
				this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError4));
				this.listBxErrs.Items.Add(GetErrorDesc(Statistics.sError5));
				this.Refresh();
				// Stopped before the error check, so the timer is off on both the success and the
				// failure path.
				this.timer1.Enabled = false;
				if (ComCmds.Error != tData.eError.None)
				{
					this.GiveError("Error GetModem 400: ");
					return;
				}
				// Hang up - Give modem a chance to respond - do nothing if there is an error
				ComCmds.HangUp();
				System.Windows.Forms.MessageBox.Show("Diagnostics Received.", "GALVEFEN Trident Receiver SR Series Status Box");
			} 
			catch(Exception Exc)
			{
				System.Windows.Forms.MessageBox.Show("Error GetModem 500: " + Exc.Message, "GALVEFEN Trident Receiver SR Series Status Box");
				timer1.Enabled = false;
				return;
			}
		}

		/// <summary>
		/// Maps a single-digit code string to its description. "0" gives an empty string, "1" to
		/// "8" give text ending in their digit, and anything else, including null, gives two
		/// spaces.
		/// </summary>
		private string GetErrorDesc(string _ErrNum)
		{
			string _Err = "  ";
			switch (_ErrNum)
			{
				case "0":
					_Err = "";
					break;
				case "1":
				_Err = "Function Normal - 1";
				break;
				case "2":
				_Err = "Error with Compass/Tilt Serial port - 2";
				break;
				case "3":
				_Err = "Error with Sonic Modem - 3";
				break;
				case "4":
				_Err = "Error in SPI read (Clock or temperature chip) - 4";
				break;
				case "5":
				_Err = "Error in SPI write (Clock or temperature chip) - 5";
				break;
				case "6":
				_Err = "Error with CF card access - 6";
				break;
				case "7":
				_Err = "Unit Reset - 7";
				break;
				case "8":
				_Err = "Error on the SMB Bus (DSP communication) - 8";
				break;
			}
			return _Err;
		}

		/// <summary>
		/// Leaves swDiagLogFile open for the caller, unlike cmdExit_Click.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Dont close the port
			this.Close();
		}

		private void frmDiagnostics_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Stops the timer, then appends a description of the Error value from the command object
		/// that matches connType. Error values without a case add nothing, so the box then shows
		/// only the prefix passed in.
		/// </summary>
		private void GiveError(string _Err)
		{
			timer1.Enabled = false;
			string _Msg = _Err;
			tData.eError _Error;
			if (this.connType == frmMainWinSonicRec.eConnection.USB)
				_Error = UsbCmds.Error;
			else
				_Error = ComCmds.Error;
			switch (_Error)
			{
				case tData.eError.CorruptConfig:
					_Msg += "Corrupt Configuration. ";
					break;
				case tData.eError.RequestingSerialNum:
					_Msg += "Unsuccessful attempt to retrieve the receiver serial number. ";
					break;
				case tData.eError.RequestingDataLine:
					_Msg += "Unsuccessful attempt to retrieve the sensor data. ";
					break;
				case tData.eError.RequestingHeader:
					_Msg += "Unsuccessful attempt to retrieve the configuration data. ";
					break;
				case tData.eError.RequestingStatistics:
					_Msg += "Unsuccessful attempt to retrieve the run statistics. ";
					break;
				case tData.eError.TimeOut:
					_Msg += "Operation timed out.";
					break;
				case tData.eError.ReadingSerialNum_DataOutOfSync:
					_Msg += "Operation timed out.";
					break;
				case tData.eError.ReadingDesiredNum:
					_Msg += " The data packet received was not the expected size.";
					_Msg += " It is possible the reciever was busy so try again. ";
					break;
				case tData.eError.RequestingDataLine_DataOutOfSync:
					_Msg += "Received data record was out of sync.";
					break;
			}
			System.Windows.Forms.MessageBox.Show(_Msg, "GALVEFEN Trident Receiver SR Series Status Box");
		}

		/// <summary>
		/// Copies the command object's sDiag and sSonicModemResponse strings into the two boxes,
		/// with each "\r" shown as "-&gt;". The comparison is made against the converted box text,
		/// so a string containing "\r" never matches and is rewritten on every tick.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (this.ComCmds.sDiag != this.txtBxDiagOut.Text)
			{
				this.txtBxDiagOut.Text = this.ComCmds.sDiag.Replace ("\r", "->");
				this.Refresh();
			}
			if (this.ComCmds.sSonicModemResponse != this.txtBxDiagIn.Text)
			{
				this.txtBxDiagIn.Text = this.ComCmds.sSonicModemResponse.Replace ("\r", "->");
				this.Refresh();
			}
		}

		/// <summary>
		/// Closes the shared log and ends the whole application, not just this form. The USB
		/// constructor hides this button.
		/// </summary>
		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			this.swDiagLogFile.Close();
			Application.Exit();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// UsbCmds is disposed inside the components check, so only when components is
			// non-null. sonicCom is not disposed here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
					if (UsbCmds != null)
						UsbCmds.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiagnostics));
			this.grpBxHistory = new System.Windows.Forms.GroupBox();
			this.lblNumDetsThisHr = new System.Windows.Forms.Label();
			this.lblNumDetsThisHrLbl = new System.Windows.Forms.Label();
			this.lblTotNumDets = new System.Windows.Forms.Label();
			this.lblNumTotDetsLbl = new System.Windows.Forms.Label();
			this.lblDateTimePwrUp = new System.Windows.Forms.Label();
			this.lblDateTimePwrUpLbl = new System.Windows.Forms.Label();
			this.grpBxStatus = new System.Windows.Forms.GroupBox();
			this.lblBattUsage = new System.Windows.Forms.Label();
			this.lblBattUsageLbl = new System.Windows.Forms.Label();
			this.listBxErrs = new System.Windows.Forms.ListBox();
			this.lblPress = new System.Windows.Forms.Label();
			this.lblVolts = new System.Windows.Forms.Label();
			this.lblTemp = new System.Windows.Forms.Label();
			this.lblTilt = new System.Windows.Forms.Label();
			this.lblRecErrStatusLbl = new System.Windows.Forms.Label();
			this.lblCurrDateTime = new System.Windows.Forms.Label();
			this.lblCurrDateTimeLbl = new System.Windows.Forms.Label();
			this.lblPressLbl = new System.Windows.Forms.Label();
			this.lblTiltLbl = new System.Windows.Forms.Label();
			this.lblTempLbl = new System.Windows.Forms.Label();
			this.lblVoltsLbl = new System.Windows.Forms.Label();
			this.cmdGet = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.txtSerNum = new System.Windows.Forms.TextBox();
			this.lblRecSerNum = new System.Windows.Forms.Label();
			this.lblModemResponse = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.txtBxDiagIn = new System.Windows.Forms.TextBox();
			this.txtBxDiagOut = new System.Windows.Forms.TextBox();
			this.grpTagData = new System.Windows.Forms.GroupBox();
			this.lblThreshold = new System.Windows.Forms.Label();
			this.lblBitPrd = new System.Windows.Forms.Label();
			this.lblSnr = new System.Windows.Forms.Label();
			this.lblTagID = new System.Windows.Forms.Label();
			this.lblTagDateTime = new System.Windows.Forms.Label();
			this.lblTagDateTimeLbl = new System.Windows.Forms.Label();
			this.lblBitPrdLbl = new System.Windows.Forms.Label();
			this.lblThresholdLbl = new System.Windows.Forms.Label();
			this.lblTagIDLbl = new System.Windows.Forms.Label();
			this.lblSnrLbl = new System.Windows.Forms.Label();
			this.cmdExit = new System.Windows.Forms.Button();
			this.grpBxHistory.SuspendLayout();
			this.grpBxStatus.SuspendLayout();
			this.grpTagData.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBxHistory
			// 
			this.grpBxHistory.Controls.Add(this.lblNumDetsThisHr);
			this.grpBxHistory.Controls.Add(this.lblNumDetsThisHrLbl);
			this.grpBxHistory.Controls.Add(this.lblTotNumDets);
			this.grpBxHistory.Controls.Add(this.lblNumTotDetsLbl);
			this.grpBxHistory.Controls.Add(this.lblDateTimePwrUp);
			this.grpBxHistory.Controls.Add(this.lblDateTimePwrUpLbl);
			this.grpBxHistory.ForeColor = System.Drawing.Color.Orange;
			this.grpBxHistory.Location = new System.Drawing.Point(12, 48);
			this.grpBxHistory.Name = "grpBxHistory";
			this.grpBxHistory.Size = new System.Drawing.Size(532, 124);
			this.grpBxHistory.TabIndex = 0;
			this.grpBxHistory.TabStop = false;
			this.grpBxHistory.Text = "History";
			// 
			// lblNumDetsThisHr
			// 
			this.lblNumDetsThisHr.AutoSize = true;
			this.lblNumDetsThisHr.ForeColor = System.Drawing.Color.Cyan;
			this.lblNumDetsThisHr.Location = new System.Drawing.Point(348, 90);
			this.lblNumDetsThisHr.Name = "lblNumDetsThisHr";
			this.lblNumDetsThisHr.Size = new System.Drawing.Size(36, 19);
			this.lblNumDetsThisHr.TabIndex = 6;
			this.lblNumDetsThisHr.Text = "200";
			// 
			// lblNumDetsThisHrLbl
			// 
			this.lblNumDetsThisHrLbl.AutoSize = true;
			this.lblNumDetsThisHrLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblNumDetsThisHrLbl.Location = new System.Drawing.Point(12, 90);
			this.lblNumDetsThisHrLbl.Name = "lblNumDetsThisHrLbl";
			this.lblNumDetsThisHrLbl.Size = new System.Drawing.Size(262, 19);
			this.lblNumDetsThisHrLbl.TabIndex = 5;
			this.lblNumDetsThisHrLbl.Text = "Number Of Detections This Hour:";
			// 
			// lblTotNumDets
			// 
			this.lblTotNumDets.AutoSize = true;
			this.lblTotNumDets.ForeColor = System.Drawing.Color.Cyan;
			this.lblTotNumDets.Location = new System.Drawing.Point(348, 58);
			this.lblTotNumDets.Name = "lblTotNumDets";
			this.lblTotNumDets.Size = new System.Drawing.Size(99, 19);
			this.lblTotNumDets.TabIndex = 4;
			this.lblTotNumDets.Text = "4000000000";
			// 
			// lblNumTotDetsLbl
			// 
			this.lblNumTotDetsLbl.AutoSize = true;
			this.lblNumTotDetsLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblNumTotDetsLbl.Location = new System.Drawing.Point(12, 58);
			this.lblNumTotDetsLbl.Name = "lblNumTotDetsLbl";
			this.lblNumTotDetsLbl.Size = new System.Drawing.Size(296, 19);
			this.lblNumTotDetsLbl.TabIndex = 3;
			this.lblNumTotDetsLbl.Text = "Number Of Detections Since Start Up:";
			// 
			// lblDateTimePwrUp
			// 
			this.lblDateTimePwrUp.AutoSize = true;
			this.lblDateTimePwrUp.ForeColor = System.Drawing.Color.Cyan;
			this.lblDateTimePwrUp.Location = new System.Drawing.Point(348, 29);
			this.lblDateTimePwrUp.Name = "lblDateTimePwrUp";
			this.lblDateTimePwrUp.Size = new System.Drawing.Size(169, 19);
			this.lblDateTimePwrUp.TabIndex = 2;
			this.lblDateTimePwrUp.Text = "MM/DD/YY hh:mm:ss";
			// 
			// lblDateTimePwrUpLbl
			// 
			this.lblDateTimePwrUpLbl.AutoSize = true;
			this.lblDateTimePwrUpLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblDateTimePwrUpLbl.Location = new System.Drawing.Point(12, 26);
			this.lblDateTimePwrUpLbl.Name = "lblDateTimePwrUpLbl";
			this.lblDateTimePwrUpLbl.Size = new System.Drawing.Size(176, 19);
			this.lblDateTimePwrUpLbl.TabIndex = 1;
			this.lblDateTimePwrUpLbl.Text = "Date/Time of Start Up:";
			// 
			// grpBxStatus
			// 
			this.grpBxStatus.Controls.Add(this.lblBattUsage);
			this.grpBxStatus.Controls.Add(this.lblBattUsageLbl);
			this.grpBxStatus.Controls.Add(this.listBxErrs);
			this.grpBxStatus.Controls.Add(this.lblPress);
			this.grpBxStatus.Controls.Add(this.lblVolts);
			this.grpBxStatus.Controls.Add(this.lblTemp);
			this.grpBxStatus.Controls.Add(this.lblTilt);
			this.grpBxStatus.Controls.Add(this.lblRecErrStatusLbl);
			this.grpBxStatus.Controls.Add(this.lblCurrDateTime);
			this.grpBxStatus.Controls.Add(this.lblCurrDateTimeLbl);
			this.grpBxStatus.Controls.Add(this.lblPressLbl);
			this.grpBxStatus.Controls.Add(this.lblTiltLbl);
			this.grpBxStatus.Controls.Add(this.lblTempLbl);
			this.grpBxStatus.Controls.Add(this.lblVoltsLbl);
			this.grpBxStatus.ForeColor = System.Drawing.Color.Orange;
			this.grpBxStatus.Location = new System.Drawing.Point(7, 195);
			this.grpBxStatus.Name = "grpBxStatus";
			this.grpBxStatus.Size = new System.Drawing.Size(826, 195);
			this.grpBxStatus.TabIndex = 1;
			this.grpBxStatus.TabStop = false;
			this.grpBxStatus.Text = "Current Status";
			// 
			// lblBattUsage
			// 
			this.lblBattUsage.ForeColor = System.Drawing.Color.Cyan;
			this.lblBattUsage.Location = new System.Drawing.Point(689, 85);
			this.lblBattUsage.Name = "lblBattUsage";
			this.lblBattUsage.Size = new System.Drawing.Size(73, 19);
			this.lblBattUsage.TabIndex = 15;
			this.lblBattUsage.Text = "4";
			this.lblBattUsage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBattUsageLbl
			// 
			this.lblBattUsageLbl.AutoSize = true;
			this.lblBattUsageLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblBattUsageLbl.Location = new System.Drawing.Point(468, 85);
			this.lblBattUsageLbl.Name = "lblBattUsageLbl";
			this.lblBattUsageLbl.Size = new System.Drawing.Size(123, 19);
			this.lblBattUsageLbl.TabIndex = 14;
			this.lblBattUsageLbl.Text = "Battery Usage:";
			// 
			// listBxErrs
			// 
			this.listBxErrs.BackColor = System.Drawing.Color.Black;
			this.listBxErrs.ForeColor = System.Drawing.Color.Cyan;
			this.listBxErrs.FormattingEnabled = true;
			this.listBxErrs.ItemHeight = 19;
			this.listBxErrs.Location = new System.Drawing.Point(117, 150);
			this.listBxErrs.Name = "listBxErrs";
			this.listBxErrs.Size = new System.Drawing.Size(655, 23);
			this.listBxErrs.TabIndex = 13;
			// 
			// lblPress
			// 
			this.lblPress.ForeColor = System.Drawing.Color.Cyan;
			this.lblPress.Location = new System.Drawing.Point(642, 60);
			this.lblPress.Name = "lblPress";
			this.lblPress.Size = new System.Drawing.Size(120, 19);
			this.lblPress.TabIndex = 12;
			this.lblPress.Text = "14.5";
			this.lblPress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVolts
			// 
			this.lblVolts.ForeColor = System.Drawing.Color.Cyan;
			this.lblVolts.Location = new System.Drawing.Point(707, 35);
			this.lblVolts.Name = "lblVolts";
			this.lblVolts.Size = new System.Drawing.Size(55, 19);
			this.lblVolts.TabIndex = 10;
			this.lblVolts.Text = "10.2";
			this.lblVolts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTemp
			// 
			this.lblTemp.ForeColor = System.Drawing.Color.Cyan;
			this.lblTemp.Location = new System.Drawing.Point(240, 85);
			this.lblTemp.Name = "lblTemp";
			this.lblTemp.Size = new System.Drawing.Size(55, 19);
			this.lblTemp.TabIndex = 9;
			this.lblTemp.Text = "27.4";
			this.lblTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTilt
			// 
			this.lblTilt.ForeColor = System.Drawing.Color.Cyan;
			this.lblTilt.Location = new System.Drawing.Point(240, 60);
			this.lblTilt.Name = "lblTilt";
			this.lblTilt.Size = new System.Drawing.Size(55, 19);
			this.lblTilt.TabIndex = 8;
			this.lblTilt.Text = "43.2";
			this.lblTilt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRecErrStatusLbl
			// 
			this.lblRecErrStatusLbl.AutoSize = true;
			this.lblRecErrStatusLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblRecErrStatusLbl.Location = new System.Drawing.Point(12, 150);
			this.lblRecErrStatusLbl.Name = "lblRecErrStatusLbl";
			this.lblRecErrStatusLbl.Size = new System.Drawing.Size(107, 19);
			this.lblRecErrStatusLbl.TabIndex = 7;
			this.lblRecErrStatusLbl.Text = "Error Status:";
			// 
			// lblCurrDateTime
			// 
			this.lblCurrDateTime.AutoSize = true;
			this.lblCurrDateTime.ForeColor = System.Drawing.Color.Cyan;
			this.lblCurrDateTime.Location = new System.Drawing.Point(240, 35);
			this.lblCurrDateTime.Name = "lblCurrDateTime";
			this.lblCurrDateTime.Size = new System.Drawing.Size(169, 19);
			this.lblCurrDateTime.TabIndex = 6;
			this.lblCurrDateTime.Text = "MM/DD/YY hh:mm:ss";
			// 
			// lblCurrDateTimeLbl
			// 
			this.lblCurrDateTimeLbl.AutoSize = true;
			this.lblCurrDateTimeLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblCurrDateTimeLbl.Location = new System.Drawing.Point(12, 35);
			this.lblCurrDateTimeLbl.Name = "lblCurrDateTimeLbl";
			this.lblCurrDateTimeLbl.Size = new System.Drawing.Size(153, 19);
			this.lblCurrDateTimeLbl.TabIndex = 5;
			this.lblCurrDateTimeLbl.Text = "Current Date/Time:";
			// 
			// lblPressLbl
			// 
			this.lblPressLbl.AutoSize = true;
			this.lblPressLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblPressLbl.Location = new System.Drawing.Point(468, 60);
			this.lblPressLbl.Name = "lblPressLbl";
			this.lblPressLbl.Size = new System.Drawing.Size(84, 19);
			this.lblPressLbl.TabIndex = 3;
			this.lblPressLbl.Text = "Pressure:";
			// 
			// lblTiltLbl
			// 
			this.lblTiltLbl.AutoSize = true;
			this.lblTiltLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblTiltLbl.Location = new System.Drawing.Point(12, 60);
			this.lblTiltLbl.Name = "lblTiltLbl";
			this.lblTiltLbl.Size = new System.Drawing.Size(116, 19);
			this.lblTiltLbl.TabIndex = 2;
			this.lblTiltLbl.Text = "Tilt (Degrees):";
			// 
			// lblTempLbl
			// 
			this.lblTempLbl.AutoSize = true;
			this.lblTempLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblTempLbl.Location = new System.Drawing.Point(12, 85);
			this.lblTempLbl.Name = "lblTempLbl";
			this.lblTempLbl.Size = new System.Drawing.Size(182, 19);
			this.lblTempLbl.TabIndex = 1;
			this.lblTempLbl.Text = "Temperature (Celsius):";
			// 
			// lblVoltsLbl
			// 
			this.lblVoltsLbl.AutoSize = true;
			this.lblVoltsLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblVoltsLbl.Location = new System.Drawing.Point(468, 35);
			this.lblVoltsLbl.Name = "lblVoltsLbl";
			this.lblVoltsLbl.Size = new System.Drawing.Size(72, 19);
			this.lblVoltsLbl.TabIndex = 0;
			this.lblVoltsLbl.Text = "Voltage:";
			// 
			// cmdGet
			// 
			this.cmdGet.AutoSize = true;
			this.cmdGet.BackColor = System.Drawing.Color.LimeGreen;
			this.cmdGet.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdGet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdGet.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdGet.Location = new System.Drawing.Point(97, 667);
			this.cmdGet.Name = "cmdGet";
			this.cmdGet.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdGet.Size = new System.Drawing.Size(201, 35);
			this.cmdGet.TabIndex = 71;
			this.cmdGet.Text = "Get Diagnostics";
			this.cmdGet.UseVisualStyleBackColor = false;
			this.cmdGet.Click += new System.EventHandler(this.cmdGet_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.AutoSize = true;
			this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdCancel.Location = new System.Drawing.Point(556, 667);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdCancel.Size = new System.Drawing.Size(201, 35);
			this.cmdCancel.TabIndex = 72;
			this.cmdCancel.Text = "Return To Main";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// txtSerNum
			// 
			this.txtSerNum.BackColor = System.Drawing.Color.Black;
			this.txtSerNum.ForeColor = System.Drawing.Color.Cyan;
			this.txtSerNum.Location = new System.Drawing.Point(692, 15);
			this.txtSerNum.Margin = new System.Windows.Forms.Padding(4);
			this.txtSerNum.Name = "txtSerNum";
			this.txtSerNum.Size = new System.Drawing.Size(141, 26);
			this.txtSerNum.TabIndex = 74;
			// 
			// lblRecSerNum
			// 
			this.lblRecSerNum.AutoSize = true;
			this.lblRecSerNum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecSerNum.Location = new System.Drawing.Point(442, 18);
			this.lblRecSerNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblRecSerNum.Name = "lblRecSerNum";
			this.lblRecSerNum.Size = new System.Drawing.Size(242, 19);
			this.lblRecSerNum.TabIndex = 73;
			this.lblRecSerNum.Text = "Sonic Receiver Serial Number:";
			// 
			// lblModemResponse
			// 
			this.lblModemResponse.AutoSize = true;
			this.lblModemResponse.ForeColor = System.Drawing.Color.Yellow;
			this.lblModemResponse.Location = new System.Drawing.Point(17, 478);
			this.lblModemResponse.Name = "lblModemResponse";
			this.lblModemResponse.Size = new System.Drawing.Size(0, 19);
			this.lblModemResponse.TabIndex = 75;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// txtBxDiagIn
			// 
			this.txtBxDiagIn.BackColor = System.Drawing.Color.Black;
			this.txtBxDiagIn.ForeColor = System.Drawing.Color.Yellow;
			this.txtBxDiagIn.Location = new System.Drawing.Point(7, 566);
			this.txtBxDiagIn.Multiline = true;
			this.txtBxDiagIn.Name = "txtBxDiagIn";
			this.txtBxDiagIn.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBxDiagIn.Size = new System.Drawing.Size(409, 82);
			this.txtBxDiagIn.TabIndex = 78;
			// 
			// txtBxDiagOut
			// 
			this.txtBxDiagOut.BackColor = System.Drawing.Color.Black;
			this.txtBxDiagOut.ForeColor = System.Drawing.Color.Yellow;
			this.txtBxDiagOut.Location = new System.Drawing.Point(426, 566);
			this.txtBxDiagOut.Multiline = true;
			this.txtBxDiagOut.Name = "txtBxDiagOut";
			this.txtBxDiagOut.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtBxDiagOut.Size = new System.Drawing.Size(407, 82);
			this.txtBxDiagOut.TabIndex = 79;
			// 
			// grpTagData
			// 
			this.grpTagData.Controls.Add(this.lblThreshold);
			this.grpTagData.Controls.Add(this.lblBitPrd);
			this.grpTagData.Controls.Add(this.lblSnr);
			this.grpTagData.Controls.Add(this.lblTagID);
			this.grpTagData.Controls.Add(this.lblTagDateTime);
			this.grpTagData.Controls.Add(this.lblTagDateTimeLbl);
			this.grpTagData.Controls.Add(this.lblBitPrdLbl);
			this.grpTagData.Controls.Add(this.lblThresholdLbl);
			this.grpTagData.Controls.Add(this.lblTagIDLbl);
			this.grpTagData.Controls.Add(this.lblSnrLbl);
			this.grpTagData.ForeColor = System.Drawing.Color.Orange;
			this.grpTagData.Location = new System.Drawing.Point(7, 406);
			this.grpTagData.Name = "grpTagData";
			this.grpTagData.Size = new System.Drawing.Size(826, 143);
			this.grpTagData.TabIndex = 80;
			this.grpTagData.TabStop = false;
			this.grpTagData.Text = "Tag Data for the Last Stored Point";
			// 
			// lblThreshold
			// 
			this.lblThreshold.AutoSize = true;
			this.lblThreshold.ForeColor = System.Drawing.Color.Cyan;
			this.lblThreshold.Location = new System.Drawing.Point(685, 109);
			this.lblThreshold.Name = "lblThreshold";
			this.lblThreshold.Size = new System.Drawing.Size(45, 19);
			this.lblThreshold.TabIndex = 12;
			this.lblThreshold.Text = "1278";
			this.lblThreshold.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblBitPrd
			// 
			this.lblBitPrd.ForeColor = System.Drawing.Color.Cyan;
			this.lblBitPrd.Location = new System.Drawing.Point(685, 72);
			this.lblBitPrd.Name = "lblBitPrd";
			this.lblBitPrd.Size = new System.Drawing.Size(115, 19);
			this.lblBitPrd.TabIndex = 11;
			this.lblBitPrd.Text = "125.6";
			// 
			// lblSnr
			// 
			this.lblSnr.AutoSize = true;
			this.lblSnr.ForeColor = System.Drawing.Color.Cyan;
			this.lblSnr.Location = new System.Drawing.Point(240, 109);
			this.lblSnr.Name = "lblSnr";
			this.lblSnr.Size = new System.Drawing.Size(32, 19);
			this.lblSnr.TabIndex = 9;
			this.lblSnr.Text = "-99";
			// 
			// lblTagID
			// 
			this.lblTagID.AutoSize = true;
			this.lblTagID.ForeColor = System.Drawing.Color.Cyan;
			this.lblTagID.Location = new System.Drawing.Point(240, 72);
			this.lblTagID.Name = "lblTagID";
			this.lblTagID.Size = new System.Drawing.Size(40, 19);
			this.lblTagID.TabIndex = 8;
			this.lblTagID.Text = "43.2";
			// 
			// lblTagDateTime
			// 
			this.lblTagDateTime.ForeColor = System.Drawing.Color.Cyan;
			this.lblTagDateTime.Location = new System.Drawing.Point(240, 35);
			this.lblTagDateTime.Name = "lblTagDateTime";
			this.lblTagDateTime.Size = new System.Drawing.Size(232, 19);
			this.lblTagDateTime.TabIndex = 6;
			this.lblTagDateTime.Text = "MM/DD/YY hh:mm:ss";
			// 
			// lblTagDateTimeLbl
			// 
			this.lblTagDateTimeLbl.AutoSize = true;
			this.lblTagDateTimeLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblTagDateTimeLbl.Location = new System.Drawing.Point(12, 35);
			this.lblTagDateTimeLbl.Name = "lblTagDateTimeLbl";
			this.lblTagDateTimeLbl.Size = new System.Drawing.Size(123, 19);
			this.lblTagDateTimeLbl.TabIndex = 5;
			this.lblTagDateTimeLbl.Text = "Tag Date/Time:";
			// 
			// lblBitPrdLbl
			// 
			this.lblBitPrdLbl.AutoSize = true;
			this.lblBitPrdLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblBitPrdLbl.Location = new System.Drawing.Point(468, 72);
			this.lblBitPrdLbl.Name = "lblBitPrdLbl";
			this.lblBitPrdLbl.Size = new System.Drawing.Size(90, 19);
			this.lblBitPrdLbl.TabIndex = 4;
			this.lblBitPrdLbl.Text = "Bit Period:";
			// 
			// lblThresholdLbl
			// 
			this.lblThresholdLbl.AutoSize = true;
			this.lblThresholdLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblThresholdLbl.Location = new System.Drawing.Point(468, 109);
			this.lblThresholdLbl.Name = "lblThresholdLbl";
			this.lblThresholdLbl.Size = new System.Drawing.Size(141, 19);
			this.lblThresholdLbl.TabIndex = 3;
			this.lblThresholdLbl.Text = "Noise Threshold:";
			// 
			// lblTagIDLbl
			// 
			this.lblTagIDLbl.AutoSize = true;
			this.lblTagIDLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblTagIDLbl.Location = new System.Drawing.Point(12, 72);
			this.lblTagIDLbl.Name = "lblTagIDLbl";
			this.lblTagIDLbl.Size = new System.Drawing.Size(88, 19);
			this.lblTagIDLbl.TabIndex = 2;
			this.lblTagIDLbl.Text = "Tag Code:";
			// 
			// lblSnrLbl
			// 
			this.lblSnrLbl.AutoSize = true;
			this.lblSnrLbl.ForeColor = System.Drawing.Color.Yellow;
			this.lblSnrLbl.Location = new System.Drawing.Point(12, 109);
			this.lblSnrLbl.Name = "lblSnrLbl";
			this.lblSnrLbl.Size = new System.Drawing.Size(133, 19);
			this.lblSnrLbl.TabIndex = 1;
			this.lblSnrLbl.Text = "Signal Strength:";
			// 
			// cmdExit
			// 
			this.cmdExit.AutoSize = true;
			this.cmdExit.BackColor = System.Drawing.Color.Red;
			this.cmdExit.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdExit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdExit.Location = new System.Drawing.Point(364, 667);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdExit.Size = new System.Drawing.Size(129, 35);
			this.cmdExit.TabIndex = 81;
			this.cmdExit.Text = "Exit";
			this.cmdExit.UseVisualStyleBackColor = false;
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// frmDiagnostics
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(845, 718);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.grpTagData);
			this.Controls.Add(this.txtBxDiagOut);
			this.Controls.Add(this.txtBxDiagIn);
			this.Controls.Add(this.lblModemResponse);
			this.Controls.Add(this.txtSerNum);
			this.Controls.Add(this.lblRecSerNum);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdGet);
			this.Controls.Add(this.grpBxHistory);
			this.Controls.Add(this.grpBxStatus);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Yellow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDiagnostics";
			this.Text = " ";
			this.Load += new System.EventHandler(this.frmDiagnostics_Load);
			this.grpBxHistory.ResumeLayout(false);
			this.grpBxHistory.PerformLayout();
			this.grpBxStatus.ResumeLayout(false);
			this.grpBxStatus.PerformLayout();
			this.grpTagData.ResumeLayout(false);
			this.grpTagData.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
