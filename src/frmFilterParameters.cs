/*
 * Loads four filter settings from the registry into the dialog when it is built, and writes all
 * four back only when OK is pressed. Both the constructor and OK open the same settings key
 * through SettingsKey, which creates any missing level. The two periods are kept as
 * invariant-culture decimal text so that reading and writing round-trip, and the two flags are
 * kept as "T" or "F".
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// Edits the simple filtering parameters that frmLogging reads under HKCU\Software\GarvaRio,
    /// Inc\SR Series\Settings: the reflection and infrequent filters ("T" or "F") and their periods
    /// in seconds (invariant decimal text). OK saves them; Cancel leaves them.
    /// </summary>
    public class frmFilterParameters : Form
    {
        private CheckBox chkBxReflectionFilter;
        private CheckBox chkBxInfrequentFilter;
        private NumericUpDown numReflectionPrd;
        private NumericUpDown numInfrequentPrd;
        private Label lblReflectionPrd;
        private Label lblInfrequentPrd;
        private Button cmdOk;
        private Button cmdCancel;

        public frmFilterParameters()
        {
            InitializeComponent();
            RegistryKey settingsKey = SettingsKey();
            try
            {
                // Any stored text containing "T" counts as on. With no value stored, the
                // reflection filter defaults to on and the infrequent filter to off.
                chkBxReflectionFilter.Checked = ((string)settingsKey.GetValue("ReflectionFilter", "T")).Contains("T");
                chkBxInfrequentFilter.Checked = ((string)settingsKey.GetValue("InfrequentFilter", "F")).Contains("T");
                // A stored period above 86400, the Maximum of both boxes, makes the Value setter
                // throw; that is caught below, and the fields after the failing one keep their
                // designer values.
                numReflectionPrd.Value = Convert.ToDecimal(settingsKey.GetValue("ReflectionFilterPrd", "0.275"), CultureInfo.InvariantCulture);
                numInfrequentPrd.Value = Convert.ToDecimal(settingsKey.GetValue("InfrequentFilterPrd", "600"), CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Filter Parameters 100 - Loading data from registry: " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
            // The key is closed after the try, so it is also closed when a value fails to load.
            settingsKey.Close();
        }

        private static RegistryKey SettingsKey()
        {
            RegistryKey softwareKey = Registry.CurrentUser.OpenSubKey("Software", true);
            // CreateSubKey opens each level or creates it, so the first run on a machine starts
            // with an empty key and the defaults above.
            return softwareKey.CreateSubKey("GarvaRio, Inc").CreateSubKey("SR Series").CreateSubKey("Settings");
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            RegistryKey settingsKey = SettingsKey();
            settingsKey.SetValue("ReflectionFilter", chkBxReflectionFilter.Checked ? "T" : "F");
            settingsKey.SetValue("InfrequentFilter", chkBxInfrequentFilter.Checked ? "T" : "F");
            // Invariant culture writes 0.275 as "0.275" on any locale, which matches the invariant
            // parse in the constructor.
            settingsKey.SetValue("ReflectionFilterPrd", numReflectionPrd.Value.ToString(CultureInfo.InvariantCulture));
            settingsKey.SetValue("InfrequentFilterPrd", numInfrequentPrd.Value.ToString(CultureInfo.InvariantCulture));
            settingsKey.Close();
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written, so the registry keeps the values it had.
            Close();
        }

        private void InitializeComponent()
        {
            this.chkBxReflectionFilter = new System.Windows.Forms.CheckBox();
            this.chkBxInfrequentFilter = new System.Windows.Forms.CheckBox();
            this.numReflectionPrd = new System.Windows.Forms.NumericUpDown();
            this.numInfrequentPrd = new System.Windows.Forms.NumericUpDown();
            this.lblReflectionPrd = new System.Windows.Forms.Label();
            this.lblInfrequentPrd = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numReflectionPrd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInfrequentPrd)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBxReflectionFilter
            // 
            this.chkBxReflectionFilter.AutoSize = true;
            this.chkBxReflectionFilter.ForeColor = System.Drawing.Color.Yellow;
            this.chkBxReflectionFilter.Location = new System.Drawing.Point(20, 20);
            this.chkBxReflectionFilter.Name = "chkBxReflectionFilter";
            this.chkBxReflectionFilter.TabIndex = 0;
            this.chkBxReflectionFilter.Text = "Filter reflections";
            // 
            // lblReflectionPrd
            // 
            this.lblReflectionPrd.AutoSize = true;
            this.lblReflectionPrd.ForeColor = System.Drawing.Color.Yellow;
            this.lblReflectionPrd.Location = new System.Drawing.Point(40, 55);
            this.lblReflectionPrd.Name = "lblReflectionPrd";
            this.lblReflectionPrd.Text = "Reflection period (seconds):";
            // 
            // numReflectionPrd
            // 
            this.numReflectionPrd.DecimalPlaces = 3;
            this.numReflectionPrd.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.numReflectionPrd.Location = new System.Drawing.Point(300, 53);
            this.numReflectionPrd.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numReflectionPrd.Name = "numReflectionPrd";
            this.numReflectionPrd.Size = new System.Drawing.Size(110, 26);
            this.numReflectionPrd.TabIndex = 1;
            // 
            // chkBxInfrequentFilter
            // 
            this.chkBxInfrequentFilter.AutoSize = true;
            this.chkBxInfrequentFilter.ForeColor = System.Drawing.Color.Yellow;
            this.chkBxInfrequentFilter.Location = new System.Drawing.Point(20, 95);
            this.chkBxInfrequentFilter.Name = "chkBxInfrequentFilter";
            this.chkBxInfrequentFilter.TabIndex = 2;
            this.chkBxInfrequentFilter.Text = "Filter infrequent codes";
            // 
            // lblInfrequentPrd
            // 
            this.lblInfrequentPrd.AutoSize = true;
            this.lblInfrequentPrd.ForeColor = System.Drawing.Color.Yellow;
            this.lblInfrequentPrd.Location = new System.Drawing.Point(40, 130);
            this.lblInfrequentPrd.Name = "lblInfrequentPrd";
            this.lblInfrequentPrd.Text = "Infrequent period (seconds):";
            // 
            // numInfrequentPrd
            // 
            this.numInfrequentPrd.DecimalPlaces = 3;
            this.numInfrequentPrd.Location = new System.Drawing.Point(300, 128);
            this.numInfrequentPrd.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numInfrequentPrd.Name = "numInfrequentPrd";
            this.numInfrequentPrd.Size = new System.Drawing.Size(110, 26);
            this.numInfrequentPrd.TabIndex = 3;
            // 
            // cmdOk
            // 
            this.cmdOk.BackColor = System.Drawing.Color.Lime;
            this.cmdOk.Location = new System.Drawing.Point(20, 180);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(190, 45);
            this.cmdOk.TabIndex = 4;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = false;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.Red;
            this.cmdCancel.Location = new System.Drawing.Point(220, 180);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(190, 45);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // frmFilterParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(430, 245);
            this.Controls.Add(this.chkBxReflectionFilter);
            this.Controls.Add(this.lblReflectionPrd);
            this.Controls.Add(this.numReflectionPrd);
            this.Controls.Add(this.chkBxInfrequentFilter);
            this.Controls.Add(this.lblInfrequentPrd);
            this.Controls.Add(this.numInfrequentPrd);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterParameters";
            this.Text = "GALVEFEN Trident Receivers - Filter Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.numReflectionPrd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInfrequentPrd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
