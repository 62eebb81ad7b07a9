/*
 * Shows a fixed list of function generator tag codes and, on OK, copies them into
 * sGeneratedTagCodes, which the caller reads after the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec {
	public class frmGeneratorTags : Form {
		/// <summary>
		/// Null until OK is pressed; then holds one slot per list item, with null left in each slot
		/// whose item fails the G72 test.
		/// </summary>
		public string[] sGeneratedTagCodes;
		private System.Windows.Forms.ListBox listBxGeneratorTags;
		private System.Windows.Forms.Label lblInstruction;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmGeneratorTags() {
		    //
		    // Required for Windows Form Designer support
		    //
		    InitializeComponent();
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
		    sGeneratedTagCodes = new string[listBxGeneratorTags.Items.Count];
		    int itagIndex;
		    string stag;

		    // Each item becomes the selection in turn, so the list ends with its last item
		    // selected.
		    for (itagIndex = 0; itagIndex < listBxGeneratorTags.Items.Count; itagIndex++) {
		        listBxGeneratorTags.SelectedIndex = itagIndex;
		        stag = listBxGeneratorTags.SelectedItem.ToString();
		        // Items need at least nine characters for the two Substring calls; for example,
		        // G72AF0056 passes the prefix test and is kept whole as its first nine characters.
		        if (stag.Substring(0, 3).Contains("G72")) {
		            stag = stag.Substring(0, 9);
		            // maintain the 9 digits required
		            sGeneratedTagCodes[itagIndex] = stag;
		        } // EndIf
		    } // EndFor

		    Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
		    if (disposing) {
		        if (components != null) {
		            components.Dispose();
		        }
		    }
		    base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeneratorTags));
		    this.listBxGeneratorTags = new System.Windows.Forms.ListBox();
		    this.lblInstruction = new System.Windows.Forms.Label();
		    this.btnOk = new System.Windows.Forms.Button();
		    this.SuspendLayout();
		    // 
		    // listBxGeneratorTags
		    // 
		    this.listBxGeneratorTags.BackColor = System.Drawing.Color.Yellow;
		    this.listBxGeneratorTags.Font = new System.Drawing.Font("Arial Narrow", 15.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.listBxGeneratorTags.FormattingEnabled = true;
		    this.listBxGeneratorTags.ItemHeight = 25;
		    this.listBxGeneratorTags.Items.AddRange(new object[] {
							"G72AF0056",
							"G721200DD",
							"G72BE007E",
							"G72AB006D",
							"G720300F5"});
		    this.listBxGeneratorTags.Location = new System.Drawing.Point(51, 127);
		    this.listBxGeneratorTags.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
		    this.listBxGeneratorTags.Name = "listBxGeneratorTags";
		    this.listBxGeneratorTags.ScrollAlwaysVisible = true;
		    this.listBxGeneratorTags.Size = new System.Drawing.Size(149, 279);
		    this.listBxGeneratorTags.TabIndex = 0;
		    // 
		    // lblInstruction
		    // 
		    this.lblInstruction.Font = new System.Drawing.Font("Arial Narrow", 15.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.lblInstruction.ForeColor = System.Drawing.Color.Aqua;
		    this.lblInstruction.Location = new System.Drawing.Point(46, 17);
		    this.lblInstruction.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
		    this.lblInstruction.Name = "lblInstruction";
		    this.lblInstruction.Size = new System.Drawing.Size(377, 89);
		    this.lblInstruction.TabIndex = 1;
		    this.lblInstruction.Text = "Enter 9 digit Tag code in order of appearance from the generator.";
		    // 
		    // btnOk
		    // 
		    this.btnOk.BackColor = System.Drawing.Color.Lime;
		    this.btnOk.ForeColor = System.Drawing.Color.Black;
		    this.btnOk.Location = new System.Drawing.Point(255, 322);
		    this.btnOk.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
		    this.btnOk.Name = "btnOk";
		    this.btnOk.Size = new System.Drawing.Size(168, 84);
		    this.btnOk.TabIndex = 15;
		    this.btnOk.Text = "OK";
		    this.btnOk.UseVisualStyleBackColor = false;
		    this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		    // 
		    // frmGeneratorTags
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.BackColor = System.Drawing.Color.Black;
		    this.ClientSize = new System.Drawing.Size(486, 442);
		    this.Controls.Add(this.btnOk);
		    this.Controls.Add(this.lblInstruction);
		    this.Controls.Add(this.listBxGeneratorTags);
		    this.Font = new System.Drawing.Font("Arial", 15.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "frmGeneratorTags";
		    this.Text = "Function Generator Information";
		    this.ResumeLayout(false);

		}
		#endregion
	}
}
