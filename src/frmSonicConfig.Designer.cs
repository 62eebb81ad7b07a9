namespace GALVEFEN.WinSonicRec
{
    partial class frmSonicConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                UsbCmds.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSonicConfig));
            this.btnSetClock = new System.Windows.Forms.Button();
            this.lblDateRetrievallbl = new System.Windows.Forms.Label();
            this.lblSite = new System.Windows.Forms.Label();
            this.txtSite = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRecSerNum = new System.Windows.Forms.Label();
            this.lblFirmwareVer = new System.Windows.Forms.Label();
            this.lblFileFormatVer = new System.Windows.Forms.Label();
            this.btnGet = new System.Windows.Forms.Button();
            this.lblSystemName = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblComma1 = new System.Windows.Forms.Label();
            this.txtNodeName = new System.Windows.Forms.TextBox();
            this.lblComma2 = new System.Windows.Forms.Label();
            this.txtSerNum = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDspVers = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblCurrDate = new System.Windows.Forms.Label();
            this.lblCurrDateTimeLbl = new System.Windows.Forms.Label();
            this.lblPressPSIA = new System.Windows.Forms.Label();
            this.grpBxPressure = new System.Windows.Forms.GroupBox();
            this.lblAdjustPress = new System.Windows.Forms.Label();
            this.lblAdjustedPres = new System.Windows.Forms.Label();
            this.PressAdjusted = new System.Windows.Forms.Label();
            this.numUpDnPressure = new System.Windows.Forms.NumericUpDown();
            this.lblPressure = new System.Windows.Forms.Label();
            this.txtBxSerPrefix = new System.Windows.Forms.TextBox();
            this.grpBxTemperature = new System.Windows.Forms.GroupBox();
            this.lblAdjustTemp = new System.Windows.Forms.Label();
            this.lblAdjustedTemp = new System.Windows.Forms.Label();
            this.AdjustedTemp = new System.Windows.Forms.Label();
            this.numUpDnTemp = new System.Windows.Forms.NumericUpDown();
            this.lblTemp = new System.Windows.Forms.Label();
            this.lblTmpUnits = new System.Windows.Forms.Label();
            this.lblTmp = new System.Windows.Forms.Label();
            this.btnViewData = new System.Windows.Forms.Button();
            this.btnGetNewSerNo = new System.Windows.Forms.Button();
            this.lblBatt = new System.Windows.Forms.Label();
            this.lblNewMinCountDown = new System.Windows.Forms.Label();
            this.lblWaitingForNewMin = new System.Windows.Forms.Label();
            this.lblCurrTime = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnStartStopClockRd = new System.Windows.Forms.Button();
            this.txtNodeNumber = new System.Windows.Forms.TextBox();
            this.lblLastAutoClockSetTime = new System.Windows.Forms.Label();
            this.lblLastAutoClockSetLbl = new System.Windows.Forms.Label();
            this.lblZoneHrOffsetLbl = new System.Windows.Forms.Label();
            this.chkBxBypassDatabase = new System.Windows.Forms.CheckBox();
            this.chkBxLocalTime = new System.Windows.Forms.CheckBox();
            this.grpBxTime = new System.Windows.Forms.GroupBox();
            this.lblToBeSentToReceiver = new System.Windows.Forms.Label();
            this.lblPCZoneOffset = new System.Windows.Forms.Label();
            this.lblPCZoneOffsetLbl = new System.Windows.Forms.Label();
            this.lblReadFromReceiver = new System.Windows.Forms.Label();
            this.lblUTC = new System.Windows.Forms.Label();
            this.lblZoneHrOffset = new System.Windows.Forms.Label();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.grpBxPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPressure)).BeginInit();
            this.grpBxTemperature.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTemp)).BeginInit();
            this.grpBxTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSetClock
            // 
            this.btnSetClock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetClock.BackColor = System.Drawing.Color.Cyan;
            this.btnSetClock.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSetClock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnSetClock.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetClock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSetClock.Location = new System.Drawing.Point(420, 138);
            this.btnSetClock.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnSetClock.Name = "btnSetClock";
            this.btnSetClock.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSetClock.Size = new System.Drawing.Size(180, 49);
            this.btnSetClock.TabIndex = 5;
            this.btnSetClock.Text = "Set Receiver Clock to PC Clock";
            this.btnSetClock.UseVisualStyleBackColor = false;
            this.btnSetClock.Click += new System.EventHandler(this.btnSetClock_Click);
            // 
            // lblDateRetrievallbl
            // 
            this.lblDateRetrievallbl.AutoSize = true;
            this.lblDateRetrievallbl.BackColor = System.Drawing.Color.Black;
            this.lblDateRetrievallbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDateRetrievallbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateRetrievallbl.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblDateRetrievallbl.Location = new System.Drawing.Point(17, 34);
            this.lblDateRetrievallbl.Name = "lblDateRetrievallbl";
            this.lblDateRetrievallbl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDateRetrievallbl.Size = new System.Drawing.Size(208, 19);
            this.lblDateRetrievallbl.TabIndex = 60;
            this.lblDateRetrievallbl.Text = "PC Date/Time of Retrieval:";
            // 
            // lblSite
            // 
            this.lblSite.AutoSize = true;
            this.lblSite.Location = new System.Drawing.Point(21, 162);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(138, 19);
            this.lblSite.TabIndex = 61;
            this.lblSite.Text = "File Name Prefix:";
            // 
            // txtSite
            // 
            this.txtSite.BackColor = System.Drawing.Color.MidnightBlue;
            this.txtSite.CausesValidation = false;
            this.txtSite.ForeColor = System.Drawing.Color.Cyan;
            this.txtSite.Location = new System.Drawing.Point(356, 159);
            this.txtSite.MaxLength = 8;
            this.txtSite.Name = "txtSite";
            this.txtSite.Size = new System.Drawing.Size(83, 26);
            this.txtSite.TabIndex = 4;
            this.txtSite.Text = "SR18000";
            this.txtSite.TextChanged += new System.EventHandler(this.txtSite_TextChanged);
            // 
            // btnSend
            // 
            this.btnSend.AutoSize = true;
            this.btnSend.BackColor = System.Drawing.Color.LimeGreen;
            this.btnSend.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSend.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSend.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSend.Location = new System.Drawing.Point(71, 476);
            this.btnSend.Name = "btnSend";
            this.btnSend.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSend.Size = new System.Drawing.Size(250, 55);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "Send to Receiver";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(635, 476);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCancel.Size = new System.Drawing.Size(200, 55);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblRecSerNum
            // 
            this.lblRecSerNum.AutoSize = true;
            this.lblRecSerNum.Location = new System.Drawing.Point(21, 26);
            this.lblRecSerNum.Name = "lblRecSerNum";
            this.lblRecSerNum.Size = new System.Drawing.Size(127, 19);
            this.lblRecSerNum.TabIndex = 65;
            this.lblRecSerNum.Text = "Serial Number: ";
            // 
            // lblFirmwareVer
            // 
            this.lblFirmwareVer.AutoSize = true;
            this.lblFirmwareVer.ForeColor = System.Drawing.Color.Cyan;
            this.lblFirmwareVer.Location = new System.Drawing.Point(21, 75);
            this.lblFirmwareVer.Name = "lblFirmwareVer";
            this.lblFirmwareVer.Size = new System.Drawing.Size(365, 19);
            this.lblFirmwareVer.TabIndex = 67;
            this.lblFirmwareVer.Text = "GALVEFEN Sonic Receiver SR1000 Firmware Version:";
            // 
            // lblFileFormatVer
            // 
            this.lblFileFormatVer.AutoSize = true;
            this.lblFileFormatVer.ForeColor = System.Drawing.Color.Cyan;
            this.lblFileFormatVer.Location = new System.Drawing.Point(21, 123);
            this.lblFileFormatVer.Name = "lblFileFormatVer";
            this.lblFileFormatVer.Size = new System.Drawing.Size(166, 19);
            this.lblFileFormatVer.TabIndex = 69;
            this.lblFileFormatVer.Text = "File Format Version: ";
            // 
            // btnGet
            // 
            this.btnGet.AutoSize = true;
            this.btnGet.BackColor = System.Drawing.Color.LimeGreen;
            this.btnGet.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnGet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGet.Location = new System.Drawing.Point(353, 476);
            this.btnGet.Name = "btnGet";
            this.btnGet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnGet.Size = new System.Drawing.Size(250, 55);
            this.btnGet.TabIndex = 7;
            this.btnGet.Text = "Get from Receiver";
            this.btnGet.UseVisualStyleBackColor = false;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // lblSystemName
            // 
            this.lblSystemName.AutoSize = true;
            this.lblSystemName.Location = new System.Drawing.Point(21, 192);
            this.lblSystemName.Name = "lblSystemName";
            this.lblSystemName.Size = new System.Drawing.Size(314, 19);
            this.lblSystemName.TabIndex = 71;
            this.lblSystemName.Text = "Site/System Name (Appears in the data):";
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.MidnightBlue;
            this.txtUser.ForeColor = System.Drawing.Color.Cyan;
            this.txtUser.Location = new System.Drawing.Point(356, 189);
            this.txtUser.MaxLength = 3;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(54, 26);
            this.txtUser.TabIndex = 1;
            this.txtUser.Text = "GALVEFEN";
            this.txtUser.WordWrap = false;
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            // 
            // lblComma1
            // 
            this.lblComma1.AutoSize = true;
            this.lblComma1.BackColor = System.Drawing.Color.Black;
            this.lblComma1.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblComma1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComma1.ForeColor = System.Drawing.Color.Yellow;
            this.lblComma1.Location = new System.Drawing.Point(416, 192);
            this.lblComma1.Name = "lblComma1";
            this.lblComma1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblComma1.Size = new System.Drawing.Size(13, 19);
            this.lblComma1.TabIndex = 73;
            this.lblComma1.Text = ",";
            // 
            // txtNodeName
            // 
            this.txtNodeName.BackColor = System.Drawing.Color.MidnightBlue;
            this.txtNodeName.ForeColor = System.Drawing.Color.Cyan;
            this.txtNodeName.Location = new System.Drawing.Point(435, 189);
            this.txtNodeName.MaxLength = 2;
            this.txtNodeName.Name = "txtNodeName";
            this.txtNodeName.Size = new System.Drawing.Size(44, 26);
            this.txtNodeName.TabIndex = 2;
            this.txtNodeName.Text = "TN";
            this.txtNodeName.TextChanged += new System.EventHandler(this.txtNodeName_TextChanged);
            // 
            // lblComma2
            // 
            this.lblComma2.AutoSize = true;
            this.lblComma2.BackColor = System.Drawing.Color.Black;
            this.lblComma2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblComma2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComma2.ForeColor = System.Drawing.Color.Yellow;
            this.lblComma2.Location = new System.Drawing.Point(484, 192);
            this.lblComma2.Name = "lblComma2";
            this.lblComma2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblComma2.Size = new System.Drawing.Size(13, 19);
            this.lblComma2.TabIndex = 75;
            this.lblComma2.Text = ",";
            // 
            // txtSerNum
            // 
            this.txtSerNum.BackColor = System.Drawing.Color.Black;
            this.txtSerNum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSerNum.ForeColor = System.Drawing.Color.Cyan;
            this.txtSerNum.Location = new System.Drawing.Point(190, 26);
            this.txtSerNum.MaxLength = 3;
            this.txtSerNum.MinimumSize = new System.Drawing.Size(5, 4);
            this.txtSerNum.Name = "txtSerNum";
            this.txtSerNum.Size = new System.Drawing.Size(39, 19);
            this.txtSerNum.TabIndex = 10;
            this.txtSerNum.Text = "000";
            this.txtSerNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.BackColor = System.Drawing.Color.Black;
            this.lblTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.Cyan;
            this.lblTime.Location = new System.Drawing.Point(327, 34);
            this.lblTime.Name = "lblTime";
            this.lblTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTime.Size = new System.Drawing.Size(87, 19);
            this.lblTime.TabIndex = 78;
            this.lblTime.Text = "hh:mm:ss";
            this.lblTime.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Cyan;
            this.label2.Location = new System.Drawing.Point(160, 192);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(0, 19);
            this.label2.TabIndex = 79;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.BackColor = System.Drawing.Color.Black;
            this.lblDate.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.Color.Cyan;
            this.lblDate.Location = new System.Drawing.Point(234, 34);
            this.lblDate.Name = "lblDate";
            this.lblDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDate.Size = new System.Drawing.Size(83, 19);
            this.lblDate.TabIndex = 80;
            this.lblDate.Text = "mm/dd/yy";
            // 
            // lblDspVers
            // 
            this.lblDspVers.AutoSize = true;
            this.lblDspVers.ForeColor = System.Drawing.Color.Cyan;
            this.lblDspVers.Location = new System.Drawing.Point(21, 99);
            this.lblDspVers.Name = "lblDspVers";
            this.lblDspVers.Size = new System.Drawing.Size(115, 19);
            this.lblDspVers.TabIndex = 81;
            this.lblDspVers.Text = "DSP Version: ";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Black;
            this.lblStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Yellow;
            this.lblStatus.Location = new System.Drawing.Point(21, 403);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblStatus.Size = new System.Drawing.Size(0, 19);
            this.lblStatus.TabIndex = 82;
            // 
            // lblCurrDate
            // 
            this.lblCurrDate.AutoSize = true;
            this.lblCurrDate.ForeColor = System.Drawing.Color.Cyan;
            this.lblCurrDate.Location = new System.Drawing.Point(234, 90);
            this.lblCurrDate.Name = "lblCurrDate";
            this.lblCurrDate.Size = new System.Drawing.Size(87, 19);
            this.lblCurrDate.TabIndex = 84;
            this.lblCurrDate.Text = "MM/DD/YY";
            // 
            // lblCurrDateTimeLbl
            // 
            this.lblCurrDateTimeLbl.AutoSize = true;
            this.lblCurrDateTimeLbl.ForeColor = System.Drawing.Color.Yellow;
            this.lblCurrDateTimeLbl.Location = new System.Drawing.Point(17, 90);
            this.lblCurrDateTimeLbl.Name = "lblCurrDateTimeLbl";
            this.lblCurrDateTimeLbl.Size = new System.Drawing.Size(162, 19);
            this.lblCurrDateTimeLbl.TabIndex = 83;
            this.lblCurrDateTimeLbl.Text = "Receiver Date/Time:";
            // 
            // lblPressPSIA
            // 
            this.lblPressPSIA.AutoSize = true;
            this.lblPressPSIA.ForeColor = System.Drawing.Color.Yellow;
            this.lblPressPSIA.Location = new System.Drawing.Point(22, 38);
            this.lblPressPSIA.Name = "lblPressPSIA";
            this.lblPressPSIA.Size = new System.Drawing.Size(62, 19);
            this.lblPressPSIA.TabIndex = 85;
            this.lblPressPSIA.Text = "PSIA = ";
            // 
            // grpBxPressure
            // 
            this.grpBxPressure.Controls.Add(this.lblAdjustPress);
            this.grpBxPressure.Controls.Add(this.lblAdjustedPres);
            this.grpBxPressure.Controls.Add(this.PressAdjusted);
            this.grpBxPressure.Controls.Add(this.numUpDnPressure);
            this.grpBxPressure.Controls.Add(this.lblPressure);
            this.grpBxPressure.Controls.Add(this.lblPressPSIA);
            this.grpBxPressure.ForeColor = System.Drawing.Color.Orange;
            this.grpBxPressure.Location = new System.Drawing.Point(637, 12);
            this.grpBxPressure.Name = "grpBxPressure";
            this.grpBxPressure.Size = new System.Drawing.Size(257, 123);
            this.grpBxPressure.TabIndex = 86;
            this.grpBxPressure.TabStop = false;
            this.grpBxPressure.Text = "Current Pressure";
            this.grpBxPressure.Visible = false;
            // 
            // lblAdjustPress
            // 
            this.lblAdjustPress.AutoSize = true;
            this.lblAdjustPress.ForeColor = System.Drawing.Color.Yellow;
            this.lblAdjustPress.Location = new System.Drawing.Point(22, 89);
            this.lblAdjustPress.Name = "lblAdjustPress";
            this.lblAdjustPress.Size = new System.Drawing.Size(64, 19);
            this.lblAdjustPress.TabIndex = 94;
            this.lblAdjustPress.Text = "Adjust:";
            // 
            // lblAdjustedPres
            // 
            this.lblAdjustedPres.AutoSize = true;
            this.lblAdjustedPres.ForeColor = System.Drawing.Color.Cyan;
            this.lblAdjustedPres.Location = new System.Drawing.Point(22, 65);
            this.lblAdjustedPres.Name = "lblAdjustedPres";
            this.lblAdjustedPres.Size = new System.Drawing.Size(122, 19);
            this.lblAdjustedPres.TabIndex = 93;
            this.lblAdjustedPres.Text = "Current Offset:";
            // 
            // PressAdjusted
            // 
            this.PressAdjusted.AutoSize = true;
            this.PressAdjusted.ForeColor = System.Drawing.Color.Cyan;
            this.PressAdjusted.Location = new System.Drawing.Point(150, 65);
            this.PressAdjusted.Name = "PressAdjusted";
            this.PressAdjusted.Size = new System.Drawing.Size(40, 19);
            this.PressAdjusted.TabIndex = 92;
            this.PressAdjusted.Text = "14.0";
            // 
            // numUpDnPressure
            // 
            this.numUpDnPressure.BackColor = System.Drawing.Color.Black;
            this.numUpDnPressure.DecimalPlaces = 1;
            this.numUpDnPressure.ForeColor = System.Drawing.Color.Cyan;
            this.numUpDnPressure.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numUpDnPressure.Location = new System.Drawing.Point(154, 87);
            this.numUpDnPressure.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            65536});
            this.numUpDnPressure.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147418112});
            this.numUpDnPressure.Name = "numUpDnPressure";
            this.numUpDnPressure.Size = new System.Drawing.Size(57, 26);
            this.numUpDnPressure.TabIndex = 12;
            this.numUpDnPressure.ValueChanged += new System.EventHandler(this.numUpDnPressure_ValueChanged);
            // 
            // lblPressure
            // 
            this.lblPressure.AutoSize = true;
            this.lblPressure.ForeColor = System.Drawing.Color.Cyan;
            this.lblPressure.Location = new System.Drawing.Point(91, 38);
            this.lblPressure.Name = "lblPressure";
            this.lblPressure.Size = new System.Drawing.Size(40, 19);
            this.lblPressure.TabIndex = 90;
            this.lblPressure.Text = "14.0";
            // 
            // txtBxSerPrefix
            // 
            this.txtBxSerPrefix.BackColor = System.Drawing.Color.Black;
            this.txtBxSerPrefix.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBxSerPrefix.ForeColor = System.Drawing.Color.Cyan;
            this.txtBxSerPrefix.Location = new System.Drawing.Point(158, 26);
            this.txtBxSerPrefix.MaxLength = 2;
            this.txtBxSerPrefix.MinimumSize = new System.Drawing.Size(5, 4);
            this.txtBxSerPrefix.Name = "txtBxSerPrefix";
            this.txtBxSerPrefix.Size = new System.Drawing.Size(26, 19);
            this.txtBxSerPrefix.TabIndex = 9;
            this.txtBxSerPrefix.Text = "09";
            this.txtBxSerPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpBxTemperature
            // 
            this.grpBxTemperature.Controls.Add(this.lblAdjustTemp);
            this.grpBxTemperature.Controls.Add(this.lblAdjustedTemp);
            this.grpBxTemperature.Controls.Add(this.AdjustedTemp);
            this.grpBxTemperature.Controls.Add(this.numUpDnTemp);
            this.grpBxTemperature.Controls.Add(this.lblTemp);
            this.grpBxTemperature.Controls.Add(this.lblTmpUnits);
            this.grpBxTemperature.Controls.Add(this.lblTmp);
            this.grpBxTemperature.ForeColor = System.Drawing.Color.Orange;
            this.grpBxTemperature.Location = new System.Drawing.Point(637, 141);
            this.grpBxTemperature.Name = "grpBxTemperature";
            this.grpBxTemperature.Size = new System.Drawing.Size(257, 124);
            this.grpBxTemperature.TabIndex = 89;
            this.grpBxTemperature.TabStop = false;
            this.grpBxTemperature.Text = "Current Temperature";
            this.grpBxTemperature.Visible = false;
            // 
            // lblAdjustTemp
            // 
            this.lblAdjustTemp.AutoSize = true;
            this.lblAdjustTemp.ForeColor = System.Drawing.Color.Yellow;
            this.lblAdjustTemp.Location = new System.Drawing.Point(22, 90);
            this.lblAdjustTemp.Name = "lblAdjustTemp";
            this.lblAdjustTemp.Size = new System.Drawing.Size(64, 19);
            this.lblAdjustTemp.TabIndex = 97;
            this.lblAdjustTemp.Text = "Adjust:";
            // 
            // lblAdjustedTemp
            // 
            this.lblAdjustedTemp.AutoSize = true;
            this.lblAdjustedTemp.ForeColor = System.Drawing.Color.Cyan;
            this.lblAdjustedTemp.Location = new System.Drawing.Point(22, 66);
            this.lblAdjustedTemp.Name = "lblAdjustedTemp";
            this.lblAdjustedTemp.Size = new System.Drawing.Size(122, 19);
            this.lblAdjustedTemp.TabIndex = 96;
            this.lblAdjustedTemp.Text = "Current Offset:";
            // 
            // AdjustedTemp
            // 
            this.AdjustedTemp.AutoSize = true;
            this.AdjustedTemp.ForeColor = System.Drawing.Color.Cyan;
            this.AdjustedTemp.Location = new System.Drawing.Point(150, 66);
            this.AdjustedTemp.Name = "AdjustedTemp";
            this.AdjustedTemp.Size = new System.Drawing.Size(49, 19);
            this.AdjustedTemp.TabIndex = 95;
            this.AdjustedTemp.Text = "14.00";
            // 
            // numUpDnTemp
            // 
            this.numUpDnTemp.BackColor = System.Drawing.Color.Black;
            this.numUpDnTemp.DecimalPlaces = 1;
            this.numUpDnTemp.ForeColor = System.Drawing.Color.Cyan;
            this.numUpDnTemp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numUpDnTemp.Location = new System.Drawing.Point(154, 88);
            this.numUpDnTemp.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            65536});
            this.numUpDnTemp.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147418112});
            this.numUpDnTemp.Name = "numUpDnTemp";
            this.numUpDnTemp.Size = new System.Drawing.Size(57, 26);
            this.numUpDnTemp.TabIndex = 13;
            this.numUpDnTemp.ValueChanged += new System.EventHandler(this.numUpDnTemp_ValueChanged);
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.ForeColor = System.Drawing.Color.Cyan;
            this.lblTemp.Location = new System.Drawing.Point(91, 38);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(40, 19);
            this.lblTemp.TabIndex = 91;
            this.lblTemp.Text = "24.5";
            // 
            // lblTmpUnits
            // 
            this.lblTmpUnits.AutoSize = true;
            this.lblTmpUnits.ForeColor = System.Drawing.Color.Yellow;
            this.lblTmpUnits.Location = new System.Drawing.Point(175, 38);
            this.lblTmpUnits.Name = "lblTmpUnits";
            this.lblTmpUnits.Size = new System.Drawing.Size(66, 19);
            this.lblTmpUnits.TabIndex = 90;
            this.lblTmpUnits.Text = "Celsius";
            // 
            // lblTmp
            // 
            this.lblTmp.AutoSize = true;
            this.lblTmp.ForeColor = System.Drawing.Color.Yellow;
            this.lblTmp.Location = new System.Drawing.Point(22, 38);
            this.lblTmp.Name = "lblTmp";
            this.lblTmp.Size = new System.Drawing.Size(36, 19);
            this.lblTmp.TabIndex = 85;
            this.lblTmp.Text = "T = ";
            // 
            // btnViewData
            // 
            this.btnViewData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewData.ForeColor = System.Drawing.Color.Black;
            this.btnViewData.Location = new System.Drawing.Point(663, 330);
            this.btnViewData.Name = "btnViewData";
            this.btnViewData.Size = new System.Drawing.Size(229, 30);
            this.btnViewData.TabIndex = 15;
            this.btnViewData.Text = "View Sonic Rec Database";
            this.btnViewData.UseVisualStyleBackColor = true;
            this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
            // 
            // btnGetNewSerNo
            // 
            this.btnGetNewSerNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetNewSerNo.ForeColor = System.Drawing.Color.Black;
            this.btnGetNewSerNo.Location = new System.Drawing.Point(253, 20);
            this.btnGetNewSerNo.Name = "btnGetNewSerNo";
            this.btnGetNewSerNo.Size = new System.Drawing.Size(214, 30);
            this.btnGetNewSerNo.TabIndex = 11;
            this.btnGetNewSerNo.Text = "Get New Serial Number";
            this.btnGetNewSerNo.UseVisualStyleBackColor = true;
            this.btnGetNewSerNo.Click += new System.EventHandler(this.btnGetNewSerNo_Click);
            // 
            // lblBatt
            // 
            this.lblBatt.ForeColor = System.Drawing.Color.Orange;
            this.lblBatt.Location = new System.Drawing.Point(658, 378);
            this.lblBatt.Name = "lblBatt";
            this.lblBatt.Size = new System.Drawing.Size(236, 82);
            this.lblBatt.TabIndex = 93;
            this.lblBatt.Text = "Note: Sending the configuration to the receiver will also zero out the battery usage counter.";
            // 
            // lblNewMinCountDown
            // 
            this.lblNewMinCountDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNewMinCountDown.AutoSize = true;
            this.lblNewMinCountDown.BackColor = System.Drawing.Color.Black;
            this.lblNewMinCountDown.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNewMinCountDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewMinCountDown.ForeColor = System.Drawing.Color.Cyan;
            this.lblNewMinCountDown.Location = new System.Drawing.Point(383, 239);
            this.lblNewMinCountDown.Name = "lblNewMinCountDown";
            this.lblNewMinCountDown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNewMinCountDown.Size = new System.Drawing.Size(27, 19);
            this.lblNewMinCountDown.TabIndex = 132;
            this.lblNewMinCountDown.Text = "55";
            this.lblNewMinCountDown.Visible = false;
            // 
            // lblWaitingForNewMin
            // 
            this.lblWaitingForNewMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWaitingForNewMin.AutoSize = true;
            this.lblWaitingForNewMin.BackColor = System.Drawing.Color.Black;
            this.lblWaitingForNewMin.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblWaitingForNewMin.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaitingForNewMin.ForeColor = System.Drawing.Color.Violet;
            this.lblWaitingForNewMin.Location = new System.Drawing.Point(67, 239);
            this.lblWaitingForNewMin.Name = "lblWaitingForNewMin";
            this.lblWaitingForNewMin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblWaitingForNewMin.Size = new System.Drawing.Size(290, 19);
            this.lblWaitingForNewMin.TabIndex = 131;
            this.lblWaitingForNewMin.Text = "Waiting for reset to exit clock mode ...";
            this.lblWaitingForNewMin.Visible = false;
            // 
            // lblCurrTime
            // 
            this.lblCurrTime.AutoSize = true;
            this.lblCurrTime.ForeColor = System.Drawing.Color.Cyan;
            this.lblCurrTime.Location = new System.Drawing.Point(327, 90);
            this.lblCurrTime.Name = "lblCurrTime";
            this.lblCurrTime.Size = new System.Drawing.Size(87, 19);
            this.lblCurrTime.TabIndex = 133;
            this.lblCurrTime.Text = "hh:mm:ss";
            this.lblCurrTime.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnStartStopClockRd
            // 
            this.btnStartStopClockRd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartStopClockRd.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.btnStartStopClockRd.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStartStopClockRd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnStartStopClockRd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnStartStopClockRd.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartStopClockRd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStartStopClockRd.Location = new System.Drawing.Point(492, 90);
            this.btnStartStopClockRd.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.btnStartStopClockRd.Name = "btnStartStopClockRd";
            this.btnStartStopClockRd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnStartStopClockRd.Size = new System.Drawing.Size(106, 47);
            this.btnStartStopClockRd.TabIndex = 134;
            this.btnStartStopClockRd.Text = "Start Clock Read";
            this.btnStartStopClockRd.UseVisualStyleBackColor = false;
            this.btnStartStopClockRd.Click += new System.EventHandler(this.btnStartStopClockRd_Click);
            // 
            // txtNodeNumber
            // 
            this.txtNodeNumber.BackColor = System.Drawing.Color.MidnightBlue;
            this.txtNodeNumber.ForeColor = System.Drawing.Color.Cyan;
            this.txtNodeNumber.Location = new System.Drawing.Point(503, 189);
            this.txtNodeNumber.MaxLength = 2;
            this.txtNodeNumber.Name = "txtNodeNumber";
            this.txtNodeNumber.Size = new System.Drawing.Size(30, 26);
            this.txtNodeNumber.TabIndex = 3;
            this.txtNodeNumber.Text = "13";
            this.txtNodeNumber.TextChanged += new System.EventHandler(this.txtNodeNumber_TextChanged);
            // 
            // lblLastAutoClockSetTime
            // 
            this.lblLastAutoClockSetTime.AutoSize = true;
            this.lblLastAutoClockSetTime.BackColor = System.Drawing.Color.Black;
            this.lblLastAutoClockSetTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLastAutoClockSetTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastAutoClockSetTime.ForeColor = System.Drawing.Color.Cyan;
            this.lblLastAutoClockSetTime.Location = new System.Drawing.Point(238, 153);
            this.lblLastAutoClockSetTime.Name = "lblLastAutoClockSetTime";
            this.lblLastAutoClockSetTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLastAutoClockSetTime.Size = new System.Drawing.Size(87, 19);
            this.lblLastAutoClockSetTime.TabIndex = 136;
            this.lblLastAutoClockSetTime.Text = "hh:mm:ss";
            this.lblLastAutoClockSetTime.Visible = false;
            // 
            // lblLastAutoClockSetLbl
            // 
            this.lblLastAutoClockSetLbl.AutoSize = true;
            this.lblLastAutoClockSetLbl.BackColor = System.Drawing.Color.Black;
            this.lblLastAutoClockSetLbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLastAutoClockSetLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastAutoClockSetLbl.ForeColor = System.Drawing.Color.Yellow;
            this.lblLastAutoClockSetLbl.Location = new System.Drawing.Point(17, 153);
            this.lblLastAutoClockSetLbl.Name = "lblLastAutoClockSetLbl";
            this.lblLastAutoClockSetLbl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLastAutoClockSetLbl.Size = new System.Drawing.Size(215, 19);
            this.lblLastAutoClockSetLbl.TabIndex = 135;
            this.lblLastAutoClockSetLbl.Text = "Date/Time of Last Auto Set:";
            this.lblLastAutoClockSetLbl.Visible = false;
            // 
            // lblZoneHrOffsetLbl
            // 
            this.lblZoneHrOffsetLbl.AutoSize = true;
            this.lblZoneHrOffsetLbl.BackColor = System.Drawing.Color.Black;
            this.lblZoneHrOffsetLbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblZoneHrOffsetLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoneHrOffsetLbl.ForeColor = System.Drawing.Color.Yellow;
            this.lblZoneHrOffsetLbl.Location = new System.Drawing.Point(17, 109);
            this.lblZoneHrOffsetLbl.Name = "lblZoneHrOffsetLbl";
            this.lblZoneHrOffsetLbl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblZoneHrOffsetLbl.Size = new System.Drawing.Size(141, 19);
            this.lblZoneHrOffsetLbl.TabIndex = 137;
            this.lblZoneHrOffsetLbl.Text = "Zone Offset (hrs):";
            this.lblZoneHrOffsetLbl.Visible = false;
            // 
            // chkBxBypassDatabase
            // 
            this.chkBxBypassDatabase.AutoSize = true;
            this.chkBxBypassDatabase.ForeColor = System.Drawing.Color.Gainsboro;
            this.chkBxBypassDatabase.Location = new System.Drawing.Point(663, 299);
            this.chkBxBypassDatabase.Name = "chkBxBypassDatabase";
            this.chkBxBypassDatabase.Size = new System.Drawing.Size(221, 23);
            this.chkBxBypassDatabase.TabIndex = 139;
            this.chkBxBypassDatabase.Text = "Bypass Database Access";
            this.chkBxBypassDatabase.UseVisualStyleBackColor = true;
            this.chkBxBypassDatabase.CheckedChanged += new System.EventHandler(this.chkBxBypassDatabase_CheckedChanged);
            // 
            // chkBxLocalTime
            // 
            this.chkBxLocalTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBxLocalTime.ForeColor = System.Drawing.Color.OrangeRed;
            this.chkBxLocalTime.Location = new System.Drawing.Point(490, 20);
            this.chkBxLocalTime.Name = "chkBxLocalTime";
            this.chkBxLocalTime.Size = new System.Drawing.Size(111, 48);
            this.chkBxLocalTime.TabIndex = 4;
            this.chkBxLocalTime.Text = "Local Time";
            this.chkBxLocalTime.UseVisualStyleBackColor = true;
            this.chkBxLocalTime.CheckedChanged += new System.EventHandler(this.chkBxLocalTime_CheckedChanged);
            // 
            // grpBxTime
            // 
            this.grpBxTime.Controls.Add(this.lblToBeSentToReceiver);
            this.grpBxTime.Controls.Add(this.lblPCZoneOffset);
            this.grpBxTime.Controls.Add(this.lblPCZoneOffsetLbl);
            this.grpBxTime.Controls.Add(this.lblReadFromReceiver);
            this.grpBxTime.Controls.Add(this.lblUTC);
            this.grpBxTime.Controls.Add(this.chkBxLocalTime);
            this.grpBxTime.Controls.Add(this.lblLastAutoClockSetLbl);
            this.grpBxTime.Controls.Add(this.lblZoneHrOffset);
            this.grpBxTime.Controls.Add(this.lblCurrTime);
            this.grpBxTime.Controls.Add(this.lblLastAutoClockSetTime);
            this.grpBxTime.Controls.Add(this.lblZoneHrOffsetLbl);
            this.grpBxTime.Controls.Add(this.btnSetClock);
            this.grpBxTime.Controls.Add(this.btnStartStopClockRd);
            this.grpBxTime.Controls.Add(this.lblCurrDateTimeLbl);
            this.grpBxTime.Controls.Add(this.lblCurrDate);
            this.grpBxTime.Controls.Add(this.lblDateRetrievallbl);
            this.grpBxTime.Controls.Add(this.lblDate);
            this.grpBxTime.Controls.Add(this.lblTime);
            this.grpBxTime.ForeColor = System.Drawing.Color.Orange;
            this.grpBxTime.Location = new System.Drawing.Point(25, 261);
            this.grpBxTime.Name = "grpBxTime";
            this.grpBxTime.Size = new System.Drawing.Size(606, 194);
            this.grpBxTime.TabIndex = 141;
            this.grpBxTime.TabStop = false;
            this.grpBxTime.Text = "Time";
            // 
            // lblToBeSentToReceiver
            // 
            this.lblToBeSentToReceiver.BackColor = System.Drawing.Color.Black;
            this.lblToBeSentToReceiver.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblToBeSentToReceiver.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToBeSentToReceiver.ForeColor = System.Drawing.Color.Orange;
            this.lblToBeSentToReceiver.Location = new System.Drawing.Point(273, 57);
            this.lblToBeSentToReceiver.Name = "lblToBeSentToReceiver";
            this.lblToBeSentToReceiver.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblToBeSentToReceiver.Size = new System.Drawing.Size(199, 28);
            this.lblToBeSentToReceiver.TabIndex = 145;
            this.lblToBeSentToReceiver.Text = "Value To be Sent to Receiver with Configuration";
            this.lblToBeSentToReceiver.Visible = false;
            // 
            // lblPCZoneOffset
            // 
            this.lblPCZoneOffset.AutoSize = true;
            this.lblPCZoneOffset.ForeColor = System.Drawing.Color.Cyan;
            this.lblPCZoneOffset.Location = new System.Drawing.Point(234, 53);
            this.lblPCZoneOffset.Name = "lblPCZoneOffset";
            this.lblPCZoneOffset.Size = new System.Drawing.Size(18, 19);
            this.lblPCZoneOffset.TabIndex = 144;
            this.lblPCZoneOffset.Text = "0";
            // 
            // lblPCZoneOffsetLbl
            // 
            this.lblPCZoneOffsetLbl.AutoSize = true;
            this.lblPCZoneOffsetLbl.BackColor = System.Drawing.Color.Black;
            this.lblPCZoneOffsetLbl.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPCZoneOffsetLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPCZoneOffsetLbl.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblPCZoneOffsetLbl.Location = new System.Drawing.Point(17, 53);
            this.lblPCZoneOffsetLbl.Name = "lblPCZoneOffsetLbl";
            this.lblPCZoneOffsetLbl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPCZoneOffsetLbl.Size = new System.Drawing.Size(168, 19);
            this.lblPCZoneOffsetLbl.TabIndex = 143;
            this.lblPCZoneOffsetLbl.Text = "PC Zone Offset (hrs):";
            this.lblPCZoneOffsetLbl.Visible = false;
            // 
            // lblReadFromReceiver
            // 
            this.lblReadFromReceiver.BackColor = System.Drawing.Color.Black;
            this.lblReadFromReceiver.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblReadFromReceiver.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadFromReceiver.ForeColor = System.Drawing.Color.Orange;
            this.lblReadFromReceiver.Location = new System.Drawing.Point(273, 108);
            this.lblReadFromReceiver.Name = "lblReadFromReceiver";
            this.lblReadFromReceiver.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblReadFromReceiver.Size = new System.Drawing.Size(150, 29);
            this.lblReadFromReceiver.TabIndex = 142;
            this.lblReadFromReceiver.Text = "Value Read From Receiver Configuration";
            this.lblReadFromReceiver.Visible = false;
            // 
            // lblUTC
            // 
            this.lblUTC.AutoSize = true;
            this.lblUTC.BackColor = System.Drawing.Color.Black;
            this.lblUTC.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUTC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUTC.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblUTC.Location = new System.Drawing.Point(417, 34);
            this.lblUTC.Name = "lblUTC";
            this.lblUTC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblUTC.Size = new System.Drawing.Size(43, 19);
            this.lblUTC.TabIndex = 141;
            this.lblUTC.Text = "UTC";
            // 
            // lblZoneHrOffset
            // 
            this.lblZoneHrOffset.AutoSize = true;
            this.lblZoneHrOffset.ForeColor = System.Drawing.Color.Cyan;
            this.lblZoneHrOffset.Location = new System.Drawing.Point(234, 108);
            this.lblZoneHrOffset.Name = "lblZoneHrOffset";
            this.lblZoneHrOffset.Size = new System.Drawing.Size(18, 19);
            this.lblZoneHrOffset.TabIndex = 138;
            this.lblZoneHrOffset.Text = "0";
            // 
            // pictureLogo
            // 
            this.pictureLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureLogo.BackgroundImage")));
            this.pictureLogo.Location = new System.Drawing.Point(574, 37);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(320, 151);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureLogo.TabIndex = 142;
            this.pictureLogo.TabStop = false;
            // 
            // frmSonicConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(906, 538);
            this.Controls.Add(this.grpBxTime);
            this.Controls.Add(this.chkBxBypassDatabase);
            this.Controls.Add(this.txtNodeNumber);
            this.Controls.Add(this.lblBatt);
            this.Controls.Add(this.btnGetNewSerNo);
            this.Controls.Add(this.lblWaitingForNewMin);
            this.Controls.Add(this.lblNewMinCountDown);
            this.Controls.Add(this.btnViewData);
            this.Controls.Add(this.grpBxTemperature);
            this.Controls.Add(this.txtBxSerPrefix);
            this.Controls.Add(this.grpBxPressure);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblDspVers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblComma2);
            this.Controls.Add(this.txtNodeName);
            this.Controls.Add(this.lblComma1);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblSystemName);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.lblFileFormatVer);
            this.Controls.Add(this.lblFirmwareVer);
            this.Controls.Add(this.txtSerNum);
            this.Controls.Add(this.lblRecSerNum);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtSite);
            this.Controls.Add(this.lblSite);
            this.Controls.Add(this.pictureLogo);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSonicConfig";
            this.Text = "GALVEFEN Trident Receiver: SR3000, SR3001, SR3017 or SR5000 - Edit  Configuration";
            this.grpBxPressure.ResumeLayout(false);
            this.grpBxPressure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPressure)).EndInit();
            this.grpBxTemperature.ResumeLayout(false);
            this.grpBxTemperature.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTemp)).EndInit();
            this.grpBxTime.ResumeLayout(false);
            this.grpBxTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button btnSetClock;
        public System.Windows.Forms.Label lblDateRetrievallbl;
        private System.Windows.Forms.Label lblSite;
        private System.Windows.Forms.TextBox txtSite;
        public System.Windows.Forms.Button btnSend;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblRecSerNum;
        private System.Windows.Forms.Label lblFirmwareVer;
        private System.Windows.Forms.Label lblFileFormatVer;
        public System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.Label lblSystemName;
        private System.Windows.Forms.TextBox txtUser;
        public System.Windows.Forms.Label lblComma1;
        private System.Windows.Forms.TextBox txtNodeName;
        public System.Windows.Forms.Label lblComma2;
        public System.Windows.Forms.Label lblTime;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDspVers;
        public System.Windows.Forms.TextBox txtSerNum;
        public System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblCurrDate;
        private System.Windows.Forms.Label lblCurrDateTimeLbl;
        private System.Windows.Forms.Label lblPressPSIA;
        private System.Windows.Forms.GroupBox grpBxPressure;
        public System.Windows.Forms.TextBox txtBxSerPrefix;
        private System.Windows.Forms.GroupBox grpBxTemperature;
        private System.Windows.Forms.Label lblTmpUnits;
        private System.Windows.Forms.Label lblTmp;
        private System.Windows.Forms.Label lblPressure;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.NumericUpDown numUpDnPressure;
        private System.Windows.Forms.NumericUpDown numUpDnTemp;
        private System.Windows.Forms.Label lblAdjustPress;
        private System.Windows.Forms.Label lblAdjustedPres;
        private System.Windows.Forms.Label PressAdjusted;
        private System.Windows.Forms.Label lblAdjustTemp;
        private System.Windows.Forms.Label lblAdjustedTemp;
        private System.Windows.Forms.Label AdjustedTemp;
        private System.Windows.Forms.Button btnViewData;
        private System.Windows.Forms.Button btnGetNewSerNo;
        private System.Windows.Forms.Label lblBatt;
        public System.Windows.Forms.Label lblNewMinCountDown;
        public System.Windows.Forms.Label lblWaitingForNewMin;
        private System.Windows.Forms.Label lblCurrTime;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Button btnStartStopClockRd;
        private System.Windows.Forms.TextBox txtNodeNumber;
        public System.Windows.Forms.Label lblLastAutoClockSetTime;
        public System.Windows.Forms.Label lblLastAutoClockSetLbl;
        public System.Windows.Forms.Label lblZoneHrOffsetLbl;
        private System.Windows.Forms.CheckBox chkBxBypassDatabase;
        private System.Windows.Forms.CheckBox chkBxLocalTime;
        private System.Windows.Forms.GroupBox grpBxTime;
        public System.Windows.Forms.Label lblReadFromReceiver;
        public System.Windows.Forms.Label lblUTC;
        private System.Windows.Forms.Label lblZoneHrOffset;
        public System.Windows.Forms.Label lblToBeSentToReceiver;
        private System.Windows.Forms.Label lblPCZoneOffset;
        public System.Windows.Forms.Label lblPCZoneOffsetLbl;
        private System.Windows.Forms.PictureBox pictureLogo;
    }
}
