namespace GALVEFEN.WinSonicRec;

public class frmAddlData : global::System.Windows.Forms.Form
{
	private global::System.Windows.Forms.Label lblJobNum;

	private global::System.Windows.Forms.Label lblSensitivity;

	private global::System.Windows.Forms.Label lblNotes;

	public global::System.Windows.Forms.Button cmdSend;

	public global::System.Windows.Forms.TextBox txtJobNum;

	public global::System.Windows.Forms.TextBox txtSensitivity;

	public global::System.Windows.Forms.TextBox txtNotes;

	private global::System.Windows.Forms.Label lblCustomer;

	private global::System.Windows.Forms.Label lblRecModel;

	private global::System.Windows.Forms.Label lblBrdNum;

	private global::System.Windows.Forms.Label lblThreshold;

	private global::System.Windows.Forms.Label lblHydrophoneNum;

	private global::System.Windows.Forms.Label lblSigStr;

	private global::System.Windows.Forms.Label lblClockFreg;

	private global::System.Windows.Forms.Label lblEsdPaint;

	public global::System.Windows.Forms.TextBox txtCustomer;

	public global::System.Windows.Forms.TextBox txtThreshold;

	public global::System.Windows.Forms.TextBox txtSigStr;

	public global::System.Windows.Forms.TextBox txtRecModel;

	public global::System.Windows.Forms.TextBox txtBrdNum;

	public global::System.Windows.Forms.TextBox txtHydroPartNum;

	public global::System.Windows.Forms.TextBox txtClockFreq;

	private global::System.Windows.Forms.RadioButton radioBtnEsdYes;

	private global::System.Windows.Forms.RadioButton radioBtnEsdNo;

	private global::System.ComponentModel.IContainer components = null;

	public frmAddlData()
	{
		InitializeComponent();
	}

