/*
 * Edits a sonic receiver's configuration over USB or a serial modem. It reads the header, sensor
 * offsets and statistics into the form, lets the user change the site text, serial number and
 * sensor offsets, packs them into a fixed-offset byte frame and sends it back. It can also set the
 * receiver clock from the PC clock and, in factory setup, record the unit in a database. Long USB
 * commands run on worker threads that GetConfig_Hdr, GetConfig and GetDate poll while pumping
 * messages. A single timer drives both the first read after the USB constructor and the live
 * clock, temperature and pressure display while fTimeKeeping is set, and bIOBuf is shared between
 * the configuration and clock frames. Receiver operations started from the buttons stop time
 * keeping first and start it again when done.
 */
namespace GALVEFEN.WinSonicRec
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.IO.Ports;
    using System.Linq;
    using System.Security.Permissions;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using SonicRecAdministration;
    
    public partial class frmSonicConfig : Form
    {
        /// <summary>
        /// Set by the constructor: USB for the device constructor, SerialModem for the port
        /// constructor. GetConfig, btnSend_Click and both clock setters branch on it.
        /// </summary>
        public frmMainWinSonicRec.eConnection connType;
        /// <summary>
        /// Mirrors the registry flag. When set, a send skips UpdateDataBase, and the serial-number
        /// and database buttons are disabled.
        /// </summary>
        public bool fBypassDataBaseAccess = false;
        /// <summary>
        /// Set true when the clock is set, then replaced by the SendUsbTime result on the USB path.
        /// </summary>
        private bool fCheckTime = false;
        /// <summary>
        /// True only when the USB constructor is given factory setup. It shows the offset groups
        /// and database controls, asks the header read for sensor data, and is required before a
        /// database write.
        /// </summary>
        private bool fFactorySetup;
        /// <summary>
        /// Set by the USB constructor so the first timer tick runs GetConfig once. It is cleared
        /// before that call, and also by a failed TimeKeepingStop.
        /// </summary>
        private bool fGetFirstConfig = false;
        /// <summary>
        /// When true, the times read, shown and sent use PC local time and the zone byte carries
        /// the PC's hour offset. When false, UTC is used and the zone byte is 0.
        /// </summary>
        public bool fLocalTime = false;
        /// <summary>
        /// Raised by every edit handler and by the local-time box. It triggers the unsaved-changes
        /// prompt on Close, the firmware check on send and the database write. GetConfig clears it,
        /// so values loaded from the receiver do not count as edits.
        /// </summary>
        private bool fMadeChange;
        /// <summary>
        /// While true, each timer tick reads the receiver clock and sensor values. Only
        /// TimeKeepingStart sets it, and only after its start command succeeds.
        /// </summary>
        private bool fTimeKeeping = false;
        /// <summary>
        /// Shared output frame. btnSend_Click fills indexes 0 to 42, SetClock 0 to 14 and
        /// SetClock_1 0 to 21, so each builder writes its whole frame before sending.
        /// </summary>
        private byte[] bIOBuf;
        /// <summary>
        /// Length handed to the time senders; set by whichever clock builder last filled bIOBuf.
        /// </summary>
        private uint uiBytesToSend;
        private int iIOBufSize;
        /// <summary>
        /// Seconds added to the PC time when setting the clock; btnSetClock_Click resets it to 0
        /// before each use.
        /// </summary>
        private double dSecondsAdjust;
        private string sConn = System.Configuration.ConfigurationManager.ConnectionStrings["DBProductionBom"].ConnectionString;
        /// <summary>
        /// Progress marker included in error messages, so a failure can be placed within GetConfig
        /// and its helpers.
        /// </summary>
        private string sMiles = "000";
        /// <summary>
        /// Receiver number dialed by SendModemConfig; set only by the modem constructor.
        /// </summary>
        private string sSerNum;
        private string[] sSplit = new string[5];
        /// <summary>
        /// Open port supplied by the caller; used only on the modem path.
        /// </summary>
        public SerialPort sonicCom;
        /// <summary>
        /// Modem command helper built from the same port and serial number.
        /// </summary>
        private tComCmds ComCmds;
        /// <summary>
        /// Last header read from the receiver. GetConfig_Hdr assigns it from UsbCmds.Hdr after each
        /// worker finishes, and the firmware version tests read dRecFirmwareVer from it.
        /// </summary>
        private tData.tHeader Header;
        /// <summary>
        /// USB command layer. Its Hdr, Statistics, UsbMsgStatus and sPkt are shared with the worker
        /// threads started by this form.
        /// </summary>
        public tUSBCmds UsbCmds;
        /// <summary>
        /// Device passed to the constructor; it is handed by reference to tUSBCmds.
        /// </summary>
        private tUsbDevice UsbDevice;

        /// <summary>
        /// USB constructor. It loads the two registry flags, puts placeholder text in the fields
        /// and hides the action buttons, then starts the timer so the first tick reads the
        /// configuration once the form is running. The buttons come back in timer1_Tick after time
        /// keeping starts.
        /// </summary>
        public frmSonicConfig(bool _FactorySetup, tUsbDevice _UsbDevice)
        {
            InitializeComponent();

            // Opens the per-user settings key, creating the chain if needed. The parent keys are
            // closed at once; only the leaf key stays open until the values are written back.
            RegistryKey SW = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey GALVEFEN = SW.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey Grp = GALVEFEN.CreateSubKey("SR Series");
            RegistryKey Key = Grp.CreateSubKey("Settings");
            SW.Close(); GALVEFEN.Close(); Grp.Close();
            try
            {
                // A missing value comes back null, so Contains throws and the catch picks false.
                // Any text containing "T" counts as true.
                string sValue = (string)Key.GetValue("LocalTime");
                if (sValue.Contains("T")) fLocalTime = true;
                else fLocalTime = false;
            }
            catch (Exception )
            {

                fLocalTime = false;
            }

            try
            {
                string sValue = (string)Key.GetValue("BypassDatabase");
                if (sValue.Contains("T")) fBypassDataBaseAccess = true;
                else fBypassDataBaseAccess = false;
            }
            catch (Exception )
            {
                fBypassDataBaseAccess = false;
            }

            // Both flags are written back, so the values exist from now on even if they were
            // missing or unreadable.
            if (fBypassDataBaseAccess)
            {
                Key.SetValue("BypassDatabase", "T");
            }
            else
            {
                Key.SetValue("BypassDatabase", "F");
            }
            if (fLocalTime)
            {
                Key.SetValue("LocalTime", "T");
            }
            else
            {
                Key.SetValue("LocalTime", "F");
            }

            Key.Close();

            this.connType = frmMainWinSonicRec.eConnection.USB;
            this.fFactorySetup = _FactorySetup;

            // The first timer tick sees this flag and runs GetConfig.
            this.fGetFirstConfig = true;
            this.fMadeChange = false;
            this.txtSerNum.Enabled = true;
            // Placeholders shown until GetConfig_FillHeaderScrVals fills the fields from the
            // header.
            this.txtSerNum.Text = "###";
            this.txtSite.Text = "pending...";
            this.txtBxSerPrefix.Text = (DateTime.Now.Year % 100).ToString("D2");
            this.txtBxSerPrefix.Text = "##";
            this.txtUser.Text = "...";
            this.txtNodeName.Text = "...";
            this.txtNodeNumber.Text = "...";
            pictureLogo.Visible = true;
            

            this.grpBxPressure.Visible = false;
            this.grpBxTemperature.Visible = false;
            btnViewData.Visible = false;
            btnGetNewSerNo.Visible = false;

            this.btnSend.Visible = false;
            this.btnGet.Visible = false;
            this.btnStartStopClockRd.Visible = false;

            this.btnSetClock.Visible = false;
            this.lblCurrTime.Visible = false;
            this.lblTemp.Visible = false;
            this.lblPressure.Visible = false;
            this.lblTime.Visible = false;

            lblBatt.Visible = false;
            lblUTC.Visible = false;
            lblZoneHrOffsetLbl.Visible = false; 
            lblZoneHrOffset.Visible = false;
            lblReadFromReceiver.Visible = false;
            lblPCZoneOffset.Visible = false;
            lblPCZoneOffsetLbl.Visible = false;
            chkBxLocalTime.Visible = false;
            chkBxBypassDatabase.Visible = false;

            this.lblTime.Text = "pending...";
            this.lblDate.Text = "pending...";
            this.lblFileFormatVer.Text = " ";
            this.lblFirmwareVer.Text = " ";
            this.lblDspVers.Text = " ";
            this.lblCurrDate.Text = "pending...";
            lblLastAutoClockSetLbl.Visible = false;
            lblLastAutoClockSetTime.Visible = false;

            // Setting Checked to true raises chkBxLocalTime_CheckedChanged, which writes the
            // registry flag again and sets fMadeChange. GetConfig clears fMadeChange later.
            if(fLocalTime)
            {
                lblUTC.Visible = false;
                chkBxLocalTime.Checked = true;
            }
            else
            {
                lblUTC.Visible = true;
                chkBxLocalTime.Checked = false;
            }


         
            this.Refresh();

            // Larger than any frame built here; the highest index written is 42.
            this.iIOBufSize = 200;
            this.bIOBuf = new byte[this.iIOBufSize];

            this.UsbDevice = _UsbDevice;
           
            // Created after the buffer and before the timer starts, because the first tick reaches
            // it through GetConfig.
            this.UsbCmds = new tUSBCmds(ref this.UsbDevice);
            this.timer1.Enabled = true;
            // Delay before the first read. GetConfig, time keeping and the clock setters change
            // the interval later.
            this.timer1.Interval = 300;
            this.timer1.Start();
        }

        /// <summary>
        /// Modem constructor. It reads no registry values and does no automatic read;
        /// fGetFirstConfig stays false, so the timer only animates the waiting text until the user
        /// presses Get.
        /// </summary>
        public frmSonicConfig(SerialPort _Com, string _SerNum)
        {
            InitializeComponent();
            this.connType = frmMainWinSonicRec.eConnection.SerialModem;
            this.fFactorySetup = false;

            // The number to dial is fixed by the caller, so the field cannot be edited.
            this.txtSerNum.Enabled = false;
            this.txtSerNum.Text = _SerNum;
            // Prefix taken from the last two digits of the PC year.
            this.txtBxSerPrefix.Text = (DateTime.Now.Year % 100).ToString("D2");

            
            this.grpBxPressure.Visible = false;
            this.grpBxTemperature.Visible = false;
            btnViewData.Visible = false;
            btnGetNewSerNo.Visible = false;
            this.btnSetClock.Visible = false;
            this.btnSend.Visible = false;
            this.btnGet.Visible = true;
            this.btnStartStopClockRd.Visible = false;


            this.lblTime.Text = "";
            this.lblDate.Text = "";
            this.lblFileFormatVer.Text = "";
            this.lblFirmwareVer.Text = "";
            this.lblDspVers.Text = "";

            this.lblCurrTime.Visible = false;
            this.lblTime.Visible = false;
            this.lblTemp.Visible = false;
            lblUTC.Visible = false;
            lblZoneHrOffsetLbl.Visible = false; 
            lblZoneHrOffset.Visible = false;
            lblReadFromReceiver.Visible = false;
            chkBxLocalTime.Visible = false;
            chkBxBypassDatabase.Visible = false;
            this.lblPressure.Visible = false;
            this.Refresh();

            this.iIOBufSize = 200;
            this.bIOBuf = new byte[this.iIOBufSize];

            this.sSerNum = _SerNum;
            this.sonicCom = _Com;
            // Built from the same port and number that SendModemConfig dials.
            this.ComCmds = new tComCmds(this.sonicCom, _SerNum);
           

            this.timer1.Enabled = true;
            this.timer1.Interval = 300;
            this.timer1.Start();
        
        }

        
        #region Form Controls
        /// <summary>
        /// Stops time keeping before closing, so the receiver is told to leave its time mode. With
        /// unsent edits and no header error, the form asks through frmChgsMade and stays open
        /// unless fContinue comes back set.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Shown while the stop command goes out; timer ticks add the dots.
            this.lblWaitingForNewMin.Visible = true;
            this.lblWaitingForNewMin.Text = "Waiting for reset to exit clock mode ";
            
            if (this.fMadeChange && (this.UsbCmds.Hdr.Error == tData.eError.None))
            {
                frmChgsMade frm = new frmChgsMade();
                frm.ShowDialog();

                if (frm.fContinue)
                {
                    this.TimeKeepingStop();
                    this.timer1.Enabled = false;
                    this.Close();
                }
            }
            else
            {
                this.TimeKeepingStop();
                this.timer1.Enabled = false;
                this.Close();
            }
            

        }

        /// <summary>
        /// Hides the action buttons so they cannot be pressed while the read pumps messages. The
        /// timer brings them back once GetConfig restarts time keeping.
        /// </summary>
        private void btnGet_Click(object sender, EventArgs e)
        {
            this.btnGet.Visible = false;
            btnViewData.Visible = false;
            this.btnSend.Visible = false;
            this.btnSetClock.Visible = false;
            this.btnCancel.Visible = false;
            this.chkBxBypassDatabase.Visible = false;
            this.Refresh();

            // The receiver leaves its time mode before the configuration is requested.
            this.TimeKeepingStop();
            GetConfig(this.fLocalTime);

            // Loading the fields raised the TextChanged handlers; this clears the flag they set.
            this.fMadeChange = false;
            this.Refresh();


        }

        /// <summary>
        /// Takes the next free three-digit number for this year from the database. Stored serials
        /// are prefix × 1000 + number: with prefix 24, a largest stored value of 24017 becomes
        /// 24018, and 24018 % 24000 leaves 18, shown as 018.
        /// </summary>
        private void btnGetNewSerNo_Click(object sender, EventArgs e)
        {
            int iSerNum = 0;

            // The prefix is reset to the PC's current two-digit year before the search.
            this.txtBxSerPrefix.Text = (DateTime.Now.Year % 100).ToString("D2");
            int iYr = Convert.ToInt16(this.txtBxSerPrefix.Text) * 1000;

            try
            {
                DataContext dc = new DataContext(sConn);
                Table<tSonicRecieverDevice> items = dc.GetTable<tSonicRecieverDevice>();
                var iSerNums = from rec in items where rec.iSerialNum >= iYr select rec.iSerialNum;
                // Max over an empty result throws rather than returning 0; the catch below handles
                // that case.
                iSerNum = iSerNums.Max();
                iSerNum++;
                iSerNum %= iYr;
                this.txtSerNum.Text = string.Format("{0:D3}", iSerNum);

                fMadeChange = true;
            }
            catch (Exception ex)
            {
                // The empty-result case, recognised by its message, starts the year at 001, since
                // (24000 + 1) % 24000 is 1.
                if (ex.Message.Contains("null"))
                {
                    iSerNum = iYr + 1;
                    iSerNum %= iYr;
                    this.txtSerNum.Text = string.Format("{0:D3}", iSerNum);

                    fMadeChange = true;
                }
                else
                {
                    // Any other database error is only shown, and the serial field keeps its old
                    // text.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// Packs the screen fields into bIOBuf and sends it over USB or the modem. On a successful
        /// factory USB send with edits, it also writes the database row. The send button and time
        /// keeping are restored at the end whatever happens.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            int k,m;
            byte[] bBuf = new byte[50];
            try
            {
                this.TimeKeepingStop();
                this.btnSend.Visible = false;
                this.Refresh();
                
                // Fixed header bytes at 0 and 1. Index 2 is set here and then replaced by the
                // first prefix byte, because the prefix copy starts at m = 2.
                this.bIOBuf[0] = 91;
                this.bIOBuf[1] = 73;
                this.bIOBuf[2] = 93;
                // In factory setup with edits, a send is refused until a Get has put one of the
                // known model strings into the firmware label. The send button and time keeping
                // are restored before returning.
                if (this.fFactorySetup && this.fMadeChange)
                {
                    if (!lblFirmwareVer.Text.Contains("SR Ser") &&
                        !lblFirmwareVer.Text.Contains("SR5000") &&
                        !lblFirmwareVer.Text.Contains("SR3000") &&
                        !lblFirmwareVer.Text.Contains("SR3001") &&
                        !lblFirmwareVer.Text.Contains("SR3017"))
                    {
                        MessageBox.Show("Error Production 100: You need to do a successful get from receiver first!", "GALVEFEN Trident Receiver SR Series Status Box");
                        this.btnSend.Visible = true;
                        this.TimeKeepingStart();
                        return;
                    }
                }
                // With a two-character prefix and a three-character number, these fill indexes 2
                // to 6; for example, "24" fills 2–3 and "018" fills 4–6. The site field below
                // always starts at 7.
                bBuf = Encoding.UTF7.GetBytes(this.txtBxSerPrefix.Text);
                m = 2;
                for (k = 0; k < bBuf.Length; k++)
                {
                    this.bIOBuf[m++] = bBuf[k];
                }


                bBuf = Encoding.UTF7.GetBytes(this.txtSerNum.Text);
                for (k = 0; k < bBuf.Length; k++)
                {
                    this.bIOBuf[m++] = bBuf[k];
                }

                // Underscores are sent as spaces, and the box shows the replaced text.
                this.txtSite.Text = this.txtSite.Text.Replace('_', ' ');
                // UTF-7 with its optional direct characters writes letters, digits and punctuation
                // such as '#', '&' or '@' as one byte each, but a character such as '+' becomes
                // several bytes, which would push later fields past their fixed offsets.
                bBuf = new UTF7Encoding(true).GetBytes(this.txtSite.Text);
                // The site field spans bytes 7 to 14. It is first filled with eight spaces, then
                // overwritten from 7, and its encoded length goes in byte 15. "LAKE" gives bytes
                // 7–10, spaces in 11–14 and byte 15 = 4.
                m = 7;
                for (k = 0; k < 8; k++)
                {
                    this.bIOBuf[m++] = (byte)' ';
                }
                m = 7;
                for (k = 0; k < bBuf.Length; k++)
                {
                    this.bIOBuf[m++] = bBuf[k];
                }
                m = 15;
                this.bIOBuf[m] = (byte)bBuf.Length;

                // User, node name and node number are written from byte 16, joined by commas, and
                // byte 31 holds their total length. "ABC", "TN" and "13" put "ABC,TN,13" in bytes
                // 16–24, so m ends at 25 and byte 31 is 9.
                bBuf = new UTF7Encoding(true).GetBytes(this.txtUser.Text);
                m = 16;
                for (k = 0; k < bBuf.Length; k++)
                {
                    this.bIOBuf[m++] = bBuf[k];
                }
                this.bIOBuf[m++] = (byte)',';
                bBuf = Encoding.UTF7.GetBytes(this.txtNodeName.Text);
                for (k = 0; k < bBuf.Length; k++)
                {
                    this.bIOBuf[m++] = bBuf[k];
                }
                this.bIOBuf[m++] = (byte)',';
                bBuf = Encoding.UTF7.GetBytes(this.txtNodeNumber.Text);
                for (k = 0; k < bBuf.Length; k++)
                {
                    this.bIOBuf[m++] = bBuf[k];
                }
                this.bIOBuf[31] = (byte)(m - 16);

                
                // Each offset is a sign byte, then the units digit, then the tenths digit, each as
                // a character; adding 48 turns a digit value into its ASCII digit.
                this.bIOBuf[32] = (byte)(' ');
                // A negative value is negated, encoded and negated back, so the control shows the
                // same value afterwards while the sign byte records the sign. Each of these
                // assignments raises numUpDnPressure_ValueChanged.
                if (this.numUpDnPressure.Value < 0)
                {
                    this.bIOBuf[32] = (byte)('-');
                    this.numUpDnPressure.Value *= -1;

                }
                // The byte cast drops the fraction. For 2.3, 2.3 + 48 gives 50 ('2') here, and 23
                // % 10 = 3 gives '3' in the next byte. This holds one digit on each side of the
                // point, which the control's range of −5.0 to 5.0 keeps.
                this.bIOBuf[33] = (byte)((this.numUpDnPressure.Value * 10 / 10) + 48);
                this.bIOBuf[34] = (byte)((this.numUpDnPressure.Value * 10 % 10) + 48);
                if (this.bIOBuf[32] == '-')
                {
                    this.numUpDnPressure.Value *= -1;
                }

                // Temperature uses the same sign-and-two-digit layout in bytes 35–37, within its
                // control's range of −9.0 to 9.0.
                this.bIOBuf[35] = (byte)(' ');
                if (this.numUpDnTemp.Value < 0)
                {
                    this.bIOBuf[35] = (byte)('-');
                    this.numUpDnTemp.Value *= -1;

                }
                this.bIOBuf[36] = (byte)((this.numUpDnTemp.Value * 10 / 10) + 48);
                this.bIOBuf[37] = (byte)((this.numUpDnTemp.Value * 10 % 10) + 48);
                if (this.bIOBuf[35] == '-')
                {
                    this.numUpDnTemp.Value *= -1;
                }


                this.bIOBuf[38] = (byte)(' ');

                int ipcZone = DateTimeOffset.Now.Offset.Hours;
                // The zone byte comes from the label, which shows the PC hour offset in local-time
                // mode and 0 otherwise. A negative hour such as −5 is stored as 251 by the
                // unchecked byte cast.
                ipcZone = Convert.ToInt16(lblPCZoneOffset.Text);
                this.bIOBuf[39] = 0;
                this.bIOBuf[40] = 0;
                this.bIOBuf[41] = (byte)ipcZone;

                // End byte of the 43-byte configuration frame; the USB send passes 42 as its
                // count.
                this.bIOBuf[42] = 93;

                // The modem path writes no database row.
                if (connType == frmMainWinSonicRec.eConnection.USB)
                {
                    bool fSent = this.SendUsbConfig();

                    // The database row is written only for USB, in factory setup, with unsent
                    // edits and the bypass off, once the receiver took the configuration.
                    if (fSent && this.fFactorySetup && this.fMadeChange && !this.fBypassDataBaseAccess)
                    {
                        this.UpdateDataBase();
                    }
                }
                else
                {
                    this.SendModemConfig();
                }

                // Cleared after either path, whether or not the USB send reported success.
                this.fMadeChange = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error SendConfig 100: " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
            // Also runs after an exception from any step above.
            this.btnSend.Visible = true;
            this.TimeKeepingStart();
            this.Refresh();
        }
        
        /// <summary>
        /// Firmware below 2.48 of the one model tested here gets the full date-text frame from
        /// SetClock_1; every other receiver gets the 12-digit frame from SetClock.
        /// </summary>
        private void btnSetClock_Click(object sender, EventArgs e)
        {
            this.dSecondsAdjust = 0;
            this.fCheckTime = true;


            if (Header.dRecFirmwareVer < 2.48 && lblFirmwareVer.Text.Contains("SR5000"))
            {
                this.SetClock_1(dSecondsAdjust);
            }
            else
            {

                this.SetClock(dSecondsAdjust);
                // On the two models that take a zone offset, setting the clock does not send that
                // offset. The offset travels only in byte 41 of the configuration frame, so
                // pending edits still need Send.
                if(lblFirmwareVer.Text.Contains("SR3001") || lblFirmwareVer.Text.Contains("SR3017"))
                {
                    if(fMadeChange)
                    {
                        MessageBox.Show("Warning !!! Time has been updated but the configuration will still need to be sent if the time zone also needs updating!", "GALVEFEN Trident Receiver SR Series Status Box");
                    }
                }

            }
        }

        /// <summary>
        /// Only restarts time keeping; TimeKeepingStart hides the button again on success.
        /// </summary>
        private void btnStartStopClockRd_Click(object sender, EventArgs e)
        {
            this.TimeKeepingStart();
        }

        private void btnViewData_Click(object sender, EventArgs e)
        {
            Form frm = new SonicRecDeviceData();
            frm.ShowDialog();    
        }

        /// <summary>
        /// Persists the bypass choice at once, and disables the two database buttons while the box
        /// is checked.
        /// </summary>
        private void chkBxBypassDatabase_CheckedChanged(object sender, EventArgs e)
        {
            fBypassDataBaseAccess = false;

            btnGetNewSerNo.Enabled = true;
            btnViewData.Enabled = true;
            if (chkBxBypassDatabase.Checked)
            {
                fBypassDataBaseAccess = true;
                btnGetNewSerNo.Enabled = false;
                btnViewData.Enabled = false;
            }

            RegistryKey SW = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey GALVEFEN = SW.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey Grp = GALVEFEN.CreateSubKey("SR Series");
            RegistryKey Key = Grp.CreateSubKey("Settings");
            SW.Close(); GALVEFEN.Close(); Grp.Close();

            if (fBypassDataBaseAccess)
            {
                Key.SetValue("BypassDatabase", "T");
            }
            else
            {
                Key.SetValue("BypassDatabase", "F");
            }

            Key.Close();
        }

        /// <summary>
        /// Counts as an edit because the zone byte sent with the configuration depends on it. The
        /// choice is also written to the registry straight away.
        /// </summary>
        private void chkBxLocalTime_CheckedChanged(object sender, EventArgs e)
        {
            fLocalTime = false;

            this.lblUTC.Visible = true;
            fMadeChange = true;

            if(chkBxLocalTime.Checked)
            {
                fLocalTime = true;
                lblUTC.Visible = false;

            }
            lblUTC.Refresh();

            RegistryKey SW = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey GALVEFEN = SW.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey Grp = GALVEFEN.CreateSubKey("SR Series");
            RegistryKey Key = Grp.CreateSubKey("Settings");
            SW.Close(); GALVEFEN.Close(); Grp.Close();

            if (fLocalTime)
            {
                Key.SetValue("LocalTime", "T");
            }
            else
            {
                Key.SetValue("LocalTime", "F");
            }

            Key.Close();
        }

        /// <summary>
        /// Setting Value from code, as GetConfig_Hdr and btnSend_Click do, also lands here.
        /// </summary>
        private void numUpDnPressure_ValueChanged(object sender, EventArgs e)
        {
            this.fMadeChange = true;
        }

        private void numUpDnTemp_ValueChanged(object sender, EventArgs e)
        {
            this.fMadeChange = true;
        }

        /// <summary>
        /// Text set from code by GetConfig_FillHeaderScrVals also raises the flag; GetConfig and
        /// btnGet_Click clear it afterwards.
        /// </summary>
        private void txtSite_TextChanged(object sender, EventArgs e)
        {
            this.fMadeChange = true;
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            this.fMadeChange = true;
        }

        private void txtNodeName_TextChanged(object sender, EventArgs e)
        {
            this.fMadeChange = true;
        }

        private void txtNodeNumber_TextChanged(object sender, EventArgs e)
        {
            this.fMadeChange = true;
        }


        #endregion

        #region Function
        /// <summary>
        /// Runs on the UI thread at the interval last set. With time keeping on, it reads the clock
        /// every 250 ms and restores the full control set once after an operation hid it. It also
        /// runs the pending first read and animates the waiting text.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            if (this.fTimeKeeping)
            {
                this.timer1.Interval = 250;
                TimeKeepingRead();
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
                // Runs only while either marker control is hidden, so the controls are restored
                // once after each operation that hid them.
                if(!this.lblCurrTime.Visible || !this.btnCancel.Visible)
                { 
                
                    this.lblWaitingForNewMin.Visible = false;
                    this.lblCurrTime.Visible = true;
                    this.lblPressure.Visible = true;
                    this.lblTemp.Visible = true;
                    this.lblTime.Visible = true;
                    chkBxLocalTime.Visible = true;
                    lblBatt.Visible = true;
                    this.btnGet.Visible = true;
                    this.btnSend.Visible = true;
                    this.btnSetClock.Visible = true;
                    this.btnCancel.Visible = true;
                    // The database controls follow the bypass flag, as they do at the end of
                    // GetConfig.
                    if (this.fFactorySetup)
                    {
                        btnViewData.Visible = true;
                        chkBxBypassDatabase.Visible = true;
                        if (fBypassDataBaseAccess)
                        {
                            btnViewData.Enabled = false;
                            btnGetNewSerNo.Enabled = false;
                        }
                        else
                        {
                            btnViewData.Enabled = true;
                            btnGetNewSerNo.Enabled = true;
                        }
                    }



                    this.Refresh();
                }
           }

            // The flag is cleared before GetConfig because GetConfig pumps messages with
            // Application.DoEvents; a tick arriving meanwhile would otherwise start a second read.
            if(this.fGetFirstConfig)
            {
                this.fGetFirstConfig = false;
                this.GetConfig(this.fLocalTime);
                

                this.lblWaitingForNewMin.Visible = false;

            }
            
            // Adds one dot per tick. At nine dots, every '.' in the text is removed, so the text
            // cycles back to its base.
            this.lblWaitingForNewMin.Text += ".";
            if (this.lblWaitingForNewMin.Text.Contains("........."))
            {
                this.lblWaitingForNewMin.Text = this.lblWaitingForNewMin.Text.Replace(".", "");
            }
            this.lblWaitingForNewMin.Refresh();
               

        }

        /// <summary>
        /// Reads the configuration and shows it. On USB, GetConfig_Hdr fetches the header and
        /// offsets, then a worker thread fetches statistics while this method polls it; on the
        /// modem path, ComCmds returns the header directly. Errors from either source go into one
        /// message, and unless the method returns early or throws, time keeping restarts at the
        /// end.
        /// </summary>
        private void GetConfig(bool _LocalTime)
        {
            int k = 0;

            this.fMadeChange = false;
            this.lblPressure.Text = " ";
            this.lblTemp.Text = "  ";

            // A faster tick during the wait keeps the dot animation moving.
            this.timer1.Interval = 125;
            this.timer1.Start();
            this.timer1.Enabled = true;
            this.lblWaitingForNewMin.Visible = true;
            this.lblWaitingForNewMin.Text = "Waiting for configuration ";
            Application.DoEvents();
            // Clears the previous error, so the ReadingDesiredNum test below reflects this read
            // only.
            this.UsbCmds.Error = tData.eError.None;
            string sErr;
            tData.tDataLine DataVals = new tData.tDataLine();
            tData.tStatistics Stats = new tData.tStatistics();
            Stats.Error = tData.eError.None;
            // Placeholders. Nothing below fills DataVals, so the temperature and pressure labels
            // stay blank until TimeKeepingRead updates them.
            DataVals.sPressure = " ";
            DataVals.sTemperature = " ";

            this.grpBxPressure.Visible = false;
            this.grpBxTemperature.Visible = false;
            this.btnViewData.Visible = false;
            this.btnGetNewSerNo.Visible = false;
            this.chkBxBypassDatabase.Visible = false;
            this.pictureLogo.Visible = true;
            this.Refresh();

            try
            {
                if (connType == frmMainWinSonicRec.eConnection.USB)
                {
                    sMiles = "113";
                    this.Refresh();

                    // In factory setup, the header read is asked to include sensor data.
                    if (this.fFactorySetup) this.UsbCmds.Hdr.fTakeSensorData = true; else this.UsbCmds.Hdr.fTakeSensorData = false;


                    lblNewMinCountDown.Visible = true;
                    Application.DoEvents();
                    sMiles = "115";
                    GetConfig_Hdr();
                    // A Fail status left by the header or offsets read ends here by closing the
                    // form. Only the "Error 730" message skips stopping time keeping first.
                    if (UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.Fail)
                    {
                        if(UsbCmds.sUsbMsg == "Error 730")
                        {
                            Close();
                            return;
                        }
                        this.TimeKeepingStop();
                        this.Close();
                        return; 
                    }
                    
                    // One retry of the whole header read on this specific message.
                    if (UsbCmds.sUsbMsg == "Error 781 Try Again")
                    {
                        TimeKeepingStop();
                        GetConfig_Hdr();
                        sMiles = "117";
                    }
                    else if (UsbCmds.sUsbMsg == "Error 730")
                    {
                        Close();
                        return;
                    }



                    this.txtSerNum.Refresh();
                    this.txtBxSerPrefix.Refresh();
                    sMiles = "120";
                    Application.DoEvents();
                    this.UsbCmds.UsbMsgStatus = tUSBCmds.eMsgStatus.NA;
                    // GetStats runs on its own thread. This loop polls its status every 5 ms while
                    // pumping messages, so the progress text in lblNewMinCountDown keeps updating.
                    // After 2500 passes, at least 12.5 s, it stops waiting and uses whatever
                    // Statistics holds.
                    Thread UsbMsgThrd = new Thread(new ThreadStart(UsbCmds.GetStats));
                    UsbMsgThrd.Start();
                    this.UsbCmds.sPkt = "3 - Retrieving Statistics";
                    while ((this.UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.Busy || this.UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.NA) && k < 2500)
                    {
                        lblNewMinCountDown.Text = this.UsbCmds.sPkt;
                        Application.DoEvents();
                        Thread.Sleep(5);
                        lblNewMinCountDown.Refresh();
                        k += 1;
                    }

                    Stats = this.UsbCmds.Statistics;

                    // The serial shown on screen replaces the one in the statistics.
                    Stats.sSerialNumber = this.txtBxSerPrefix.Text + this.txtSerNum.Text;
                    // The worker is aborted whether it finished or timed out.
                    UsbMsgThrd.Abort();
                    // A short read ends here with an error message, and time keeping restarts so
                    // the form stays usable.
                    if (this.UsbCmds.Error == tData.eError.ReadingDesiredNum)
                    {
                        UsbCmds.sPkt += " failed";
                        lblNewMinCountDown.Text = UsbCmds.sPkt;
                        GetConfig_ErrorOut();
                        this.TimeKeepingStart();
                        return;
                    }

                    // The retrieval time is stored in the same time base as the rest of the
                    // display.
                    if (_LocalTime)
                    {
                        Header.sRetrievalTime = DateTimeOffset.Now.LocalDateTime.ToString("HH:mm:ss");
                    }
                    else
                    {
                        Header.sRetrievalTime = DateTimeOffset.Now.UtcDateTime.ToString("HH:mm:ss");
                    }
                    // GetConfig_Hdr starts the serial at spaces. If the header read left it that
                    // way, the statistics serial built above is used instead.
                    if (Header.sSerialNumber.Contains(" "))
                    {
                        Header.sSerialNumber = Stats.sSerialNumber;
                    }
                    // Statistics date text of 18 or more characters supplies its first 8 as the
                    // receiver date. Text without '/' is not taken as a date, and the PC short
                    // date is shown instead.
                    if (!(Stats.sDateTimeLng.Length < 18))
                    {
                        this.lblCurrDate.Text = Stats.sDateTimeLng.Substring(0, 8);

                        if (!Stats.sDateTimeLng.Contains("/"))
                        {
                            this.lblCurrDate.Text = DateTime.Now.ToShortDateString();
                        }

                        this.lblCurrTime.Text = "  ";
                    }
                    else
                    {
                        this.lblCurrDate.Text = "  ";
                        this.lblCurrTime.Text = "  ";
                    }
                    // Only firmware above 3 reports the time of the last automatic set.
                    if (Header.dRecFirmwareVer > 3)
                    {
                        lblLastAutoClockSetTime.Text =  Stats.sAutoSetDateTimeLng;
                    }

                    sMiles = "125";
                }
                else
                {
                    // Modem path: the modem is placed online first, and the header is read only if
                    // that worked. Either error then becomes Header.Error.
                    this.ComCmds.Error = tData.eError.None;
                    this.ComCmds.Online();
                    sMiles = "130";

                    if (this.ComCmds.Error == tData.eError.None)
                    {
                        this.Header = this.ComCmds.GetHeader();
                        this.GetConfig_FillHeaderScrVals();
                        
                    }

                    this.Header.Error = this.ComCmds.Error;
                }
                // Statistics errors take precedence in the message. Header errors not listed in
                // the switch leave only the prefix text.
                if ((this.Header.Error != tData.eError.None) || (Stats.Error != tData.eError.None))
                {
                    sErr = "Error Config: ";
                    if (Stats.Error != tData.eError.None)
                    {
                        if (Stats.Error == tData.eError.TempRetrieval)
                        {
                            sErr = sErr + "Invalid Temperature and/or Pressure Format";
                        }
                        else
                        {
                            sErr = sErr + "Problem with statistics retrieval.";
                        }
                    }
                    else
                    {
                        sMiles = "140";
                        switch (this.Header.Error)
                        {
                            case tData.eError.CorruptConfig:
                                sErr = sErr + "Corrupt Configuration.";
                                break;
                            case tData.eError.RequestingHeader_NoIncoming:
                                sErr = sErr + "No Configuration returned. Check USB connection.";
                                break;
                            case tData.eError.RequestingHeader_DataOutOfSync:
                                sErr = sErr + "Configuration data out of sync.";
                                break;
                            case tData.eError.PlacingModemOnline:
                                sErr = sErr + "Failure placing sonic modem online.";
                                break;
                            case tData.eError.ReadingDesiredNum:
                                sErr = sErr + " Did not receive the desired amount of information.";
                                break;
                        }

                    }

                    


                    this.lblWaitingForNewMin.Visible = false;
                    this.lblNewMinCountDown.Visible = false;
                    this.lblCurrDate.Visible = false;
                    this.Refresh();
                    MessageBox.Show(sErr, "GALVEFEN Trident Receiver SR Series Status Box");
                }
                else
                {
                    MessageBox.Show("Configuration Received.", "GALVEFEN Trident Receiver SR Series Status Box");
                }
                sMiles = "150";



                this.lblTemp.Text = DataVals.sTemperature;
                this.lblPressure.Text = DataVals.sPressure;


                this.lblNewMinCountDown.Visible = false;
                this.lblWaitingForNewMin.Visible = false;
                // Clears edits raised while loading, including the offset up-downs reset in
                // GetConfig_Hdr.
                this.fMadeChange = false;
                lblWaitingForNewMin.Text = "Wait ...";
                lblWaitingForNewMin.Visible = true;
                lblWaitingForNewMin.Refresh();
                // Factory setup swaps the logo for the offset groups and database controls.
                if (this.fFactorySetup)
                {
                    this.pictureLogo.Visible = false;
                    this.grpBxPressure.Visible = true;
                    this.grpBxTemperature.Visible = true;
                    btnGetNewSerNo.Visible = true;
                    btnViewData.Visible = true;
                    chkBxBypassDatabase.Visible = true;
                    if (fBypassDataBaseAccess)
                    {
                        btnViewData.Enabled = false;
                        btnGetNewSerNo.Enabled = false;
                    }
                    else
                    {
                        btnViewData.Enabled = true;
                        btnGetNewSerNo.Enabled = true;
                    }
                }
                else
                {
                    this.grpBxPressure.Visible = false;
                    this.grpBxTemperature.Visible = false;
                    btnViewData.Visible = false;
                    btnGetNewSerNo.Visible = false;
                    chkBxBypassDatabase.Visible = false;
                    pictureLogo.Visible = true;
                }

                // This sets fTimeKeeping, and the next tick restores the hidden buttons.
                this.TimeKeepingStart();
            }
            catch (Exception exc)
            {
                // Unexpected exceptions are shown with the progress marker; time keeping is not
                // restarted on this path.
                MessageBox.Show("Error GetConfig 100: " + exc.Message + " Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
            }


        }
        
        /// <summary>
        /// Resets the header to placeholder strings, then reads it in two worker steps,
        /// configuration and then sensor offsets, each polled up to 1500 times at 5 ms. After the
        /// first step it fills the text fields. After the second it turns the offsets into up-down
        /// values and sets the zone and time labels.
        /// </summary>
        private void GetConfig_Hdr()
        {
            int k = 0;
            DateTimeOffset ZoneTime = DateTimeOffset.Now;
            Header.dRecFirmwareVer = 0;
            Header.sSiteUser = "  ";
            Header.sDspVer = "   ";
            Header.sFileFormatVer = "   ";
            Header.sRecFirmwareVer = "  ";
            Header.sRetrievalDate = "  ";
            Header.sRetrievalTime = "   ";
            Header.sSerialNumber = "   ";
            Header.sSerialPrefix = " ";
            sMiles = "210";
            Header.sSite = "  ";
            Header.sSiteNodeName = "  ";
            Header.sSiteNodeNumber = "  ";
           

            // These placeholders parse as +0.0 if the offsets read returns nothing.
            Header.sTemperatureOffset = " 00";
            Header.sPressureOffset = " 00";

            Header.sStorageRate = " ";
            Header.sTimeZoneOffset = " ";
            sMiles = "213";

            if (this.fFactorySetup) this.UsbCmds.Hdr.fTakeSensorData = true; else this.UsbCmds.Hdr.fTakeSensorData = false;



            sMiles = "Error 0";
            try
            {
                UsbCmds.sPkt = "1 - Getting version and site info";
                UsbCmds.UsbMsgStatus = tUSBCmds.eMsgStatus.NA;
                // The local-time flag is handed to the worker before it starts.
                Thread receiverConfig = new Thread(new ThreadStart(UsbCmds.GetHeader_ConfigCmd));
                UsbCmds.fLocalTime = fLocalTime;
                receiverConfig.Start();
                while ((UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.Busy || UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.NA)
                    && k < 1500)
                    {
                    lblNewMinCountDown.Text = UsbCmds.sPkt;
                    Application.DoEvents();
                    Thread.Sleep(5);
                    lblNewMinCountDown.Refresh();
                    k++;
                   }
                sMiles = "215";
                Header = this.UsbCmds.Hdr;
                receiverConfig.Abort();

                // On failure the form closes and the offsets step is skipped; GetConfig then sees
                // the Fail status and returns.
                if (this.UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.Fail)
                {
                    System.Windows.Forms.MessageBox.Show("Error Unable to communicate with the Trident receiver." +
                        "Try swapping USB ports, running a power cycle on the receiver or rebooting your computer. (GetConfig 0707120)", "GALVEFEN Trident Receiver SR Series Status Box");
                     this.Close();
                     return;
                }
            }
            catch (Exception exc)
            {
                // Other exceptions are only shown, and the method carries on with whatever Header
                // holds.
                MessageBox.Show("Error GetConfig 125: " + exc.Message + "**" + exc.StackTrace + "***" + exc.GetBaseException().Message + " Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
            }
            sMiles = "217";
            GetConfig_FillHeaderScrVals();
            
            Application.DoEvents();
            UsbCmds.sPkt = "2 - Getting sensor offsets";
            UsbCmds.UsbMsgStatus = tUSBCmds.eMsgStatus.NA;
            Thread receiverOffsets = new Thread(new ThreadStart(UsbCmds.GetHeader_SensorOffsetsCmd));
            receiverOffsets.Start();
            k = 0;
            while ((UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.Busy || UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.NA)
                && k < 1500)
            {
                lblNewMinCountDown.Text = UsbCmds.sPkt;
                Application.DoEvents();
                Thread.Sleep(5);
                lblNewMinCountDown.Refresh();
                k++;
            }
            sMiles = "215";
            Header = this.UsbCmds.Hdr;
            receiverOffsets.Abort();


            decimal dcOffset;
            try
            {
                // Offsets arrive as a sign character and two digits in tenths: " 05" is 0.5 and
                // "-12" is −1.2. Text that cannot be parsed gives 0.
                string sSign = Header.sPressureOffset.Substring(0, 1);
                dcOffset = Convert.ToInt16(Header.sPressureOffset.Substring(1, 2));
                dcOffset /= 10;
                if (sSign.Contains('-'))
                {
                    dcOffset *= -1;
                }
            }
            catch (Exception)
            {
                dcOffset = 0;
            }
            // The receiver's offset is shown through the control, so PressAdjusted gets the
            // control's one-decimal text. The control is then reset to 0, and from here on it
            // holds an adjustment that UpdateDataBase adds to the label's value.
            this.numUpDnPressure.Value = dcOffset;
            this.PressAdjusted.Text = this.numUpDnPressure.Text;
            this.PressAdjusted.Refresh();
            this.numUpDnPressure.Value = 0;
                if (this.fFactorySetup)
                {
                    this.grpBxPressure.Visible = true;
                    this.grpBxTemperature.Visible = true;
                    this.pictureLogo.Visible = false;
                }   
                else
                {
                    this.grpBxPressure.Visible = false;
                    this.grpBxTemperature.Visible = false;
                    this.pictureLogo.Visible = true;
                }

            

            sMiles = "024";


            // Temperature uses the same parsing. Here the control update is inside the try, so a
            // bad value shows the message and leaves the control unchanged.
            try
            {
                string sSign = Header.sTemperatureOffset.Substring(0, 1);
                dcOffset = Convert.ToInt16(Header.sTemperatureOffset.Substring(1, 2));
                dcOffset /= 10;
                if (sSign.Contains('-'))
                {
                    dcOffset *= -1;
                }
                this.numUpDnTemp.Value = dcOffset;
                this.AdjustedTemp.Text = this.numUpDnTemp.Text;
                this.AdjustedTemp.Refresh();
                numUpDnTemp.Value = 0;
            }
            catch (Exception exc)
            {
               MessageBox.Show("Error GetConfig 150: " + exc.Message + " Invalid Temperature and/or Pressure Offset values. Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
            }

            sMiles = "033";
            lblTime.Text = Header.sRetrievalTime;
            lblDate.Text = Header.sRetrievalDate;

            lblZoneHrOffsetLbl.Visible = false;
            lblZoneHrOffset.Visible = false;
            // The two models that take a zone offset show the PC zone to be sent and the
            // local-time choice. Firmware above 6.13 or 10.14 respectively also reports its stored
            // zone offset.
            if (lblFirmwareVer.Text.Contains("SR3001") || lblFirmwareVer.Text.Contains("SR3017"))
            {
                lblPCZoneOffsetLbl.Visible = true;
                lblPCZoneOffset.Visible = true;
                lblToBeSentToReceiver.Visible = true;
                if (!fLocalTime) lblUTC.Visible = true; else lblUTC.Visible = false;
                chkBxLocalTime.Visible = true;
                if ( (lblFirmwareVer.Text.Contains("SR3001") && Header.dRecFirmwareVer > 6.13) ||
                    lblFirmwareVer.Text.Contains("SR3017") && Header.dRecFirmwareVer > 10.14)
                {
                    lblZoneHrOffset.Text = Header.sTimeZoneOffset;
                    lblZoneHrOffsetLbl.Visible = true;
                    lblZoneHrOffset.Visible = true;
                }
                
            }
            else
            {
                lblPCZoneOffsetLbl.Visible = false;
                lblPCZoneOffset.Visible = false;
                lblToBeSentToReceiver.Visible = false;
                lblUTC.Visible = false;
                chkBxLocalTime.Visible = false;
            }

            // Only whole hours are shown and sent: an offset of +5:30 gives 5.
            if (fLocalTime)
            {
                lblPCZoneOffset.Text = DateTimeOffset.Now.Offset.Hours.ToString();
            }
            else
            {
                lblPCZoneOffset.Text = "0";
            }

            this.lblCurrDate.Visible = true;
            this.Refresh();
        
        }
        
        /// <summary>
        /// Shared failure report for short statistics reads from GetConfig and GetDate.
        /// </summary>
        private void GetConfig_ErrorOut()
        {
            MessageBox.Show("Error GetConfig 110: Failed to read the configuration. Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
            this.lblWaitingForNewMin.Visible = false;
        }

        /// <summary>
        /// Copies header strings into the edit fields and version labels. Setting the text fields
        /// raises their TextChanged handlers, so GetConfig clears fMadeChange afterwards. On the
        /// newer zone-capable firmware, the site field becomes read-only and is skipped by Tab.
        /// </summary>
        private void GetConfig_FillHeaderScrVals()
        {
            sMiles = "009";
            this.txtUser.Text = Header.sSiteUser;
            this.txtUser.Visible = true;
            this.txtNodeName.Text = Header.sSiteNodeName;
            this.txtNodeName.Visible = true;
            this.txtNodeNumber.Text = Header.sSiteNodeNumber;
            this.txtNodeNumber.Visible = true;
            this.txtSite.Text = Header.sSite;
            this.txtSite.Visible = true;
            this.txtBxSerPrefix.Text = Header.sSerialPrefix;
            this.txtBxSerPrefix.Visible = true;
            this.txtSerNum.Text = Header.sSerialNumber;
            this.txtSerNum.Visible = true;
            sMiles = "016";
            this.lblFirmwareVer.Text = Header.sRecFirmwareVer;
            this.lblFirmwareVer.Visible = true;
            this.lblDspVers.Text = Header.sDspVer;
            this.lblDspVers.Visible = true;
            this.lblFileFormatVer.Text = Header.sFileFormatVer;
            this.lblFileFormatVer.Visible = true;
            if ((lblFirmwareVer.Text.Contains("SR3001") && Header.dRecFirmwareVer > 6.13) || 
                lblFirmwareVer.Text.Contains("SR3017") && Header.dRecFirmwareVer > 10.14)
            { 
            lblZoneHrOffset.Visible = true;
            lblZoneHrOffsetLbl.Visible = true;
            txtSite.ReadOnly = true;
            txtSite.TabStop = false;
            lblReadFromReceiver.Visible = true;
            }
            else
            {
                lblZoneHrOffset.Visible = false;
                lblZoneHrOffsetLbl.Visible = false;
                lblReadFromReceiver.Visible = false;
                txtSite.ReadOnly = false;
                txtSite.TabStop = true;
            }
        }
        
        /// <summary>
        /// Refreshes only the receiver date after a clock set. It uses the same statistics worker
        /// and polling as GetConfig, with a limit of 2000 passes.
        /// </summary>
        private void GetDate()
        {
            int k = 0;
            tData.tStatistics Stats = new tData.tStatistics();
            Stats.Error = tData.eError.None;
            this.Refresh();

            try
            {
                sMiles = "1200";
                Application.DoEvents();
                this.UsbCmds.UsbMsgStatus = tUSBCmds.eMsgStatus.NA;
                Thread UsbMsgThrd = new Thread(new ThreadStart(UsbCmds.GetStats));
                UsbMsgThrd.Start();
                this.UsbCmds.sPkt = "Retrieving Date";
                while ((this.UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.Busy || this.UsbCmds.UsbMsgStatus == tUSBCmds.eMsgStatus.NA) && k < 2000)
                {
                    lblNewMinCountDown.Text = this.UsbCmds.sPkt;
                    Application.DoEvents();
                    Thread.Sleep(5);
                    lblNewMinCountDown.Refresh();
                    k += 1;
                }

                Stats = this.UsbCmds.Statistics;
                UsbMsgThrd.Abort();
                if (this.UsbCmds.Error == tData.eError.ReadingDesiredNum)
                {
                    UsbCmds.sPkt += " failed";
                    lblNewMinCountDown.Text = UsbCmds.sPkt;
                    GetConfig_ErrorOut();
                    return;
                }
                // Same 18-character and '/' rule as in GetConfig.
                if (!(Stats.sDateTimeLng.Length < 18))
                {
                    this.lblCurrDate.Text = Stats.sDateTimeLng.Substring(0, 8);

                    if (!Stats.sDateTimeLng.Contains("/"))
                    {
                        this.lblCurrDate.Text = DateTime.Now.ToShortDateString();
                    }
                }
                else
                {
                    this.lblCurrDate.Text = "  ";
                }
                this.lblCurrDate.Visible = true;
                this.lblCurrDate.Refresh();
            }
            
            catch (Exception exc)
            {
                MessageBox.Show("Error GetDate 0607100: " + exc.Message + " Diag:" + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
            }
        }
       
        /// <summary>
        /// Sends command 88 and treats any nonzero result as a lost connection; in that case the
        /// labels are left visible.
        /// </summary>
        private void ExitTimeMode()
        {
            if (this.UsbCmds.CmdSendOneByteCommand(88) > 0)
            {
                MessageBox.Show("Error USB Connection Lost! Exiting the Seconds Time Display Mode on  the Autonomous Node was unsuccessful. Run it through a power cycle. (ExitTimeMode 100)", "GALVEFEN Trident Receiver SR Series Status Box");
                return;
            }
            this.lblCurrTime.Visible = false;
            this.lblTemp.Visible = false;
            this.lblPressure.Visible = false;
            this.Refresh();
        }

        /// <summary>
        /// Dials the receiver with an ATD command and the stored serial number, and writes the
        /// frame only if the reply contains "CONN". Only bytes 0 to 31 are written, ending before
        /// the user/node length byte at 31, so the offsets and zone byte are not sent on this path.
        /// Timeouts are reported; other exceptions reach btnSend_Click.
        /// </summary>
        private void SendModemConfig()
        {

            bool fLocalSuccess = true;
            string sWriteLine, sReadLine;

            try
            {
                sWriteLine = "ATD" + this.sSerNum + "\r";
                this.sonicCom.Write(sWriteLine);
                sReadLine = this.sonicCom.ReadLine();

                this.lblStatus.Text = sReadLine;
                this.Refresh();

                if (sReadLine.Contains("CONN"))
                {
                    this.sonicCom.Write(this.bIOBuf, 0, 32);
                    sReadLine = this.sonicCom.ReadLine();
                    this.lblStatus.Text += sReadLine;
                    this.Refresh();
                }
                else
                {
                    fLocalSuccess = false;
                }

            }
            catch (TimeoutException)
            {
                MessageBox.Show("Error SendModemConfig 100: Timeout Error on Send to Modem.", "GALVEFEN Trident Receiver SR Series Status Box");
                fLocalSuccess = false;
            }

            if (fLocalSuccess)
            {
                MessageBox.Show("Configuration Sent.", "GALVEFEN Trident Receiver SR Series Status Box");
            }

            // The escape sequence is sent whether or not the dial and write succeeded, and a
            // timeout on its reply is ignored.
            sWriteLine = "+++";
            this.sonicCom.WriteLine(sWriteLine);
            try
            {
                sReadLine = this.sonicCom.ReadLine();
                this.lblStatus.Text += sReadLine;
                this.Refresh();
            }
            catch (TimeoutException)
            {
            }

        }
        
        /// <summary>
        /// A nonzero return from CmdSendConfig counts as failure, and false is returned. 42 is the
        /// byte count passed for the configuration frame.
        /// </summary>
        private bool SendUsbConfig()
        {
            uint uiBytesWritten = 0;
            if (this.UsbCmds.CmdSendConfig(this.bIOBuf, 42u) > 0)
            {
                MessageBox.Show("Error SendUsbConfig 100 : Wrote " + uiBytesWritten.ToString() + " of 42 bytes. Application is aborting. Unplug USB cable, plug in and try again.", "GALVEFEN Trident Receiver SR Series Status Box");
                return false;
            }
            else
            {
                MessageBox.Show("Configuration Sent.", "GALVEFEN Trident Receiver SR Series Status Box");
                return true;
            }
        }

        /// <summary>
        /// Sets the receiver clock from the PC clock using the 12-digit frame. The frame is two
        /// header bytes, twelve ASCII digits at indexes 2 to 13 and an end byte at 14, with
        /// uiBytesToSend set to 14. The time sent follows fLocalTime (local or UTC).
        /// </summary>
        private void SetClock(double _AdjustSecs)
        { 
            this.btnSetClock.Visible = false;
            this.btnGet.Visible = false;
            btnCancel.Visible = false;
            btnSend.Visible = false;
            btnViewData.Visible = false;
            // Leaves time mode and waits half a second before building the clock frame.
            this.TimeKeepingStop();
            System.Threading.Thread.Sleep(500);
            this.btnStartStopClockRd.Visible = false;
            this.Refresh();

            this.lblTime.Visible = false;
            this.lblUTC.Visible = false;
            this.chkBxLocalTime.Visible = false;
            this.chkBxBypassDatabase.Visible = false;
            this.lblCurrDate.Visible = false;
            this.lblCurrTime.Visible = false;
            this.lblWaitingForNewMin.Visible = true;
            this.lblTemp.Visible = false;
            this.lblPressure.Visible = false;
            this.bIOBuf[0] = 91;
            this.bIOBuf[1] = 84;
          
            this.lblNewMinCountDown.Text = DateTime.Now.Second.ToString("ss");
            this.lblNewMinCountDown.Visible = true;
            this.lblWaitingForNewMin.Visible = false;
            this.lblNewMinCountDown.Visible = false;
            this.bIOBuf[14] = 93;
            this.uiBytesToSend = 14;

            // At highest priority, the thread spins until the PC clock reaches millisecond 975, so
            // the captured time sits just before a second boundary.
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            while (DateTime.Now.Millisecond < 975)
            {
            }
            DateTime dtNow = DateTime.Now;
            // One second plus the adjustment is added, so the frame names the second that starts
            // right after the spin. With an adjustment of 0, a capture at 14:05:58.980 carries 59,
            // and one at 14:05:59.980 carries 14:06:00.
            dtNow = dtNow.AddSeconds(_AdjustSecs + 1);
            string sTemp = "";
            if (fLocalTime)
            {
                sTemp = dtNow.ToString("MM/dd/yyyy HH:mm");
            }
            else
            {
                sTemp = dtNow.ToUniversalTime().ToString("MM/dd/yyyy HH:mm");
            }

            // Seconds are appended separately as two digits.
            sTemp += string.Format(":{0:D2}", dtNow.Second);
            // After a capture at .975 or later, a 700 ms sleep sends the frame about 0.675 s into
            // the second it names.
            Thread.Sleep(700);
            byte[] bBuf = Encoding.UTF7.GetBytes(sTemp);
            // Picks the digits out of "MM/dd/yyyy HH:mm:ss": indexes 0–1 month, 3–4 day, 8–9 the
            // last two year digits, 11–12 hour, 14–15 minute and 17–18 second. Together they give
            // MMddyyHHmmss in bytes 2 to 13.
            this.bIOBuf[2] = bBuf[0];
            this.bIOBuf[3] = bBuf[1];
            this.bIOBuf[4] = bBuf[3];
            this.bIOBuf[5] = bBuf[4];
            this.bIOBuf[6] = bBuf[8];
            this.bIOBuf[7] = bBuf[9];
            this.bIOBuf[8] = bBuf[11];
            this.bIOBuf[9] = bBuf[12];
            this.bIOBuf[10] = bBuf[14];
            this.bIOBuf[11] = bBuf[15];
            this.bIOBuf[12] = bBuf[17];
            this.bIOBuf[13] = bBuf[18];


            if (connType == frmMainWinSonicRec.eConnection.USB)
            {
                    this.fCheckTime = this.SendUsbTime();
                    // A failed send has closed the form.
                    if (!this.fCheckTime)
                    {
                        Thread.CurrentThread.Priority = ThreadPriority.Normal;
                        return;
                    }
            }
            else
            {
                // The modem path shows the buttons itself; on USB they return through time
                // keeping.
                this.SendModemTime();

                
                    this.btnSetClock.Visible = true;
                    this.btnGet.Visible = true;
                    this.btnCancel.Visible = true;
                    this.btnSend.Visible = true;
           

                this.fMadeChange = false;
            }


            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            Thread.Sleep(1500);
            this.TimeKeepingStop();


            // Reads back the receiver date as it now stands, after the pause above.
            this.GetDate();

            timer1.Interval = 1000;
            lblWaitingForNewMin.Visible = false;
            lblNewMinCountDown.Visible = false;
            TimeKeepingStart();
        }

        /// <summary>
        /// Variant for older firmware. The whole 19-character "MM/dd/yyyy HH:mm:ss" text is copied
        /// to bytes 2 to 20, with the end byte at 21. It always uses PC local time and truncates
        /// the adjustment to whole seconds.
        /// </summary>
        private void SetClock_1(double _AdjustSecs)
        {
            this.btnSetClock.Visible = false;
            this.btnGet.Visible = false;
            btnCancel.Visible = false;
            btnSend.Visible = false;
            btnViewData.Visible = false;
            this.TimeKeepingStop();
            System.Threading.Thread.Sleep(500);
            this.btnStartStopClockRd.Visible = false;
            this.Refresh();

            this.lblTime.Visible = false;
            this.lblUTC.Visible = false;
            this.chkBxLocalTime.Visible = false;
            this.chkBxBypassDatabase.Visible = false;
            this.lblCurrDate.Visible = false;
            this.lblCurrTime.Visible = false;
            this.lblWaitingForNewMin.Visible = true;
            this.lblTemp.Visible = false;
            this.lblPressure.Visible = false;
            this.bIOBuf[0] = 91;
            this.bIOBuf[1] = 84;
            int k, m = 2;
            
            this.lblNewMinCountDown.Text = DateTime.Now.Second.ToString("ss");
            this.lblNewMinCountDown.Visible = true;
            this.lblWaitingForNewMin.Visible = false;
            this.lblNewMinCountDown.Visible = false;


            this.bIOBuf[21] = 93;

            this.uiBytesToSend = 21;

            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            // Same millisecond-975 spin and one-second lead as SetClock.
            while (DateTime.Now.Millisecond < 975) { }
            DateTime dtNow = DateTime.Now.AddSeconds((int)_AdjustSecs + 1);
            string sTemp = dtNow.ToString("MM/dd/yyyy HH:mm");
            int iSecs = dtNow.Second;
            sTemp += string.Format(":{0:D2}", iSecs);
            Thread.Sleep(700);
            byte[] bBuf = Encoding.UTF7.GetBytes(sTemp);
            for (k = 0; k < bBuf.Length; k++)
            {
                this.bIOBuf[m++] = bBuf[k];
            }
            

            if (connType == frmMainWinSonicRec.eConnection.USB)
            {
                    this.fCheckTime = this.SendUsbTime();
                    // A failed send has closed the form.
                    if (!this.fCheckTime)
                    {
                        Thread.CurrentThread.Priority = ThreadPriority.Normal;
                        return;
                    }
            }
            else
            {
                this.SendModemTime();


                this.btnSetClock.Visible = true;
                this.btnGet.Visible = true;
                this.btnCancel.Visible = true;
                this.btnSend.Visible = true;

                this.fMadeChange = false;
            }
           

            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            Thread.Sleep(1500);
            this.TimeKeepingStop();

            this.GetDate();

            timer1.Interval = 1000;
            TimeKeepingStart();
        }

        /// <summary>
        /// Writes the first uiBytesToSend bytes of the clock frame to the port; only timeouts are
        /// caught.
        /// </summary>
        private void SendModemTime()
        {
            bool fLocalSuccess = true;

            try
            {
                this.sonicCom.Write(this.bIOBuf, 0, (int)this.uiBytesToSend);
            }
            catch (TimeoutException)
            {
                MessageBox.Show("Error SendModemTime 100: Timeout Error on Send to Modem.", "GALVEFEN Trident Receiver SR Series Status Box");
                fLocalSuccess = false;
            }
            if (fLocalSuccess)
            {
                MessageBox.Show("PC's clock time and date sent to the sonic receiver.", "GALVEFEN Trident Receiver SR Series Status Box");
            }

        }

        /// <summary>
        /// Sends the clock frame through the same USB command as the configuration. On a nonzero
        /// result it shows an error and closes the form, and both callers return at once.
        /// </summary>
        private bool SendUsbTime()
        {
            if (this.UsbCmds.CmdSendConfig(this.bIOBuf, this.uiBytesToSend) > 0)
            {

                MessageBox.Show("Error USB Connection Lost! Exit Of Seconds Display Command was unsuccessfully sent. Application is aborting. Reconnect USB cable, or Cycle the receiver power and try again. (SendUsbTime 100)", "GALVEFEN Trident Receiver SR Series Status Box");
                this.Close();
                
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Called from the timer while time keeping runs. TimeRead returns the receiver date, time,
        /// temperature and pressure, plus the PC date and time in the chosen time base. An empty
        /// receiver time means no reading and is shown as "No Value".
        /// </summary>
        private void TimeKeepingRead()
        {
            string sTime = "";
            string sDate = "";
            string sSysDate = "";
            string sSysTime = "";
            string sTemp = "";
            string sPress = "";
            this.UsbCmds.TimeRead(out sTime, out sDate, out sSysTime, out sSysDate, out sTemp, out sPress, fLocalTime);
            if (sTime != "")
            {
                this.lblCurrDate.Text = sDate;
                this.lblCurrTime.Text = sTime;

                this.lblCurrDate.Refresh();
                this.lblCurrTime.Refresh();
                this.lblTemp.Text = sTemp;
                this.lblTemp.Refresh();
                this.lblPressure.Text = sPress;
                this.lblPressure.Refresh();
            }
            else 
            {
                    // Clears only the placeholder date; an earlier real date stays on screen.
                    if(this.lblCurrDate.Text.Contains("pending"))
                    {
                        this.lblCurrDate.Text = "";
                    }
                this.lblCurrTime.Text = "No Value";
                this.lblCurrTime.Refresh();
            }
            this.lblTime.Text = sSysTime;
            this.lblTime.Refresh();

            this.lblDate.Text = sSysDate;
            this.lblDate.Refresh();

                // Refreshed on every tick, so the zone label, which btnSend_Click sends, follows
                // the PC's current offset.
                if(fLocalTime)
                {
                    this.lblPCZoneOffset.Text = DateTimeOffset.Now.Offset.Hours.ToString();
                }
                else
                {
                    this.lblPCZoneOffset.Text = "0";
                }
                lblPCZoneOffset.Refresh();

            this.Refresh();
        }

        /// <summary>
        /// Sends command 99 to put the receiver in time mode. A nonzero result counts as failure:
        /// command 116 is sent to leave the mode, the timer stops and the buttons are shown again.
        /// On success the timer runs, and each tick reads the clock.
        /// </summary>
        private void TimeKeepingStart()
        {
            if (this.UsbCmds.CmdSendOneByteCommand(99) > 0)
            {
                this.UsbCmds.CmdSendOneByteCommand(116);
                this.fTimeKeeping = false;
                btnSetClock.Visible = true;
                btnGet.Visible = true;
                btnCancel.Visible = true;
                btnSend.Visible = true;
                this.timer1.Enabled = false;
            }
            else
            {
                this.btnStartStopClockRd.Visible = false;
                this.fTimeKeeping = true;
                timer1.Enabled = true;
            }

            this.Refresh();
        }

        /// <summary>
        /// Hides the start button, stops the timer and sends command 116 to leave time mode. A
        /// nonzero result shows an error, closes the form and returns false.
        /// </summary>
        private bool TimeKeepingStop()
        {
            this.btnStartStopClockRd.Visible = false;
            timer1.Enabled = false;
            if (this.UsbCmds.CmdSendOneByteCommand(116) > 0)
            {
                this.fGetFirstConfig = false;
                this.lblWaitingForNewMin.Visible = false;
                this.lblNewMinCountDown.Visible = false;
                this.lblCurrDate.Visible = false;
                this.Refresh();
                MessageBox.Show("Error USB Connection Lost! Exit Of Seconds Display Command was unsuccessfully sent. Reconnect USB cable, or Cycle the receiver power and try again. (TimeKeepingStop)", "GALVEFEN Trident Receiver SR Series Status Box");
                this.Refresh();
                timer1.Enabled = false;
                this.Close();
                
                return false;
            }
            else
            {
                this.fTimeKeeping = false;
                this.Refresh();
                return true;
            }
        }
        
        /// <summary>
        /// Updates or adds the database row for prefix × 1000 + number; "24" and "018" give 24018.
        /// An existing row gets its part number, versions, offsets and production date replaced. A
        /// new row also takes notes, sensitivity and job number from the frmAddlData dialog, and
        /// any exception is shown with sDiag, the last step reached.
        /// </summary>
        private void UpdateDataBase()
        {
                string sDsp;
                string sFile;
                string sFirmware;
                string sPartNum = "";
                string sDiag = "6210000";
                string sPsiaOffset;
                string sTempOffset;
            try
            {
                int iSerNum = Convert.ToInt32(this.txtBxSerPrefix.Text) * 1000 + Convert.ToInt32(this.txtSerNum.Text);

                // Part number chosen by the model string in the firmware label; a label matching
                // none keeps the first value.
                sPartNum = "17126";
                if (lblFirmwareVer.Text.Contains("SR5000"))
                {
                    sPartNum = "17126";
                }
                else if (lblFirmwareVer.Text.Contains("SR3000"))
                {
                    sPartNum = "17840";
                }
                else if (lblFirmwareVer.Text.Contains("SR3017"))
                {
                    sPartNum = "18640";
                }
                else if (lblFirmwareVer.Text.Contains("SR3001"))
                {
                    sPartNum = "18759";
                }
                
                sDiag = "6210010";
                try
                {
                    // Version texts are cut from fixed positions in the labels. A label too short
                    // for its substring throws, and the fallback value is stored instead.
                    sDsp = this.lblDspVers.Text.Substring(5, 5);
                }
                catch (Exception)
                {
                    sDsp = "00.0";
                }

                try
                {
                    sFile = this.lblFileFormatVer.Text.Substring(20, 4);
                }
                catch (Exception)
                {
                    sFile = "0";
                }
                try
                {
                    sFirmware = this.lblFirmwareVer.Text.Substring(36, 5);
                }
                catch (Exception)
                {
                    sFirmware = "0.00";
                }
                sDiag= "6210015";
                // Stored offset = current receiver offset + adjustment. A Current Offset of 0.5
                // and an adjustment of -0.2 store 0.3. The labels hold the up-down controls' text,
                // written in the current culture.
                decimal dPressOffset = Convert.ToDecimal(this.PressAdjusted.Text, System.Globalization.CultureInfo.CurrentCulture) + this.numUpDnPressure.Value;
                sDiag = "6210020";
                sPsiaOffset = Convert.ToString(dPressOffset);
                decimal dTempOffset = Convert.ToDecimal(this.AdjustedTemp.Text, System.Globalization.CultureInfo.CurrentCulture) + this.numUpDnTemp.Value;
                sTempOffset = Convert.ToString(dTempOffset);
                DataContext dc = new DataContext(this.sConn);
                Table<tSonicRecieverDevice> items = dc.GetTable <tSonicRecieverDevice>();

                var iDevSerNums = from rec in items where rec.iSerialNum == iSerNum select rec;
                // Every row with this serial is updated; if none exists, one row is added.
                if (iDevSerNums.Count() > 0) // do update
                {
                    sDiag = "6210029";
                    foreach (tSonicRecieverDevice irec in iDevSerNums)
                    {
                        sDiag = "6210030";
                       irec.dPartNum = Convert.ToDouble(sPartNum);
                       irec.sDspVers = sDsp;
                       irec.sFileVers = sFile;
                       irec.sFirmwareVers = sFirmware;
                       sDiag = "6210040";
                       irec.sPsiaOffset = sPsiaOffset;
                       irec.sTempOffset = sTempOffset;
                       irec.dtProductionDate = DateTime.Now.Date;
                    }
                }
                else // do add
                {
                    sDiag = "6210050";
                    frmAddlData frm = new frmAddlData();
                    frm.ShowDialog();

                    tSonicRecieverDevice dbItem = new  tSonicRecieverDevice();
                    dbItem.iSerialNum = iSerNum;
                    dbItem.dPartNum = Convert.ToDouble(sPartNum);
                    dbItem.sDspVers = sDsp;
                    sDiag = "6210060";
                    dbItem.sFileVers = sFile;
                    dbItem.sFirmwareVers = sFirmware;
                    dbItem.sPsiaOffset = sPsiaOffset;
                    dbItem.sTempOffset = sTempOffset;
                    sDiag = "6210070";
                    dbItem.sNotes = frm.txtNotes.Text;
                    dbItem.sSensitivity = frm.txtSensitivity.Text;
                    // An empty or non-numeric job number throws here, and the row is not added.
                    dbItem.iJobNum = Convert.ToInt32(frm.txtJobNum.Text);
                    dbItem.dtProductionDate = DateTime.Now.Date;

                    items.InsertOnSubmit(dbItem);
                }
                sDiag = "6210080";
                // Nothing reaches the database until this call.
                dc.SubmitChanges();
            
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error Database update Access 100: Diag:" + sDiag +" - " +  exc.Message, "GALVEFEN Trident Receiver SR Series Status Box");
                return;
            }
        }

        #endregion
    }
}
