/*
 * Shows the local web server's page in a fixed-size window, with the address in a label and a
 * Refresh button below. The caller must call SetListenerAddress after construction; that call
 * fills the label and starts navigation, and Refresh reloads whatever page is loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WMPLib;

namespace SelsaVo
{
	/// <summary>
	/// Summary description for FormView.
	/// </summary>
	internal class FormView : Form
	{
    private System.ComponentModel.IContainer components;
    private Panel panelNavigation;
    private WebBrowser webBrowser1;
    private Button buttonRefresh;
    private Label labelUrl;
    /// <summary>
    /// Set by FormDeskbar when it opens this window.
    /// </summary>
    public FormDeskbar parentForm;
    private Log log;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing );
    }

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormView));
			this.panelNavigation = new System.Windows.Forms.Panel();
			this.labelUrl = new System.Windows.Forms.Label();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.panelNavigation.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelNavigation
			// 
			this.panelNavigation.BackColor = System.Drawing.SystemColors.Control;
			this.panelNavigation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelNavigation.Controls.Add(this.labelUrl);
			this.panelNavigation.Controls.Add(this.buttonRefresh);
			this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelNavigation.Location = new System.Drawing.Point(0, 322);
			this.panelNavigation.Name = "panelNavigation";
			this.panelNavigation.Size = new System.Drawing.Size(324, 30);
			this.panelNavigation.TabIndex = 0;
			// 
			// labelUrl
			// 
			this.labelUrl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.labelUrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelUrl.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelUrl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelUrl.Location = new System.Drawing.Point(2, 4);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.Padding = new System.Windows.Forms.Padding(2);
			this.labelUrl.Size = new System.Drawing.Size(259, 19);
			this.labelUrl.TabIndex = 1;
			this.labelUrl.Text = "labelUrl";
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Location = new System.Drawing.Point(268, 3);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(49, 22);
			this.buttonRefresh.TabIndex = 0;
			this.buttonRefresh.Text = "Refresh";
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.webBrowser1.Location = new System.Drawing.Point(0, 2);
			this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
			this.webBrowser1.MaximumSize = new System.Drawing.Size(322, 320);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(320, 320);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.ScrollBarsEnabled = false;
			this.webBrowser1.Size = new System.Drawing.Size(322, 320);
			this.webBrowser1.TabIndex = 1;
			this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			// 
			// FormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(324, 352);
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.panelNavigation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MaximumSize = new System.Drawing.Size(330, 384);
			this.MinimumSize = new System.Drawing.Size(330, 384);
			this.Name = "FormView";
			this.Text = "SelsaVo";
			this.panelNavigation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
    public FormView()
    {
      log=Log.Instance;

      InitializeComponent();
      // Stops files or links dropped on the browser from navigating away from the server page.
      webBrowser1.AllowWebBrowserDrop = false;
    }

    public void SetListenerAddress(string serverAddress)
    {
      labelUrl.Text = serverAddress;
      // System.Uri throws UriFormatException if the address is not an absolute URI.
      webBrowser1.Url = new System.Uri(serverAddress);
    }
    private void buttonRefresh_Click(object sender, EventArgs e)
    {
      webBrowser1.Refresh();
    }

    private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
    }
	}
}
