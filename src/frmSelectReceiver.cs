/*
 * Lets the user pick how to reach a receiver: a USB device found through SIUSBXP_DLL.SIUSBXP, or a
 * serial modem on a COM port together with a serial number. The constructor reads the last port
 * and modem number from the registry and checks one radio button, whose CheckedChanged handler
 * swaps the visible group. Load then either fills the USB list and starts a timer that keeps
 * refreshing it, or fills the port list. OK records the chosen USB device, or opens the serial
 * port at 2400 baud and saves the port and number back to the registry. The dialog then closes in
 * every case, leaving its public fields for the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;
using System.IO.Ports;
using System.Security.Permissions;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// Dialog for choosing a USB receiver or a serial sonic modem. The caller reads fConnected,
    /// UsbDevice, strPort and sonicCom after it closes. The modem port and serial number are kept
    /// under HKCU Software\Advanced Telemetry Systems, Inc\GALVEFEN Trident Receiver\Settings.
    /// </summary>
    public class frmSelectReceiver : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts as the value the caller passes in and becomes true only when OK records a USB
        /// device or opens the serial port; Cancel and the failure paths leave it unchanged.
        /// </summary>
        public bool fConnected;
        /// <summary>
        /// Last status code from the USB driver calls; zero is taken as success, and a call that
        /// throws leaves the earlier value in place.
        /// </summary>
        private int iUsbStatus;
        public string sSonicModemNum;
        public string strPort;
        private string strUSBConnectionId;
        /// <summary>
        /// Product text of each device from the last USB scan, resized to the device count by each
        /// scan, so it starts as four null slots.
        /// </summary>
        public string[] strDevice;
        /// <summary>
        /// Replaced by a new port in the modem path of OK; when that path succeeds the caller
        /// receives it already open.
        /// </summary>
        public System.IO.Ports.SerialPort sonicCom;
        public tComPortList PortsList;
        public tUsbDevice UsbDevice;
        /// <summary>
        /// Item count seen at the last timer tick, used only to spot a change in the device list.
        /// </summary>
        public int iUSBDeviceCount = 0;
        private uint uiDevCnt = 0;

        //______________________________________________________________________________________________________

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lblReceiver;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.GroupBox grpBxSerialTyp;
        private System.Windows.Forms.ComboBox cmbBoxComPorts;
        private System.Windows.Forms.Label lblComPorts;
        private System.Windows.Forms.GroupBox grpBoxSonicModem;
        private System.Windows.Forms.GroupBox grpBoxUSB;
        public System.Windows.Forms.RadioButton radioBtnSonicModem;
        public System.Windows.Forms.RadioButton radioBtnUsb;
        private System.Windows.Forms.Label lblRecSerNum;
        private System.Windows.Forms.NumericUpDown numSerial;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.ComboBox comboBox_Device;
        public System.Windows.Forms.TextBox txtBxSerPrefix;
        private System.ComponentModel.IContainer components = null;

        #endregion Windows Form Designer generated code

        //______________________________________________________________________________________________________
        #region Load/Unload

        public frmSelectReceiver(bool _connected, frmMainWinSonicRec.eConnection _Conn)
        {
            InitializeComponent();

            fConnected = _connected;
            sSonicModemNum = "";
            sonicCom = new System.IO.Ports.SerialPort();
            // Two-digit year shown beside the serial number, e.g. 2024 gives 24 and 2005 gives 05.
            txtBxSerPrefix.Text = ((System.DateTime.Now.Year) % 100).ToString("D2");

            //Get registry info
            PortsList = new tComPortList();
            strDevice = new string[4];
            try
            {

                // Opening Software for write and creating each level means the Settings key exists
                // after the first run even if nothing was ever saved.
                RegistryKey rkSoftware = Registry.CurrentUser.OpenSubKey("Software", true);
                RegistryKey rkGALVEFEN = rkSoftware.CreateSubKey("Advanced Telemetry Systems, Inc");
                RegistryKey rkTrident = rkGALVEFEN.CreateSubKey("GALVEFEN Trident Receiver");
                RegistryKey rkTridentSettings = rkTrident.CreateSubKey("Settings");
                // Parents are closed once the child is created; only Settings stays open for the
                // reads below.
                rkSoftware.Close(); rkGALVEFEN.Close(); rkTrident.Close();

                PortsList.strLastPortUsed = (string)rkTridentSettings.GetValue("ComPort");
                sSonicModemNum = (string)rkTridentSettings.GetValue("ModemNum");
                // A missing value comes back null and converts to 0; a stored number above 999,
                // the control's maximum, throws into the catch below.
                numSerial.Value = System.Convert.ToDecimal(sSonicModemNum, System.Globalization.CultureInfo.InvariantCulture);

                // The port is stored as a bare number such as "3", and a missing value converts to
                // 0. Outside 1 to 99 only the stored string falls back to "1", while
                // iSelectedComPort still takes the raw number, so 0 stays 0 here.
                int iSelPort = System.Convert.ToInt32(PortsList.strLastPortUsed);
                if (iSelPort < 1 || iSelPort > 99) PortsList.strLastPortUsed = "1";
                PortsList.iSelectedComPort = iSelPort;

                rkTridentSettings.Close();

            }
            catch (Exception Ex)
            {
                // Any failure above skips the remaining reads, so later fields keep their defaults
                // and only the last-used port is reset.
                MessageBox.Show("Error Select Receiver 100: " + Ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
                PortsList.strLastPortUsed = "1";
            }

            // Checking a radio button raises its CheckedChanged handler now, before Load: the USB
            // handler hides the modem group, and the modem handler fills the port list.
            if (_Conn == frmMainWinSonicRec.eConnection.USB)
            {
                radioBtnUsb.Checked = true;
            }
            else
            {
                radioBtnSonicModem.Checked = true;
            }

            this.BringToFront();

        }

        /// <summary>
        /// timer1 was created inside components, so disposing components also stops and releases
        /// the polling timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Load/Unload

        //______________________________________________________________________________________________________

        #region ScreenEvents : buttons and others

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // Names the stage reached, so the outer message tells where a failure happened.
            string ErrLoc = "100";
            uint DevCnt = 0;
            // Hiding OK and repainting before the blocking work below prevents a second click
            // while the driver and port calls run on the UI thread.
            cmdOk.Visible = false;
            this.Refresh();

            try
            {
                // If the driver call throws, DevCnt stays 0, which the check below treats as no
                // valid index and resets to the first item.
                iUsbStatus = SIUSBXP_DLL.SIUSBXP.SI_GetNumDevices(ref DevCnt);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error Select Sonic Receiver <OK> 10 - Unable to read USB device list.  Check if the driver is installed. " + Ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }//end A


            try
            {
                ErrLoc = "200";
                try
                {
                    // An index outside the current device count is reset to the first device. On
                    // an empty list the assignment throws, and the catch closes the dialog with
                    // nothing connected.
                    if ((comboBox_Device.SelectedIndex < 0) || (!(comboBox_Device.SelectedIndex < (long)DevCnt)))
                    {
                        comboBox_Device.SelectedIndex = 0;
                    }
                }
                catch (Exception)
                {
                    UsbDevice.sDeviceId = comboBox_Device.Text;
                    this.Close();
                    return;
                }//end A


                ErrLoc = "300";
                // The USB path only records the choice: nothing here opens the device, so
                // connecting is left to the caller using the stored index and id.
                if (radioBtnUsb.Checked)
                {
                    fConnected = true;
                    strUSBConnectionId = comboBox_Device.Text;

                    UsbDevice.sDeviceId = comboBox_Device.Text;
                    // The cast gets a non-negative index because the block above has already
                    // forced a valid selection or left the method.
                    UsbDevice.uiSelectedDeviceIdx = (uint)comboBox_Device.SelectedIndex;
                }
                else
                {
                    ErrLoc = "400";
                    try
                    {
                        strPort = (string)cmbBoxComPorts.SelectedItem;
                        // Fixed 2400 baud; the 20000 ms timeouts make later reads and writes fail
                        // after 20 seconds without data.
                        sonicCom = new System.IO.Ports.SerialPort(strPort, 2400);
                        sonicCom.ReadTimeout = 20000; // 20 secs time out
                        sonicCom.WriteTimeout = 20000; // 20 secs time out
                        // Open throws if the port is missing or in use; the catch below then skips
                        // the flag and the registry write, so only a port that opened is saved.
                        sonicCom.Open();

                        // Whole-number decimal text, e.g. 42 becomes "42", the same form the
                        // constructor parses back.
                        sSonicModemNum = System.Convert.ToString(numSerial.Value);
                        fConnected = true;

                        // Stores only the number, e.g. COM7 becomes 7, matching what the
                        // constructor converts to an integer.
                        string sPortWithOutTheString = strPort.Replace("COM", "");


                        RegistryKey rkSoftware = Registry.CurrentUser.OpenSubKey("Software", true);
                        RegistryKey rkGALVEFEN = rkSoftware.CreateSubKey("Advanced Telemetry Systems, Inc");
                        RegistryKey rkTrident = rkGALVEFEN.CreateSubKey("GALVEFEN Trident Receiver");
                        RegistryKey rkTridentSettings = rkTrident.CreateSubKey("Settings");
                        rkSoftware.Close(); rkGALVEFEN.Close(); rkTrident.Close();
                        rkTridentSettings.SetValue("ComPort", sPortWithOutTheString);
                        rkTridentSettings.SetValue("ModemNum", sSonicModemNum);
                        rkTridentSettings.Close();
                    }
                    catch (Exception Ex)
                    {
                        MessageBox.Show("Error Select Sonic Receiver <OK> 200: " + Ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
                    }//end A
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error Select Sonic Receiver <OK> 300 - Diag: " + ErrLoc + ", " + Ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }//end A


            // The dialog closes whether or not a connection was made, and no DialogResult is set
            // here, so fConnected is what marks success.
            cmdOk.Visible = true;
            this.Refresh();
            this.Close();
        }
        /// <summary>
        /// Cancel records the shown device text but leaves fConnected as it was on entry, so the
        /// connection state passed in comes back unchanged.
        /// </summary>
        private void button_Reject_Click(object sender, System.EventArgs e)
        {
            UsbDevice.sDeviceId = comboBox_Device.Text;
            this.Close();
        }
        private void comboBox_Device_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Refresh();
        }
        /// <summary>
        /// Leaving modem mode closes sonicCom so a port opened earlier is released before USB is
        /// used.
        /// </summary>
        private void radioBtnUsb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioBtnUsb.Checked)
            {
                grpBoxSonicModem.Visible = false;
                grpBoxUSB.Visible = true;
                sonicCom.Close();
            }
        }
        private void SelectScreen_Load(object sender, System.EventArgs e)
        {
            // Cleared first so a rescan never appends to an old list; the interval set below, 1500
            // ms, overrides the 1000 ms from the designer.
            comboBox_Device.Items.Clear();

            if (radioBtnUsb.Checked)
            {
                LoadupUsbConnections();
                timer1.Enabled = true;
                timer1.Interval = 1500;
                timer1.Start();
            }
            else
            {
                LoadComPorts();
            }

            this.BringToFront();
        }
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (radioBtnUsb.Checked)
            {
                // Skips the rebuild while the user is in the list, because LoadupUsbConnections
                // clears the items and would reset what they are picking.
                if (!comboBox_Device.ContainsFocus)
                {
                    LoadupUsbConnections();
                }
                // wait for a new device when USB selected
                if (!(comboBox_Device.Items.Count == iUSBDeviceCount))
                {
                    this.Refresh();
                    // Starts at 0, so the first tick that finds any device repaints once, and
                    // later ticks repaint only when a device is added or removed.
                    iUSBDeviceCount = comboBox_Device.Items.Count;

                }
            }

        }
        /// <summary>
        /// Entering modem mode rescans ports each time, so a port freed since the last scan shows
        /// up.
        /// </summary>
        private void radioBtnSonicModem_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioBtnSonicModem.Checked)
            {
                grpBoxSonicModem.Visible = true;
                grpBoxUSB.Visible = false;
                LoadComPorts();
            }
        }

        #endregion ScreenEvents : buttons

        //______________________________________________________________________________________________________

        #region Class/Funtions/Subroutines

        private void LoadComPorts()
        {
            int i = 0;
            try
            {
                // OK and Cancel are hidden while the list is rebuilt so neither can be pressed
                // against a half-filled combo; meanwhile the label shows the scanning text.
                lblComPorts.Visible = true;
                cmdOk.Visible = false;
                cmdCancel.Visible = false;
                cmbBoxComPorts.Visible = false;
                this.Refresh();
                cmbBoxComPorts.Items.Clear();

                // The loop below indexes strComPorts up to decNumSerialPortsAvailable, so the
                // array must hold at least that many entries.
                foreach (string itm in PortsList.strComPorts)
                {
                    cmbBoxComPorts.Items.Add(itm);
                }

                // With no ports the combo stays hidden and the label explains why, yet OK and
                // Cancel are shown again below.
                if (PortsList.decNumSerialPortsAvailable == 0)
                {
                    lblComPorts.Text = "No free comports were detected.";
                }
                else
                {
                    lblComPorts.Visible = false;
                    cmbBoxComPorts.Visible = true;
                    if (PortsList.iSelectedComPort == 0)
                    {
                        PortsList.iSelectedComPort = 1;
                    }
                    // The preferred port comes from strSelectedComPort, not iSelectedComPort: null
                    // or "0" means COM1, and "5" means COM5.
                    if (PortsList.strSelectedComPort == null || PortsList.strSelectedComPort == "0") strPort = "COM1"; else
                    {
                        strPort = "COM" + PortsList.strSelectedComPort;
                    }

                    for (i = 0; (decimal)i < PortsList.decNumSerialPortsAvailable; i++)
                    {
                        // Selects the matching entry; if none matches, the combo keeps no
                        // selection and OK reads a null port name.
                        if (PortsList.strComPorts[i] == strPort)
                        {
                            cmbBoxComPorts.SelectedIndex = i;
                            cmbBoxComPorts.SelectedItem = i;
                        }

                    }


                }


                cmdOk.Visible = true;
                cmdCancel.Visible = true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error LoadComPorts 100: " + Ex, "GALVEFEN Trident Receiver SR Series Status Box");
            }//end A
        }

        /// <summary>
        /// Rebuilds the device list from the USBXpress driver on load and on every timer tick. A
        /// status of 0 with at least one device is treated as success.
        /// </summary>
        private void LoadupUsbConnections()
        {
            uint uiDeviceCnt = 0;
            // One 256-character buffer is reused for every device; tempDev copies its text before
            // the next call overwrites it.
            System.Text.StringBuilder ProductString = new System.Text.StringBuilder(256);

            // "obtain a number of devices present"
            try
            {
                // If this throws, the count stays 0 and the status keeps its earlier value, so the
                // else branch below runs as if there were no devices.
                iUsbStatus = SIUSBXP_DLL.SIUSBXP.SI_GetNumDevices(ref uiDeviceCnt);
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error timer 10 - Unable to read USB device list.  Check if the driver is installed. " + Ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }//end A

            uint i = 0;
            comboBox_Device.Items.Clear();

            if (iUsbStatus == 0 && uiDeviceCnt > 0)
            {

                try
                {
                    // Rebuilt to the current count on each scan, so its indexes line up with the
                    // combo items.
                    strDevice = new string[(int)uiDeviceCnt]; // added for new devices to store the devic ID
                    // "obtain info for each device present"
                    for (i = 0; i < uiDeviceCnt; i += 1)
                    {
                        iUsbStatus = SIUSBXP_DLL.SIUSBXP.SI_GetProductString(i, ProductString, 0);
                        string tempDev = Convert.ToString(ProductString);
                        comboBox_Device.Items.Insert((int)i, ProductString);
                        strDevice[(int)i] = tempDev; // store the deviceID
                    }

                }
                catch (Exception Ex)
                {
                    string ExMsg = Ex.Message;
                }


                // Keeps the count from the latest scan that found devices.
                uiDevCnt = uiDeviceCnt;

                // Keeps a selection valid after a rescan: no selection, or an index past the new
                // count, moves to the first device, e.g. index 2 with two devices becomes 0.
                if (comboBox_Device.SelectedIndex < 0 || (!(comboBox_Device.SelectedIndex < (long)uiDeviceCnt)))
                {
                    comboBox_Device.SelectedIndex = 0;
                }
            }
            else
            {
                // Shows the placeholder for one repaint and then removes it, so the item list ends
                // empty and OK's reset to index 0 fails and closes the dialog.
                comboBox_Device.Items.Insert(0, "None Available");
                comboBox_Device.SelectedIndex = 0;
                this.Refresh();
                // automaticall remove no available
                comboBox_Device.Items.RemoveAt(0);
            }//end A

            this.Refresh();
        }

        #endregion Class/Funtions/Subroutines

        //______________________________________________________________________________________________________

        #region Windows Form Designer generated code for layout/design

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectReceiver));
            this.comboBox_Device = new System.Windows.Forms.ComboBox();
            this.lblReceiver = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.radioBtnSonicModem = new System.Windows.Forms.RadioButton();
            this.radioBtnUsb = new System.Windows.Forms.RadioButton();
            this.grpBxSerialTyp = new System.Windows.Forms.GroupBox();
            this.cmbBoxComPorts = new System.Windows.Forms.ComboBox();
            this.lblComPorts = new System.Windows.Forms.Label();
            this.grpBoxSonicModem = new System.Windows.Forms.GroupBox();
            this.txtBxSerPrefix = new System.Windows.Forms.TextBox();
            this.lblRecSerNum = new System.Windows.Forms.Label();
            this.numSerial = new System.Windows.Forms.NumericUpDown();
            this.grpBoxUSB = new System.Windows.Forms.GroupBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpBxSerialTyp.SuspendLayout();
            this.grpBoxSonicModem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSerial)).BeginInit();
            this.grpBoxUSB.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Device
            // 
            this.comboBox_Device.BackColor = System.Drawing.Color.Black;
            this.comboBox_Device.ForeColor = System.Drawing.Color.Lime;
            this.comboBox_Device.FormattingEnabled = true;
            this.comboBox_Device.Location = new System.Drawing.Point(64, 59);
            this.comboBox_Device.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.comboBox_Device.Name = "comboBox_Device";
            this.comboBox_Device.Size = new System.Drawing.Size(246, 27);
            this.comboBox_Device.TabIndex = 0;
            this.comboBox_Device.Text = "None Available";
            this.comboBox_Device.SelectedIndexChanged += new System.EventHandler(this.comboBox_Device_SelectedIndexChanged);
            // 
            // lblReceiver
            // 
            this.lblReceiver.AutoSize = true;
            this.lblReceiver.ForeColor = System.Drawing.Color.Yellow;
            this.lblReceiver.Location = new System.Drawing.Point(90, 36);
            this.lblReceiver.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(194, 19);
            this.lblReceiver.TabIndex = 1;
            this.lblReceiver.Text = "Receiver Serial Number:";
            // 
            // cmdOk
            // 
            this.cmdOk.BackColor = System.Drawing.Color.Lime;
            this.cmdOk.Location = new System.Drawing.Point(8, 178);
            this.cmdOk.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(200, 55);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = false;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.Red;
            this.cmdCancel.Location = new System.Drawing.Point(216, 178);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(200, 55);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.button_Reject_Click);
            // 
            // radioBtnSonicModem
            // 
            this.radioBtnSonicModem.AutoSize = true;
            this.radioBtnSonicModem.Enabled = false;
            this.radioBtnSonicModem.ForeColor = System.Drawing.Color.Yellow;
            this.radioBtnSonicModem.Location = new System.Drawing.Point(6, 39);
            this.radioBtnSonicModem.Name = "radioBtnSonicModem";
            this.radioBtnSonicModem.Size = new System.Drawing.Size(131, 23);
            this.radioBtnSonicModem.TabIndex = 1;
            this.radioBtnSonicModem.TabStop = true;
            this.radioBtnSonicModem.Text = "Sonic Modem";
            this.radioBtnSonicModem.UseVisualStyleBackColor = true;
            this.radioBtnSonicModem.Visible = false;
            this.radioBtnSonicModem.CheckedChanged += new System.EventHandler(this.radioBtnSonicModem_CheckedChanged);
            // 
            // radioBtnUsb
            // 
            this.radioBtnUsb.AutoSize = true;
            this.radioBtnUsb.ForeColor = System.Drawing.Color.Yellow;
            this.radioBtnUsb.Location = new System.Drawing.Point(6, 25);
            this.radioBtnUsb.Name = "radioBtnUsb";
            this.radioBtnUsb.Size = new System.Drawing.Size(62, 23);
            this.radioBtnUsb.TabIndex = 0;
            this.radioBtnUsb.TabStop = true;
            this.radioBtnUsb.Text = "USB";
            this.radioBtnUsb.UseVisualStyleBackColor = true;
            this.radioBtnUsb.CheckedChanged += new System.EventHandler(this.radioBtnUsb_CheckedChanged);
            // 
            // grpBxSerialTyp
            // 
            this.grpBxSerialTyp.Controls.Add(this.radioBtnSonicModem);
            this.grpBxSerialTyp.Controls.Add(this.radioBtnUsb);
            this.grpBxSerialTyp.ForeColor = System.Drawing.Color.Orange;
            this.grpBxSerialTyp.Location = new System.Drawing.Point(24, 2);
            this.grpBxSerialTyp.Name = "grpBxSerialTyp";
            this.grpBxSerialTyp.Size = new System.Drawing.Size(85, 33);
            this.grpBxSerialTyp.TabIndex = 4;
            this.grpBxSerialTyp.TabStop = false;
            this.grpBxSerialTyp.Text = "Communication Method";
            this.grpBxSerialTyp.Visible = false;
            // 
            // cmbBoxComPorts
            // 
            this.cmbBoxComPorts.BackColor = System.Drawing.Color.Black;
            this.cmbBoxComPorts.ForeColor = System.Drawing.Color.Yellow;
            this.cmbBoxComPorts.FormattingEnabled = true;
            this.cmbBoxComPorts.Location = new System.Drawing.Point(222, 38);
            this.cmbBoxComPorts.Name = "cmbBoxComPorts";
            this.cmbBoxComPorts.Size = new System.Drawing.Size(147, 27);
            this.cmbBoxComPorts.TabIndex = 6;
            // 
            // lblComPorts
            // 
            this.lblComPorts.AutoSize = true;
            this.lblComPorts.ForeColor = System.Drawing.Color.Yellow;
            this.lblComPorts.Location = new System.Drawing.Point(22, 41);
            this.lblComPorts.Name = "lblComPorts";
            this.lblComPorts.Size = new System.Drawing.Size(199, 19);
            this.lblComPorts.TabIndex = 5;
            this.lblComPorts.Text = "Scanning for Comports...";
            // 
            // grpBoxSonicModem
            // 
            this.grpBoxSonicModem.Controls.Add(this.txtBxSerPrefix);
            this.grpBoxSonicModem.Controls.Add(this.lblRecSerNum);
            this.grpBoxSonicModem.Controls.Add(this.numSerial);
            this.grpBoxSonicModem.Controls.Add(this.lblComPorts);
            this.grpBoxSonicModem.Controls.Add(this.cmbBoxComPorts);
            this.grpBoxSonicModem.ForeColor = System.Drawing.Color.Orange;
            this.grpBoxSonicModem.Location = new System.Drawing.Point(143, 6);
            this.grpBoxSonicModem.Name = "grpBoxSonicModem";
            this.grpBoxSonicModem.Size = new System.Drawing.Size(68, 29);
            this.grpBoxSonicModem.TabIndex = 7;
            this.grpBoxSonicModem.TabStop = false;
            this.grpBoxSonicModem.Text = "Sonic Modem (Serial com port)";
            // 
            // txtBxSerPrefix
            // 
            this.txtBxSerPrefix.BackColor = System.Drawing.Color.Black;
            this.txtBxSerPrefix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBxSerPrefix.ForeColor = System.Drawing.Color.Cyan;
            this.txtBxSerPrefix.Location = new System.Drawing.Point(288, 90);
            this.txtBxSerPrefix.MaxLength = 2;
            this.txtBxSerPrefix.MinimumSize = new System.Drawing.Size(5, 4);
            this.txtBxSerPrefix.Name = "txtBxSerPrefix";
            this.txtBxSerPrefix.Size = new System.Drawing.Size(26, 19);
            this.txtBxSerPrefix.TabIndex = 89;
            this.txtBxSerPrefix.Text = "09";
            this.txtBxSerPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblRecSerNum
            // 
            this.lblRecSerNum.AutoSize = true;
            this.lblRecSerNum.ForeColor = System.Drawing.Color.Yellow;
            this.lblRecSerNum.Location = new System.Drawing.Point(22, 90);
            this.lblRecSerNum.Name = "lblRecSerNum";
            this.lblRecSerNum.Size = new System.Drawing.Size(127, 19);
            this.lblRecSerNum.TabIndex = 78;
            this.lblRecSerNum.Text = "Serial Number: ";
            // 
            // numSerial
            // 
            this.numSerial.BackColor = System.Drawing.Color.Black;
            this.numSerial.ForeColor = System.Drawing.Color.Cyan;
            this.numSerial.Location = new System.Drawing.Point(314, 88);
            this.numSerial.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numSerial.Name = "numSerial";
            this.numSerial.Size = new System.Drawing.Size(55, 26);
            this.numSerial.TabIndex = 81;
            this.numSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpBoxUSB
            // 
            this.grpBoxUSB.Controls.Add(this.lblReceiver);
            this.grpBoxUSB.Controls.Add(this.comboBox_Device);
            this.grpBoxUSB.ForeColor = System.Drawing.Color.Orange;
            this.grpBoxUSB.Location = new System.Drawing.Point(24, 44);
            this.grpBoxUSB.Name = "grpBoxUSB";
            this.grpBoxUSB.Size = new System.Drawing.Size(375, 111);
            this.grpBoxUSB.TabIndex = 8;
            this.grpBoxUSB.TabStop = false;
            this.grpBoxUSB.Text = "USB";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmSelectReceiver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(425, 248);
            this.Controls.Add(this.grpBoxUSB);
            this.Controls.Add(this.grpBoxSonicModem);
            this.Controls.Add(this.grpBxSerialTyp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectReceiver";
            this.Text = "GALVEFEN Trident Receivers - Select Sonic Receiver";
            this.Load += new System.EventHandler(this.SelectScreen_Load);
            this.grpBxSerialTyp.ResumeLayout(false);
            this.grpBxSerialTyp.PerformLayout();
            this.grpBoxSonicModem.ResumeLayout(false);
            this.grpBoxSonicModem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSerial)).EndInit();
            this.grpBoxUSB.ResumeLayout(false);
            this.grpBoxUSB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

    }
}
