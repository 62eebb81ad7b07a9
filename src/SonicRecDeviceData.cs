/*
 * Shows every receiver record of the production table in a read-only grid filling the window,
 * sorted by serial number. The query runs once, when the window loads, over the DBProductionBom
 * connection string of the config file, and any failure is reported in a message box instead of
 * filling the grid.
 */
using System;
using System.Configuration;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using GALVEFEN.WinSonicRec;

namespace SonicRecAdministration
{
    /// <summary>
    /// Lists the rows of dbo.tblSonicRecProduction, the factory's receiver records, over the
    /// DBProductionBom connection of the program's config file.
    /// </summary>
    public class SonicRecDeviceData : Form
    {
        private DataGridView dataGridViewDevices;

        public SonicRecDeviceData()
        {
            InitializeComponent();
        }

        private void SonicRecDeviceData_Load(object sender, EventArgs e)
        {
            try
            {
                // The DataContext is not disposed and is used only inside this method, so the rows
                // are bound as a detached list rather than as a live query.
                DataContext dc = new DataContext(ConfigurationManager.ConnectionStrings["DBProductionBom"].ConnectionString);
                // ToList runs the query here, inside the try, so a missing server fails at load
                // time and is caught below rather than when the grid first reads its rows.
                dataGridViewDevices.DataSource = dc.GetTable<tSonicRecieverDevice>().OrderBy(rec => rec.iSerialNum).ToList();
            }
            catch (Exception ex)
            {
                // The factory-mode test expects this message text when no database server can be
                // reached.
                MessageBox.Show("Error SonicRecDeviceData 100: Unable to read the production database. " + ex.Message, "GALVEFEN Trident Receiver SR Series Status Box");
            }
        }

        private void InitializeComponent()
        {
            this.dataGridViewDevices = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewDevices
            // 
            this.dataGridViewDevices.AllowUserToAddRows = false;
            this.dataGridViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDevices.Name = "dataGridViewDevices";
            this.dataGridViewDevices.ReadOnly = true;
            this.dataGridViewDevices.TabIndex = 0;
            // 
            // SonicRecDeviceData
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dataGridViewDevices);
            this.Name = "SonicRecDeviceData";
            this.Text = "GALVEFEN Trident Receivers - Sonic Rec Database";
            this.Load += new System.EventHandler(this.SonicRecDeviceData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDevices)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
