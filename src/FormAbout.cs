using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaVo
{
  /// <summary>
  /// Shows the program's version.
  /// </summary>
  internal class FormAbout : Form
  {
    private Label labelName;
    private Label labelVersion;
    private Label labelCopyright;
    private Button buttonOk;
    public FormDeskbar parentForm;

    private void InitializeComponent()
    {
      this.labelName = new System.Windows.Forms.Label();
      this.labelVersion = new System.Windows.Forms.Label();
      this.labelCopyright = new System.Windows.Forms.Label();
      this.buttonOk = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // labelName
      // 
      this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelName.Location = new System.Drawing.Point(12, 12);
      this.labelName.Name = "labelName";
      this.labelName.Size = new System.Drawing.Size(260, 22);
      this.labelName.Text = "SelsaVo";
      // 
      // labelVersion
      // 
      this.labelVersion.Location = new System.Drawing.Point(12, 40);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(260, 18);
      this.labelVersion.Text = "Version " + Version.Instance.CurrentVersion();
      // 
      // labelCopyright
      // 
      this.labelCopyright.Location = new System.Drawing.Point(12, 62);
      this.labelCopyright.Name = "labelCopyright";
      this.labelCopyright.Size = new System.Drawing.Size(260, 18);
      this.labelCopyright.Text = "Copyright (C) 2004-2005, The SelsaVo Team.";
      // 
      // buttonOk
      // 
      this.buttonOk.Location = new System.Drawing.Point(197, 90);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(75, 23);
      this.buttonOk.TabIndex = 0;
      this.buttonOk.Text = "OK";
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // FormAbout
      // 
      this.AcceptButton = this.buttonOk;
      this.ClientSize = new System.Drawing.Size(284, 124);
      this.Controls.Add(this.labelName);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.labelCopyright);
      this.Controls.Add(this.buttonOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FormAbout";
      this.Text = "About SelsaVo";
      this.ResumeLayout(false);
    }

    public FormAbout()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Also runs on Enter, since buttonOk is the form's AcceptButton.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
