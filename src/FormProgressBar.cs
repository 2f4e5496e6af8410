using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaVo
{
  /// <summary>
  /// Shows how far a long task has come: BaseText with the count so far of Max.
  /// </summary>
  internal class FormProgressBar : Form
  {
    private ProgressBar progressBar1;
    private Label labelProgress;
    private string baseText = "";

    private void InitializeComponent()
    {
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.labelProgress = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labelProgress
      // 
      this.labelProgress.Location = new System.Drawing.Point(8, 8);
      this.labelProgress.Name = "labelProgress";
      this.labelProgress.Size = new System.Drawing.Size(300, 18);
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(8, 30);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(300, 20);
      this.progressBar1.Step = 1;
      // 
      // FormProgressBar
      // 
      this.ClientSize = new System.Drawing.Size(316, 60);
      this.Controls.Add(this.labelProgress);
      this.Controls.Add(this.progressBar1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      // After the border style: Mono takes the title bar off the client area otherwise.
      this.ControlBox = false;
      this.Name = "FormProgressBar";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "SelsaVo";
      this.ResumeLayout(false);
    }

    public FormProgressBar()
    {
      InitializeComponent();
    }

    public int Max
    {
      get { return progressBar1.Maximum; }
      set { progressBar1.Maximum = value; }
    }

    public string BaseText
    {
      get { return baseText; }
      set
      {
        baseText = value;
        labelProgress.Text = value;
      }
    }

    /// <summary>
    /// Steps the bar and repaints at once, as no message loop may be running yet.
    /// </summary>
    public void Count()
    {
      progressBar1.PerformStep();
      labelProgress.Text = baseText + " (" + progressBar1.Value + " of " + Max + ")";
      this.Refresh();
      labelProgress.Refresh();
    }
  }
}