	private void cmdSend_Click(object sender, global::System.EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmAddlData));
		lblJobNum = new global::System.Windows.Forms.Label();
		lblSensitivity = new global::System.Windows.Forms.Label();
		lblNotes = new global::System.Windows.Forms.Label();
		txtJobNum = new global::System.Windows.Forms.TextBox();
		txtSensitivity = new global::System.Windows.Forms.TextBox();
		txtNotes = new global::System.Windows.Forms.TextBox();
		cmdSend = new global::System.Windows.Forms.Button();
		lblCustomer = new global::System.Windows.Forms.Label();
		lblRecModel = new global::System.Windows.Forms.Label();
		lblBrdNum = new global::System.Windows.Forms.Label();
		lblThreshold = new global::System.Windows.Forms.Label();
		lblHydrophoneNum = new global::System.Windows.Forms.Label();
		lblSigStr = new global::System.Windows.Forms.Label();
		lblClockFreg = new global::System.Windows.Forms.Label();
		lblEsdPaint = new global::System.Windows.Forms.Label();
		txtCustomer = new global::System.Windows.Forms.TextBox();
		txtThreshold = new global::System.Windows.Forms.TextBox();
		txtSigStr = new global::System.Windows.Forms.TextBox();
		txtRecModel = new global::System.Windows.Forms.TextBox();
		txtBrdNum = new global::System.Windows.Forms.TextBox();
		txtHydroPartNum = new global::System.Windows.Forms.TextBox();
		txtClockFreq = new global::System.Windows.Forms.TextBox();
		radioBtnEsdYes = new global::System.Windows.Forms.RadioButton();
		radioBtnEsdNo = new global::System.Windows.Forms.RadioButton();
		SuspendLayout();
		lblJobNum.AutoSize = true;
		lblJobNum.Location = new global::System.Drawing.Point(27, 22);
		lblJobNum.Name = "lblJobNum";
		lblJobNum.Size = new global::System.Drawing.Size(109, 19);
		lblJobNum.TabIndex = 0;
		lblJobNum.Text = "Job Number:";
		lblSensitivity.AutoSize = true;
		lblSensitivity.Location = new global::System.Drawing.Point(27, 194);
		lblSensitivity.Name = "lblSensitivity";
		lblSensitivity.Size = new global::System.Drawing.Size(94, 19);
		lblSensitivity.TabIndex = 1;
		lblSensitivity.Text = "Sensitivity:";
		lblNotes.AutoSize = true;
		lblNotes.Location = new global::System.Drawing.Point(27, 239);
		lblNotes.Name = "lblNotes";
		lblNotes.Size = new global::System.Drawing.Size(60, 19);
		lblNotes.TabIndex = 2;
		lblNotes.Text = "Notes:";
		txtJobNum.Location = new global::System.Drawing.Point(170, 19);
		txtJobNum.Name = "txtJobNum";
		txtJobNum.Size = new global::System.Drawing.Size(129, 26);
		txtJobNum.TabIndex = 3;
		txtSensitivity.Location = new global::System.Drawing.Point(170, 191);
		txtSensitivity.Name = "txtSensitivity";
		txtSensitivity.Size = new global::System.Drawing.Size(129, 26);
		txtSensitivity.TabIndex = 4;
		txtNotes.Location = new global::System.Drawing.Point(143, 236);
		txtNotes.Multiline = true;
		txtNotes.Name = "txtNotes";
		txtNotes.Size = new global::System.Drawing.Size(632, 59);
		txtNotes.TabIndex = 5;
		cmdSend.AutoSize = true;
		cmdSend.BackColor = global::System.Drawing.Color.LimeGreen;
		cmdSend.Cursor = global::System.Windows.Forms.Cursors.Default;
		cmdSend.Font = new global::System.Drawing.Font("Arial", 12f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		cmdSend.ForeColor = global::System.Drawing.SystemColors.ControlText;
		cmdSend.Location = new global::System.Drawing.Point(314, 317);
		cmdSend.Name = "cmdSend";
		cmdSend.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
		cmdSend.Size = new global::System.Drawing.Size(200, 55);
		cmdSend.TabIndex = 67;
		cmdSend.Text = "&Ok";
		cmdSend.UseVisualStyleBackColor = false;
		cmdSend.Click += new global::System.EventHandler(cmdSend_Click);
		lblCustomer.AutoSize = true;
		lblCustomer.Location = new global::System.Drawing.Point(27, 65);
		lblCustomer.Name = "lblCustomer";
		lblCustomer.Size = new global::System.Drawing.Size(90, 19);
		lblCustomer.TabIndex = 68;
		lblCustomer.Text = "Customer:";
		lblRecModel.AutoSize = true;
		lblRecModel.Location = new global::System.Drawing.Point(362, 22);
		lblRecModel.Name = "lblRecModel";
		lblRecModel.Size = new global::System.Drawing.Size(132, 19);
		lblRecModel.TabIndex = 69;
		lblRecModel.Text = "Receiver Model:";
		lblBrdNum.AutoSize = true;
		lblBrdNum.Location = new global::System.Drawing.Point(362, 65);
		lblBrdNum.Name = "lblBrdNum";
		lblBrdNum.Size = new global::System.Drawing.Size(127, 19);
		lblBrdNum.TabIndex = 70;
		lblBrdNum.Text = "Board Number:";
		lblThreshold.AutoSize = true;
		lblThreshold.Location = new global::System.Drawing.Point(27, 108);
		lblThreshold.Name = "lblThreshold";
		lblThreshold.Size = new global::System.Drawing.Size(93, 19);
		lblThreshold.TabIndex = 71;
		lblThreshold.Text = "Threshold:";
		lblHydrophoneNum.AutoSize = true;
		lblHydrophoneNum.Location = new global::System.Drawing.Point(362, 108);
		lblHydrophoneNum.Name = "lblHydrophoneNum";
		lblHydrophoneNum.Size = new global::System.Drawing.Size(159, 19);
		lblHydrophoneNum.TabIndex = 72;
		lblHydrophoneNum.Text = "Hydrophone Part #:";
		lblSigStr.AutoSize = true;
		lblSigStr.Location = new global::System.Drawing.Point(27, 151);
		lblSigStr.Name = "lblSigStr";
		lblSigStr.Size = new global::System.Drawing.Size(133, 19);
		lblSigStr.TabIndex = 73;
		lblSigStr.Text = "Signal Strength:";
		lblClockFreg.AutoSize = true;
		lblClockFreg.Location = new global::System.Drawing.Point(362, 151);
		lblClockFreg.Name = "lblClockFreg";
		lblClockFreg.Size = new global::System.Drawing.Size(98, 19);
		lblClockFreg.TabIndex = 74;
		lblClockFreg.Text = "Clock Freq:";
		lblEsdPaint.AutoSize = true;
		lblEsdPaint.Location = new global::System.Drawing.Point(362, 194);
		lblEsdPaint.Name = "lblEsdPaint";
		lblEsdPaint.Size = new global::System.Drawing.Size(92, 19);
		lblEsdPaint.TabIndex = 75;
		lblEsdPaint.Text = "ESD Paint:";
		txtCustomer.Location = new global::System.Drawing.Point(170, 62);
		txtCustomer.Name = "txtCustomer";
		txtCustomer.Size = new global::System.Drawing.Size(186, 26);
		txtCustomer.TabIndex = 76;
		txtThreshold.Location = new global::System.Drawing.Point(170, 105);
		txtThreshold.Name = "txtThreshold";
		txtThreshold.Size = new global::System.Drawing.Size(101, 26);
		txtThreshold.TabIndex = 77;
		txtSigStr.Location = new global::System.Drawing.Point(170, 148);
		txtSigStr.Name = "txtSigStr";
		txtSigStr.Size = new global::System.Drawing.Size(101, 26);
		txtSigStr.TabIndex = 78;
		txtRecModel.Location = new global::System.Drawing.Point(527, 19);
		txtRecModel.Name = "txtRecModel";
		txtRecModel.Size = new global::System.Drawing.Size(129, 26);
		txtRecModel.TabIndex = 79;
		txtBrdNum.Location = new global::System.Drawing.Point(527, 62);
		txtBrdNum.Name = "txtBrdNum";
		txtBrdNum.Size = new global::System.Drawing.Size(129, 26);
		txtBrdNum.TabIndex = 80;
		txtHydroPartNum.Location = new global::System.Drawing.Point(527, 105);
		txtHydroPartNum.Name = "txtHydroPartNum";
		txtHydroPartNum.Size = new global::System.Drawing.Size(129, 26);
		txtHydroPartNum.TabIndex = 81;
		txtClockFreq.Location = new global::System.Drawing.Point(527, 148);
		txtClockFreq.Name = "txtClockFreq";
		txtClockFreq.Size = new global::System.Drawing.Size(129, 26);
		txtClockFreq.TabIndex = 82;
		radioBtnEsdYes.AutoSize = true;
		radioBtnEsdYes.Location = new global::System.Drawing.Point(527, 192);
		radioBtnEsdYes.Name = "radioBtnEsdYes";
		radioBtnEsdYes.Size = new global::System.Drawing.Size(54, 23);
		radioBtnEsdYes.TabIndex = 83;
		radioBtnEsdYes.TabStop = true;
		radioBtnEsdYes.Text = "Yes";
		radioBtnEsdYes.UseVisualStyleBackColor = true;
		radioBtnEsdNo.AutoSize = true;
		radioBtnEsdNo.Location = new global::System.Drawing.Point(607, 192);
		radioBtnEsdNo.Name = "radioBtnEsdNo";
		radioBtnEsdNo.Size = new global::System.Drawing.Size(49, 23);
		radioBtnEsdNo.TabIndex = 84;
		radioBtnEsdNo.TabStop = true;
		radioBtnEsdNo.Text = "No";
		radioBtnEsdNo.UseVisualStyleBackColor = true;
		base.AutoScaleDimensions = new global::System.Drawing.SizeF(10f, 19f);
		base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new global::System.Drawing.Size(829, 384);
		base.Controls.Add(radioBtnEsdNo);
		base.Controls.Add(radioBtnEsdYes);
		base.Controls.Add(txtClockFreq);
		base.Controls.Add(txtHydroPartNum);
		base.Controls.Add(txtBrdNum);
		base.Controls.Add(txtRecModel);
		base.Controls.Add(txtSigStr);
		base.Controls.Add(txtThreshold);
		base.Controls.Add(txtCustomer);
		base.Controls.Add(lblEsdPaint);
		base.Controls.Add(lblClockFreg);
		base.Controls.Add(lblSigStr);
		base.Controls.Add(lblHydrophoneNum);
		base.Controls.Add(lblThreshold);
		base.Controls.Add(lblBrdNum);
		base.Controls.Add(lblRecModel);
		base.Controls.Add(lblCustomer);
		base.Controls.Add(cmdSend);
		base.Controls.Add(txtNotes);
		base.Controls.Add(txtSensitivity);
		base.Controls.Add(txtJobNum);
		base.Controls.Add(lblNotes);
		base.Controls.Add(lblSensitivity);
		base.Controls.Add(lblJobNum);
		base.Font = new global::System.Drawing.Font("Arial", 12f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.Margin = new global::System.Windows.Forms.Padding(5);
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "frmAddlData";
		base.Text = "Additional Information for the Database";
		ResumeLayout(false);
		PerformLayout();
	}
}
