namespace SelsaVo
    {
    partial class FormSettings
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage configurationTab;
        private System.Windows.Forms.GroupBox detailsGroupBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox wmpGroupBox;
        private System.Windows.Forms.Label serverNameLabel;
        private System.Windows.Forms.TextBox serverNameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown portNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxCountNumericUpDown;
        private System.Windows.Forms.PictureBox wmplayerPictureBox;
        private System.Windows.Forms.LinkLabel launchWMPlayerLinkLabel;
        private System.Windows.Forms.TabPage registrationTab;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label regLabel1;
        private System.Windows.Forms.Label regLabel5;
        private System.Windows.Forms.Label regLabel4;
        private System.Windows.Forms.LinkLabel regLabel2;
        private System.Windows.Forms.Label regLabel3;
        private System.Windows.Forms.TextBox registrationBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox registrationBox4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox registrationBox3;
        private System.Windows.Forms.TextBox registrationBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox registrationBox5;
        private System.Windows.Forms.Label regLabel6;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button rescanMediaArchive;
        private System.Windows.Forms.CheckBox checkBoxCheckForUpdates;
        private System.Windows.Forms.GroupBox groupBox3;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

  

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.configurationTab = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rescanMediaArchive = new System.Windows.Forms.Button();
            this.wmpGroupBox = new System.Windows.Forms.GroupBox();
            this.launchWMPlayerLinkLabel = new System.Windows.Forms.LinkLabel();
            this.wmplayerPictureBox = new System.Windows.Forms.PictureBox();
            this.detailsGroupBox = new System.Windows.Forms.GroupBox();
            this.serverNameLabel = new System.Windows.Forms.Label();
            this.serverNameTextBox = new System.Windows.Forms.TextBox();
            this.maxCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.registrationTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.regLabel6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.registrationBox5 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.registrationBox4 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.registrationBox3 = new System.Windows.Forms.TextBox();
            this.registrationBox1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.registrationBox2 = new System.Windows.Forms.TextBox();
            this.regLabel5 = new System.Windows.Forms.Label();
            this.regLabel4 = new System.Windows.Forms.Label();
            this.regLabel2 = new System.Windows.Forms.LinkLabel();
            this.regLabel3 = new System.Windows.Forms.Label();
            this.regLabel1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.configurationTab.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.wmpGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmplayerPictureBox)).BeginInit();
            this.detailsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxCountNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.registrationTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // configurationTab
            // 
            this.configurationTab.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.configurationTab.Controls.Add(this.groupBox3);
            this.configurationTab.Controls.Add(this.groupBox2);
            this.configurationTab.Controls.Add(this.wmpGroupBox);
            this.configurationTab.Controls.Add(this.detailsGroupBox);
            this.configurationTab.Location = new System.Drawing.Point(4, 22);
            this.configurationTab.Name = "configurationTab";
            this.configurationTab.Padding = new System.Windows.Forms.Padding(3);
            this.configurationTab.Size = new System.Drawing.Size(515, 304);
            this.configurationTab.TabIndex = 0;
            this.configurationTab.Text = "Configuration";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rescanMediaArchive);
            this.groupBox2.Location = new System.Drawing.Point(300, 126);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(203, 74);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Administration";
            // 
            // rescanMediaArchive
            // 
            this.rescanMediaArchive.Location = new System.Drawing.Point(25, 26);
            this.rescanMediaArchive.Name = "rescanMediaArchive";
            this.rescanMediaArchive.Size = new System.Drawing.Size(155, 26);
            this.rescanMediaArchive.TabIndex = 0;
            this.rescanMediaArchive.Text = "Rescan Media Archive";
            this.rescanMediaArchive.Click += new System.EventHandler(this.rescanMediaArchive_Click);
            // 
            // wmpGroupBox
            // 
            this.wmpGroupBox.Controls.Add(this.launchWMPlayerLinkLabel);
            this.wmpGroupBox.Controls.Add(this.wmplayerPictureBox);
            this.wmpGroupBox.Location = new System.Drawing.Point(300, 8);
            this.wmpGroupBox.Name = "wmpGroupBox";
            this.wmpGroupBox.Size = new System.Drawing.Size(203, 111);
            this.wmpGroupBox.TabIndex = 1;
            this.wmpGroupBox.TabStop = false;
            this.wmpGroupBox.Text = "Windows Media Player";
            // 
            // launchWMPlayerLinkLabel
            // 
            this.launchWMPlayerLinkLabel.AutoSize = true;
            this.launchWMPlayerLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.launchWMPlayerLinkLabel.Links.Add(
            new System.Windows.Forms.LinkLabel.Link(0, 27));
            this.launchWMPlayerLinkLabel.Location = new System.Drawing.Point(25, 46);
            this.launchWMPlayerLinkLabel.Name = "launchWMPlayerLinkLabel";
            this.launchWMPlayerLinkLabel.Size = new System.Drawing.Size(110, 14);
            this.launchWMPlayerLinkLabel.TabIndex = 7;
            this.launchWMPlayerLinkLabel.TabStop = true;
            this.launchWMPlayerLinkLabel.Text = "Launch Media Player";
            this.launchWMPlayerLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.launchWMPlayerLinkLabelClicked);
            // 
            // wmplayerPictureBox
            // 
            this.wmplayerPictureBox.Image = global::SelsaVo.Properties.Resources.wmplayer;
            this.wmplayerPictureBox.InitialImage = global::SelsaVo.Properties.Resources.wmplayer;
            this.wmplayerPictureBox.Location = new System.Drawing.Point(142, 38);
            this.wmplayerPictureBox.Name = "wmplayerPictureBox";
            this.wmplayerPictureBox.Size = new System.Drawing.Size(32, 31);
            this.wmplayerPictureBox.TabIndex = 6;
            this.wmplayerPictureBox.TabStop = false;
            this.wmplayerPictureBox.Click += new System.EventHandler(this.wmplayerPictureBox_Click);
            // 
            // detailsGroupBox
            // 
            this.detailsGroupBox.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.detailsGroupBox.Controls.Add(this.serverNameLabel);
            this.detailsGroupBox.Controls.Add(this.serverNameTextBox);
            this.detailsGroupBox.Controls.Add(this.maxCountNumericUpDown);
            this.detailsGroupBox.Controls.Add(this.portNumericUpDown);
            this.detailsGroupBox.Controls.Add(this.label4);
            this.detailsGroupBox.Controls.Add(this.label2);
            this.detailsGroupBox.Location = new System.Drawing.Point(7, 7);
            this.detailsGroupBox.Name = "detailsGroupBox";
            this.detailsGroupBox.Size = new System.Drawing.Size(286, 287);
            this.detailsGroupBox.TabIndex = 0;
            this.detailsGroupBox.TabStop = false;
            this.detailsGroupBox.Text = "Server details";
            // 
            // serverNameLabel
            // 
            this.serverNameLabel.AutoSize = true;
            this.serverNameLabel.Location = new System.Drawing.Point(20, 26);
            this.serverNameLabel.Name = "serverNameLabel";
            this.serverNameLabel.Size = new System.Drawing.Size(88, 14);
            this.serverNameLabel.TabIndex = 1;
            this.serverNameLabel.Text = "SelsaVo server";
            // 
            // serverNameTextBox
            // 
            this.serverNameTextBox.Location = new System.Drawing.Point(20, 47);
            this.serverNameTextBox.Name = "serverNameTextBox";
            this.serverNameTextBox.Size = new System.Drawing.Size(248, 20);
            this.serverNameTextBox.TabIndex = 3;
            this.serverNameTextBox.TextChanged += new System.EventHandler(this.valuesHasChanged);
            // 
            // maxCountNumericUpDown
            // 
            this.maxCountNumericUpDown.Location = new System.Drawing.Point(21, 153);
            this.maxCountNumericUpDown.Name = "maxCountNumericUpDown";
            this.maxCountNumericUpDown.TabIndex = 13;
            this.maxCountNumericUpDown.ValueChanged += new System.EventHandler(this.valuesHasChanged);
            // 
            // portNumericUpDown
            // 
            this.portNumericUpDown.Location = new System.Drawing.Point(21, 98);
            this.portNumericUpDown.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.portNumericUpDown.Maximum = new decimal(new int[] {
            8999,
            0,
            0,
            0});
            this.portNumericUpDown.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new System.Drawing.Size(98, 20);
            this.portNumericUpDown.TabIndex = 12;
            this.portNumericUpDown.Value = new decimal(new int[] {
            6060,
            0,
            0,
            0});
            this.portNumericUpDown.ValueChanged += new System.EventHandler(this.valuesHasChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "Maximum songs in playlists.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Port (80-9999).";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(295, 352);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 7;
            this.okButton.Text = "&Ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(377, 352);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(459, 352);
            this.applyButton.Name = "applyButton";
            this.applyButton.TabIndex = 5;
            this.applyButton.Text = "&Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.configurationTab);
            this.tabControl1.Controls.Add(this.registrationTab);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(523, 330);
            this.tabControl1.TabIndex = 0;
            // 
            // registrationTab
            // 
            this.registrationTab.Controls.Add(this.groupBox1);
            this.registrationTab.Location = new System.Drawing.Point(4, 22);
            this.registrationTab.Name = "registrationTab";
            this.registrationTab.Padding = new System.Windows.Forms.Padding(3);
            this.registrationTab.Size = new System.Drawing.Size(515, 304);
            this.registrationTab.TabIndex = 1;
            this.registrationTab.Text = "Registration";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBox1.Controls.Add(this.regLabel6);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.registrationBox5);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.registrationBox4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.registrationBox3);
            this.groupBox1.Controls.Add(this.registrationBox1);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.registrationBox2);
            this.groupBox1.Controls.Add(this.regLabel5);
            this.groupBox1.Controls.Add(this.regLabel4);
            this.groupBox1.Controls.Add(this.regLabel2);
            this.groupBox1.Controls.Add(this.regLabel3);
            this.groupBox1.Controls.Add(this.regLabel1);
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 287);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Registration";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // regLabel6
            // 
            this.regLabel6.AutoSize = true;
            this.regLabel6.Location = new System.Drawing.Point(21, 157);
            this.regLabel6.Name = "regLabel6";
            this.regLabel6.Size = new System.Drawing.Size(85, 14);
            this.regLabel6.TabIndex = 21;
            this.regLabel6.Text = "Registration key";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(229, 188);
            this.label10.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(8, 14);
            this.label10.TabIndex = 20;
            this.label10.Text = "-";
            // 
            // registrationBox5
            // 
            this.registrationBox5.Location = new System.Drawing.Point(239, 186);
            this.registrationBox5.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.registrationBox5.Name = "registrationBox5";
            this.registrationBox5.Size = new System.Drawing.Size(44, 20);
            this.registrationBox5.TabIndex = 19;
            this.registrationBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(175, 188);
            this.label8.Margin = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(8, 14);
            this.label8.TabIndex = 18;
            this.label8.Text = "-";
            // 
            // registrationBox4
            // 
            this.registrationBox4.Location = new System.Drawing.Point(185, 186);
            this.registrationBox4.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.registrationBox4.Name = "registrationBox4";
            this.registrationBox4.Size = new System.Drawing.Size(44, 20);
            this.registrationBox4.TabIndex = 17;
            this.registrationBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(121, 188);
            this.label9.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(8, 14);
            this.label9.TabIndex = 16;
            this.label9.Text = "-";
            // 
            // registrationBox3
            // 
            this.registrationBox3.Location = new System.Drawing.Point(130, 186);
            this.registrationBox3.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.registrationBox3.Name = "registrationBox3";
            this.registrationBox3.Size = new System.Drawing.Size(44, 20);
            this.registrationBox3.TabIndex = 15;
            this.registrationBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // registrationBox1
            // 
            this.registrationBox1.Location = new System.Drawing.Point(21, 186);
            this.registrationBox1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.registrationBox1.Name = "registrationBox1";
            this.registrationBox1.Size = new System.Drawing.Size(44, 20);
            this.registrationBox1.TabIndex = 11;
            this.registrationBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(66, 188);
            this.label7.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(8, 14);
            this.label7.TabIndex = 10;
            this.label7.Text = "-";
            // 
            // registrationBox2
            // 
            this.registrationBox2.Location = new System.Drawing.Point(76, 186);
            this.registrationBox2.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.registrationBox2.Name = "registrationBox2";
            this.registrationBox2.Size = new System.Drawing.Size(44, 20);
            this.registrationBox2.TabIndex = 6;
            this.registrationBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // regLabel5
            // 
            this.regLabel5.AutoSize = true;
            this.regLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regLabel5.Location = new System.Drawing.Point(20, 97);
            this.regLabel5.Name = "regLabel5";
            this.regLabel5.Size = new System.Drawing.Size(228, 14);
            this.regLabel5.TabIndex = 4;
            this.regLabel5.Text = "3. Type the registration key in the field below";
            // 
            // regLabel4
            // 
            this.regLabel4.AutoSize = true;
            this.regLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regLabel4.Location = new System.Drawing.Point(20, 68);
            this.regLabel4.Name = "regLabel4";
            this.regLabel4.Size = new System.Drawing.Size(237, 14);
            this.regLabel4.TabIndex = 3;
            this.regLabel4.Text = "2. You will receive a registration key by e-mail.";
            // 
            // regLabel2
            // 
            this.regLabel2.AutoSize = true;
            this.regLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regLabel2.LinkColor = System.Drawing.Color.Black;
            this.regLabel2.Links.Add(
            new System.Windows.Forms.LinkLabel.Link(0, 16));
            this.regLabel2.Location = new System.Drawing.Point(57, 37);
            this.regLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.regLabel2.Name = "regLabel2";
            this.regLabel2.Size = new System.Drawing.Size(102, 14);
            this.regLabel2.TabIndex = 1;
            this.regLabel2.TabStop = true;
            this.regLabel2.Text = "www.selsavo.example";
            this.regLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // regLabel3
            // 
            this.regLabel3.AutoSize = true;
            this.regLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regLabel3.Location = new System.Drawing.Point(156, 37);
            this.regLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.regLabel3.Name = "regLabel3";
            this.regLabel3.Size = new System.Drawing.Size(95, 14);
            this.regLabel3.TabIndex = 2;
            this.regLabel3.Text = "and buy a license.";
            // 
            // regLabel1
            // 
            this.regLabel1.AutoSize = true;
            this.regLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regLabel1.Location = new System.Drawing.Point(21, 37);
            this.regLabel1.Name = "regLabel1";
            this.regLabel1.Size = new System.Drawing.Size(38, 14);
            this.regLabel1.TabIndex = 0;
            this.regLabel1.Text = "1. Visit";
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipTitle = "Drop the registationkey on any field";
            // 
            // checkBoxCheckForUpdates
            // 
            this.checkBoxCheckForUpdates.AutoSize = true;
            this.checkBoxCheckForUpdates.Location = new System.Drawing.Point(22, 32);
            this.checkBoxCheckForUpdates.Name = "checkBoxCheckForUpdates";
            this.checkBoxCheckForUpdates.Size = new System.Drawing.Size(158, 17);
            this.checkBoxCheckForUpdates.TabIndex = 1;
            this.checkBoxCheckForUpdates.Text = "Check for SelsaVo updates";
            this.checkBoxCheckForUpdates.CheckedChanged += new System.EventHandler(this.valuesHasChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxCheckForUpdates);
            this.groupBox3.Location = new System.Drawing.Point(300, 214);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(203, 80);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Upstart setting";
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.ClientSize = new System.Drawing.Size(548, 381);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.cancelButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(556, 415);
            this.MinimumSize = new System.Drawing.Size(556, 415);
            this.Name = "FormSettings";
            this.Text = "SelsaVo Settings ";
            this.configurationTab.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.wmpGroupBox.ResumeLayout(false);
            this.wmpGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmplayerPictureBox)).EndInit();
            this.detailsGroupBox.ResumeLayout(false);
            this.detailsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxCountNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.registrationTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

            }

  

        #endregion
        }
    }
