/*
 * Shows log messages in a three-column details list. The constructor only builds the controls, so
 * rows appear only when Reload runs, as the Reload button makes it do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaVo
{
  /// <summary>
  /// Lists the messages logged so far.
  /// </summary>
  internal class FormLog : Form
  {
    private ListView listViewLog;
    private Button buttonReload;
    public FormDeskbar parentForm;

    private void InitializeComponent()
    {
      this.listViewLog = new System.Windows.Forms.ListView();
      this.buttonReload = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // listViewLog
      // 
      this.listViewLog.Columns.Add("Date", 210);
      this.listViewLog.Columns.Add("Name", 70);
      this.listViewLog.Columns.Add("Description", 320);
      this.listViewLog.FullRowSelect = true;
      this.listViewLog.Location = new System.Drawing.Point(4, 4);
      this.listViewLog.Name = "listViewLog";
      this.listViewLog.Size = new System.Drawing.Size(616, 300);
      this.listViewLog.TabIndex = 0;
      this.listViewLog.View = System.Windows.Forms.View.Details;
      // 
      // buttonReload
      // 
      this.buttonReload.Location = new System.Drawing.Point(545, 310);
      this.buttonReload.Name = "buttonReload";
      this.buttonReload.Size = new System.Drawing.Size(75, 23);
      this.buttonReload.TabIndex = 1;
      this.buttonReload.Text = "Reload";
      this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
      // 
      // FormLog
      // 
      this.ClientSize = new System.Drawing.Size(624, 338);
      this.Controls.Add(this.listViewLog);
      this.Controls.Add(this.buttonReload);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "FormLog";
      this.Text = "SelsaVo Log";
      this.ResumeLayout(false);
    }

    public FormLog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Lists Log.Instance.Read(), newest messages included.
    /// </summary>
    public void Reload()
    {
      // Clearing first makes each call show the whole log once instead of appending it to earlier
      // rows; the three cells follow the Date, Name, Description column order.
      listViewLog.Items.Clear();
      foreach (LogMessage message in Log.Instance.Read().ToArray())
      {
        listViewLog.Items.Add(new ListViewItem(new string[] { message.Date, message.Name, message.Description }));
      }
    }

    private void buttonReload_Click(object sender, EventArgs e)
    {
      Reload();
    }
  }
}
