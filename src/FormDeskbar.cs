/*
 * Runs the application as a hidden form that lives only as a tray icon, whose context menu opens
 * the view, settings, log and about windows or exits. The constructor takes the Log and WebServer
 * singletons, builds the menu, loads the tray icon from the startup folder and picks a tooltip
 * that fits the tray's length limit. Every menu handler creates a fresh child window, stores it in
 * a static field and passes this form as its parentForm. Exit hides the icon and closes the form,
 * and disposal then calls Application.Exit, which ends the program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelsaVo
{
	public class FormDeskbar : Form
  {
    #region Fields
    private System.Windows.Forms.NotifyIcon notifyIcon1;
    private System.Windows.Forms.ContextMenu contextMenu1;
    private System.Windows.Forms.MenuItem menuItemView;
    private System.Windows.Forms.MenuItem menuItemLog;
    private System.Windows.Forms.MenuItem menuItemAbout;
    private System.Windows.Forms.MenuItem menuItemExit;
    private System.Windows.Forms.MenuItem menuItemSettings;
    /// <summary>
    /// Shared by all instances and set in the constructor; each logging call below depends on it
    /// being set first.
    /// </summary>
    private static Log log;
    private static WebServer webServer;
    /// <summary>
    /// Each of these static fields is overwritten with a new window on every menu click, so only
    /// the latest window of each kind stays referenced.
    /// </summary>
    private static FormLog formLog;
    private static FormAbout formAbout;
    private static FormView formView;
    private static FormSettings formSetting;
    #endregion Fields

    #region Constructors
    public FormDeskbar()
    {
      
      log = Log.Instance;
      webServer = WebServer.Instance;

      log.Debug("FormDeskbar.cs", "FormDeskbar() - start");

      // The form is minimized and hidden before the tray icon exists, so no taskbar window shows
      // while the menu is built.
      this.WindowState = FormWindowState.Minimized;
      this.Hide();

      log.Debug("FormDeskbar.cs", "FormDeskbar() - run 048");

      this.contextMenu1 = new System.Windows.Forms.ContextMenu();
      this.menuItemView = new System.Windows.Forms.MenuItem();
      this.menuItemLog = new System.Windows.Forms.MenuItem();
      this.menuItemAbout = new System.Windows.Forms.MenuItem();
      this.menuItemExit = new System.Windows.Forms.MenuItem();
      this.menuItemSettings = new System.Windows.Forms.MenuItem();

      // AddRange fixes the display order: View, Settings, Log, About, Exit.
      this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemView, this.menuItemSettings, this.menuItemLog, this.menuItemAbout, this.menuItemExit });

      this.menuItemView.Index = 0;
      this.menuItemView.Text = "&View";
      this.menuItemView.Click += new System.EventHandler(this.menuItem_View);

      // Settings is added second, where its Index puts it; Mono does not move an item when its
      // Index is set.
      this.menuItemSettings.Index = 1;
      this.menuItemSettings.Text = "&Settings";
      this.menuItemSettings.Click += new System.EventHandler(this.menuItem_Setting);


      this.menuItemLog.Index = 2;
      this.menuItemLog.Text = "&Log";
      this.menuItemLog.Click += new System.EventHandler(this.menuItem_Log);

      this.menuItemAbout.Index = 3;
      this.menuItemAbout.Text = "&About";
      this.menuItemAbout.Click += new System.EventHandler(this.menuItem_About);

      this.menuItemExit.Index = 4;
      this.menuItemExit.Text = "E&xit";
      this.menuItemExit.Click += new System.EventHandler(this.menuItem_Close);

      this.notifyIcon1 = new System.Windows.Forms.NotifyIcon();

      log.Debug("FormDeskbar.cs", "FormDeskbar() - run 090");
      try
      {
        // The icon must sit next to the executable; Icon(fs,16,16) picks the 16x16 image from the
        // file.
        FileStream fs = new FileStream(Application.StartupPath + @"\SelsaVoIcon.ico",FileMode.Open);
        notifyIcon1.Icon = new Icon(fs,16,16);
        fs.Close();
      }
      catch
      {
        // Any failure to open or read the icon ends the application through a message box with the
        // CouldNotFindDeskbarIcon code.
        Message.Instance.MessageBoxAndExit(Message.messageCode.CouldNotFindDeskbarIcon);
      }
    
      notifyIcon1.ContextMenu = contextMenu1;

      String tooltip = "SelsaVo " + Version.Instance.CurrentMajorAndMinorString();
      tooltip+=	"\n" + ApplicationConfig.Instance.Name + " server at\n" + webServer.ListenerAddress;
      // NotifyIcon.Text accepts at most 63 characters, so the tooltip falls back from version,
      // name and address, to version and address, to the version alone.
      if(tooltip.Length>63)
      {
        tooltip=	"SelsaVo "+ Version.Instance.CurrentMajorAndMinorString() + "\nat " + webServer.ListenerAddress;
        if(tooltip.Length>63)
        {
          tooltip=	"SelsaVo "+ Version.Instance.CurrentMajorAndMinorString();
        }
      }
      notifyIcon1.Text = tooltip; 
      notifyIcon1.Visible = true;
      // Double-clicking the icon runs the same handler as the View menu item.
      notifyIcon1.DoubleClick += new System.EventHandler(notifyIcon1_DoubleClick);
     
		  log.Debug("FormDeskbar.cs", "FormDeskbar() - run 132");

      this.WindowState = FormWindowState.Minimized;
      this.Hide();

      log.Debug("FormDeskbar.cs", "FormDeskbar() - end");
    }
  #endregion Constructors

    /// <summary>
    /// Hides the form every time its visibility changes, so nothing else can make the tray form
    /// appear.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      log.Debug("FormDeskbar.cs", "OnVisibleChanged() - start");

      this.Hide();

      log.Debug("FormDeskbar.cs", "OnVisibleChanged() - end");
    }
    #region Overrides
    protected override void Dispose(bool disposing)
    {
      log.Debug("FormDeskbar.cs", "Dispose() - start");

      base.Dispose( disposing );
      // Disposing this form ends the message loop, so closing it shuts down the whole application.
      Application.Exit();
      log.Debug("FormDeskbar.cs", "Dispose() - end");
    }
    #endregion Overrides

    #region Methods
    private void notifyIcon1_DoubleClick(Object Sender, EventArgs e) 
    {
      log.Debug("FormDeskbar.cs", "notifyIcon1_DoubleClick() - start");
      menuItem_View(Sender,e);
      log.Debug("FormDeskbar.cs", "notifyIcon1_DoubleClick() - end");
    }
    private void menuItem_Setting(Object Sender, EventArgs e)
    {
      formSetting = new FormSettings();
      formSetting.parentForm=this;
      formSetting.Show();
      formSetting.WindowState = FormWindowState.Normal;
    }
  
		private void menuItem_View(Object Sender, EventArgs e) 
		{
      formView = new FormView();
      // The address goes in right after construction, because FormView only navigates once
      // SetListenerAddress gives it a URL.
      formView.SetListenerAddress(webServer.ListenerAddress);
      formView.parentForm=this;
			formView.Show();
			formView.WindowState = FormWindowState.Normal;
		} 
		private void menuItem_Log(Object Sender, EventArgs e) 
		{
      formLog = new FormLog();
      formLog.parentForm=this;
			formLog.Show();
			formLog.WindowState = FormWindowState.Normal;
			// Reload runs after Show, once the log window is open.
			formLog.Reload();
		} 
		private void menuItem_About(Object Sender, EventArgs e) 
		{
      formAbout = new FormAbout();
      formAbout.parentForm = this;
			formAbout.Show();
			formAbout.WindowState = FormWindowState.Normal;
		} 
		private void menuItem_Close(Object Sender, EventArgs e) 
		{
      log.Debug("FormDeskbar.cs", "menuItem_Close() - start");
      
      // Hiding the icon first takes it out of the tray before the form closes.
      notifyIcon1.Visible=false;
      Close();
      log.Debug("FormDeskbar.cs", "menuItem_Close() - end");
		}

	private void InitializeComponent()
	{
	  log.Debug("FormDeskbar.cs", "InitializeComponent() - start");

		this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
		this.ClientSize = new System.Drawing.Size(292, 266);
		this.Name = "FormDeskbar";
		this.Load += new System.EventHandler(this.FormDeskbar_Load);
	  log.Debug("FormDeskbar.cs", "InitializeComponent() - end");
    }
    #endregion Methods

    private void FormDeskbar_Load(object sender, System.EventArgs e)
    {
      log.Debug("FormDeskbar.cs", "FormDeskbar_Load() - start");

      log.Debug("FormDeskbar.cs", "FormDeskbar_Load() - end");
    }


  }
}
