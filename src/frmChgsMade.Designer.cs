namespace GALVEFEN.WinSonicRec;

public class frmChgsMade : global::System.Windows.Forms.Form
{
	private global::System.Windows.Forms.Label lblChgsMade;

	public global::System.Windows.Forms.Button cmdCancel;

	public global::System.Windows.Forms.Button cmdSend;

	public bool fContinue;

	private global::System.ComponentModel.IContainer components = null;

	public frmChgsMade()
	{
		fContinue = false;
		InitializeComponent();
	}

	private void cmdCancel_Click(object sender, global::System.EventArgs e)
	{
		fContinue = false;
		Close();
	}

	private void cmdSend_Click(object sender, global::System.EventArgs e)
	{
		fContinue = true;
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
		global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmChgsMade));
		lblChgsMade = new global::System.Windows.Forms.Label();
		cmdCancel = new global::System.Windows.Forms.Button();
		cmdSend = new global::System.Windows.Forms.Button();
		SuspendLayout();
		lblChgsMade.Location = new global::System.Drawing.Point(12, 54);
		lblChgsMade.Name = "lblChgsMade";
		lblChgsMade.Size = new global::System.Drawing.Size(449, 64);
		lblChgsMade.TabIndex = 0;
		lblChgsMade.Text = "Changes were made but not sent. Are you sure you want to continue?";
		cmdCancel.AutoSize = true;
		cmdCancel.BackColor = global::System.Drawing.Color.Red;
		cmdCancel.Cursor = global::System.Windows.Forms.Cursors.Default;
		cmdCancel.Font = new global::System.Drawing.Font("Arial", 12f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		cmdCancel.ForeColor = global::System.Drawing.SystemColors.ControlText;
		cmdCancel.Location = new global::System.Drawing.Point(275, 147);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
		cmdCancel.Size = new global::System.Drawing.Size(200, 55);
		cmdCancel.TabIndex = 65;
		cmdCancel.Text = "&Cancel";
		cmdCancel.UseVisualStyleBackColor = false;
		cmdCancel.Click += new global::System.EventHandler(cmdCancel_Click);
		cmdSend.AutoSize = true;
		cmdSend.BackColor = global::System.Drawing.Color.LimeGreen;
		cmdSend.Cursor = global::System.Windows.Forms.Cursors.Default;
		cmdSend.Font = new global::System.Drawing.Font("Arial", 12f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		cmdSend.ForeColor = global::System.Drawing.SystemColors.ControlText;
		cmdSend.Location = new global::System.Drawing.Point(16, 147);
		cmdSend.Name = "cmdSend";
		cmdSend.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
		cmdSend.Size = new global::System.Drawing.Size(200, 55);
		cmdSend.TabIndex = 66;
		cmdSend.Text = "&Ok";
		cmdSend.UseVisualStyleBackColor = false;
		cmdSend.Click += new global::System.EventHandler(cmdSend_Click);
		base.AutoScaleDimensions = new global::System.Drawing.SizeF(10f, 19f);
		base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		BackColor = global::System.Drawing.Color.Black;
		base.ClientSize = new global::System.Drawing.Size(487, 214);
		base.Controls.Add(cmdSend);
		base.Controls.Add(cmdCancel);
		base.Controls.Add(lblChgsMade);
		base.Font = new global::System.Drawing.Font("Arial", 12f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		ForeColor = global::System.Drawing.Color.Yellow;
		base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.Margin = new global::System.Windows.Forms.Padding(4);
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "frmChgsMade";
		base.Text = "Changes Made";
		ResumeLayout(false);
		PerformLayout();
	}
}
