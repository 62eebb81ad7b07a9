using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec {
	class frmAbout : Form {

        private Button btnOk;
        private PictureBox pictureBoxLogo;
        private Label lblAppName;
        private Label lblVersion;
        private Label lblCopyright;
        private LinkLabel linkLblWeb;
        private Label lblPhone;
        private Label lblEmail;
        private Label lblWebSite;
        private LinkLabel linkLblEmail;
        private Label lblGALVEFENAddress;
        private Label lblDescription;
        private IContainer components = null;

        public frmAbout() {
            // This call must come first, because it creates the labels that the assignments below
            // use and sets the designer placeholder texts they replace.
            InitializeComponent();

            // Initialize all of the text displayed on the About Box.
            lblAppName.Text = AssemblyTitle;
            lblDescription.Text = AssemblyDescription;
            lblVersion.Text = String.Format( "Version {0}", AssemblyVersion );
            lblCopyright.Text = AssemblyCopyright;
        }

        // Assembly attribute accessors
        public string AssemblyTitle {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyTitleAttribute ), false );
                if( attributes.Length > 0 ) {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // An empty or absent title falls through to the assembly's CodeBase file name
                    // without its extension, so ".../App.exe" gives "App".
                    if( titleAttribute.Title != "" ) {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension( Assembly.GetExecutingAssembly().CodeBase );
            }
        }

        public string AssemblyVersion {
            get {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyDescriptionAttribute ), false );
                // A missing attribute yields an empty string rather than null, so the label text
                // can still be assigned.
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ( (AssemblyDescriptionAttribute)attributes[0] ).Description;
            }
        }

        public string AssemblyProduct {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyProductAttribute ), false );
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ( (AssemblyProductAttribute)attributes[0] ).Product;
            }
        }

        public string AssemblyCopyright {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCopyrightAttribute ), false );
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ( (AssemblyCopyrightAttribute)attributes[0] ).Copyright;
            }
        }

        public string AssemblyCompany {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes( typeof( AssemblyCompanyAttribute ), false );
                if( attributes.Length == 0 ) {
                    return "";
                }
                return ( (AssemblyCompanyAttribute)attributes[0] ).Company;
            }
        }

        private void okButton_Click( object sender, EventArgs e ) {
            // The OK button also carries DialogResult.Cancel, so a caller that uses ShowDialog
            // receives Cancel.
            Close();
        }

        private void linkLblEmail_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            try {
                // The mailto URI goes to whatever handler the system has registered. Any failure
                // is shown to the user and swallowed, so it does not reach the event loop.
                System.Diagnostics.Process.Start( "mailto:sales@vendor.example" );
            }
            catch( Exception es ) {
                MessageBox.Show( "Error LinkClicked 100: Unable to open link that was clicked." + es.Message, "GALVEFEN Trident Receiver SR Series Status Box" );
            }
        }

        private void linkLblWeb_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            try {
                // The link is marked visited before the launch, so it shows as visited even when
                // the launch fails.
                linkLblWeb.LinkVisited = true;
                System.Diagnostics.Process.Start( "http://www.vendor.example" );
            }
            catch( Exception es ) {
                MessageBox.Show( "Error LinkClicked 200: Unable to open link that was clicked." + es.Message, "GALVEFEN Trident Receiver SR Series Status Box" );
            }
        }

        protected override void Dispose( bool disposing ) {
            // The component container is released only on the explicit dispose path. The base form
            // is disposed in both cases.
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The controls are created and placed while layout is suspended. The handlers for the
        /// button and both links are wired here, and the logo and icon are loaded from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( frmAbout ) );
            this.btnOk = new Button();
            this.lblAppName = new Label();
            this.lblVersion = new Label();
            this.lblCopyright = new Label();
            this.linkLblWeb = new LinkLabel();
            this.lblPhone = new Label();
            this.lblEmail = new Label();
            this.lblWebSite = new Label();
            this.linkLblEmail = new LinkLabel();
            this.lblGALVEFENAddress = new Label();
            this.pictureBoxLogo = new PictureBox();
            this.lblDescription = new Label();
            ( (ISupportInitialize)this.pictureBoxLogo ).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.BackColor = Color.LimeGreen;
            this.btnOk.DialogResult = DialogResult.Cancel;
            this.btnOk.ForeColor = Color.Black;
            this.btnOk.Location = new Point( 683, 303 );
            this.btnOk.Margin = new Padding( 5, 4, 5, 4 );
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size( 200, 55 );
            this.btnOk.TabIndex = 24;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler( this.okButton_Click );
            // 
            // lblAppName
            // 
            this.lblAppName.Location = new Point( 563, 45 );
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new Size( 271, 39 );
            this.lblAppName.TabIndex = 26;
            this.lblAppName.Text = "GALVEFEN Sonic Receiver Beta Software";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new Font( "Arial", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblVersion.Location = new Point( 564, 165 );
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size( 149, 16 );
            this.lblVersion.TabIndex = 27;
            this.lblVersion.Text = "Beta Version: 0.0.2.0";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new Font( "Arial", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblCopyright.Location = new Point( 564, 190 );
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size( 116, 16 );
            this.lblCopyright.TabIndex = 28;
            this.lblCopyright.Text = "Copyright: 2010";
            // 
            // linkLblWeb
            // 
            this.linkLblWeb.AutoSize = true;
            this.linkLblWeb.ForeColor = Color.Blue;
            this.linkLblWeb.Location = new Point( 136, 331 );
            this.linkLblWeb.Name = "linkLblWeb";
            this.linkLblWeb.Size = new Size( 149, 19 );
            this.linkLblWeb.TabIndex = 29;
            this.linkLblWeb.TabStop = true;
            this.linkLblWeb.Text = "www.vendor.example";
            this.linkLblWeb.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLblWeb_LinkClicked );
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.ForeColor = Color.Cyan;
            this.lblPhone.Location = new Point( 9, 269 );
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new Size( 325, 19 );
            this.lblPhone.TabIndex = 30;
            this.lblPhone.Text = "Phone - 555-010-0100   Fax - 555-010-0199";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.ForeColor = Color.Cyan;
            this.lblEmail.Location = new Point( 7, 300 );
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size( 67, 19 );
            this.lblEmail.TabIndex = 31;
            this.lblEmail.Text = "e-mail - ";
            // 
            // lblWebSite
            // 
            this.lblWebSite.AutoSize = true;
            this.lblWebSite.ForeColor = Color.Cyan;
            this.lblWebSite.Location = new Point( 9, 331 );
            this.lblWebSite.Name = "lblWebSite";
            this.lblWebSite.Size = new Size( 85, 19 );
            this.lblWebSite.TabIndex = 32;
            this.lblWebSite.Text = "Web Site -";
            // 
            // linkLblEmail
            // 
            this.linkLblEmail.AutoSize = true;
            this.linkLblEmail.ForeColor = Color.Cyan;
            this.linkLblEmail.LinkColor = Color.Cyan;
            this.linkLblEmail.Location = new Point( 136, 300 );
            this.linkLblEmail.Name = "linkLblEmail";
            this.linkLblEmail.Size = new Size( 163, 19 );
            this.linkLblEmail.TabIndex = 33;
            this.linkLblEmail.TabStop = true;
            this.linkLblEmail.Text = "sales@vendor.example";
            this.linkLblEmail.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLblEmail_LinkClicked );
            // 
            // lblGALVEFENAddress
            // 
            this.lblGALVEFENAddress.Font = new Font( "Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblGALVEFENAddress.ForeColor = Color.Cyan;
            this.lblGALVEFENAddress.Location = new Point( 9, 227 );
            this.lblGALVEFENAddress.Name = "lblGALVEFENAddress";
            this.lblGALVEFENAddress.Size = new Size( 563, 35 );
            this.lblGALVEFENAddress.TabIndex = 34;
            this.lblGALVEFENAddress.Text = "100 MAIN STREET P.O. BOX 1 ANYTOWN,ST 00000";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackgroundImage = ( (Image)( resources.GetObject( "pictureBoxLogo.BackgroundImage" ) ) );
            this.pictureBoxLogo.BackgroundImageLayout = ImageLayout.None;
            this.pictureBoxLogo.Location = new Point( 3, 5 );
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size( 498, 201 );
            this.pictureBoxLogo.TabIndex = 25;
            this.pictureBoxLogo.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new Font( "Arial", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblDescription.ForeColor = Color.FromArgb( 128, 255, 128 );
            this.lblDescription.Location = new Point( 564, 84 );
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size( 271, 81 );
            this.lblDescription.TabIndex = 35;
            this.lblDescription.Text = "Description";
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new SizeF( 10F, 19F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size( 894, 371 );
            this.Controls.Add( this.lblDescription );
            this.Controls.Add( this.lblGALVEFENAddress );
            this.Controls.Add( this.linkLblEmail );
            this.Controls.Add( this.lblWebSite );
            this.Controls.Add( this.lblEmail );
            this.Controls.Add( this.lblPhone );
            this.Controls.Add( this.linkLblWeb );
            this.Controls.Add( this.lblCopyright );
            this.Controls.Add( this.lblVersion );
            this.Controls.Add( this.lblAppName );
            this.Controls.Add( this.pictureBoxLogo );
            this.Controls.Add( this.btnOk );
            this.Font = new Font( "Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.ForeColor = Color.Yellow;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ( (Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Margin = new Padding( 5, 4, 5, 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.Padding = new Padding( 15, 13, 15, 13 );
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About GALVEFEN Trident Receiver ";
            ( (ISupportInitialize)this.pictureBoxLogo ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
