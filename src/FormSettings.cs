/*
 * Edits the application's settings and registration key in a dialog, reading from and writing to
 * the shared ApplicationConfig and Registration singletons. The constructor loads the stored key
 * and configuration into the controls, then hooks the five key boxes so that every later edit
 * re-splits and re-checks the key. Edits to the name, port, count and update checkbox only enable
 * Apply. The config changes only when Ok or Apply calls saveToConfig, and Cancel closes without
 * writing. The Configuration tab can also start the media player and rebuild the media cache.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaVo
    {
    partial class FormSettings : Form
        {
        public FormDeskbar parentForm;
        ApplicationConfig config;
        /// <summary>
        /// Static, so all FormSettings instances share these three references, and each constructor
        /// reassigns them from the singletons.
        /// </summary>
        static Log log;
        static WebServer webServer;
        static Registration registration;

        // Constructor *************************************************
        public FormSettings( )
            {
            // Must run first, because it creates every control that the following lines read and
            // write.
            InitializeComponent();
            config = ApplicationConfig.Instance;
            log = Log.Instance;
            webServer = WebServer.Instance;
            registration = Registration.Instance;

            // register the key.
            unfoldRegistrationKey(registration.Key);
            // The stored key has just filled the boxes. This check joins them back into
            // registration.Key and sets the label styles. It runs before the TextChanged handlers
            // below are attached, so this initial fill triggers none of them.
            registrationKeyCheck();

            // display the values
            serverNameTextBox.Text=config.Name;
            // Setting Value throws ArgumentOutOfRangeException when the value lies outside the
            // Minimum and Maximum set in the designer (80 to 8999 for the port, the NumericUpDown
            // default of 0 to 100 for the count), so a larger stored value raises the Maximum.
            portNumericUpDown.Maximum = Math.Max(portNumericUpDown.Maximum, config.Port);
            portNumericUpDown.Value = config.Port;
            maxCountNumericUpDown.Maximum = Math.Max(maxCountNumericUpDown.Maximum, config.MaxListCount);
            maxCountNumericUpDown.Value = config.MaxListCount;
            checkBoxCheckForUpdates.Checked = config.CheckForUpdates;
            // Setting the values above raises the designer-wired valuesHasChanged, which enables
            // Apply. Apply is therefore disabled only after every value is loaded, so the dialog
            // opens with nothing pending.
            applyButton.Enabled = false;


            // register for change
            registrationBox1.TextChanged += new EventHandler(registrationKeyHasChanged1);
            registrationBox2.TextChanged += new EventHandler(registrationKeyHasChanged2);
            registrationBox3.TextChanged += new EventHandler(registrationKeyHasChanged3);
            registrationBox4.TextChanged += new EventHandler(registrationKeyHasChanged4);
            registrationBox5.TextChanged += new EventHandler(registrationKeyHasChanged5);
            }

        // unfolds it into the 5 boxes.
        private void unfoldRegistrationKey(string key)
            {
            // A key such as "a-b-c-d-e" splits into five parts and fills all five boxes. Text with
            // any other number of dashes, including one dash-free part typed into a single box,
            // leaves the boxes as they are.
            string[] sub = key.Split('-');
            if (sub.Length == 5)
                {
                this.registrationBox1.Text = sub[0];
                this.registrationBox2.Text = sub[1];
                this.registrationBox3.Text = sub[2];
                this.registrationBox4.Text = sub[3];
                this.registrationBox5.Text = sub[4];
                }
            }
        private void registrationKeyCheck()
            {
            // Empty boxes still join to "----". registration.Key is overwritten on every check,
            // whether or not the result is valid.
            string key = this.registrationBox1.Text.ToString() + "-" + 
                        this.registrationBox2.Text.ToString() + "-" +
                        this.registrationBox3.Text.ToString() + "-" +
                        this.registrationBox4.Text.ToString() + "-" +
                        this.registrationBox5.Text.ToString();
            registration.Key = key;
            // A valid key strikes out the three numbered buy-and-enter steps. The final label
            // thanks the user when FreeVersionDescription returns null, and otherwise embeds the
            // returned description.
            if (registration.Okay)
                {
                regLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                string free = registration.FreeVersionDescription();
                if (free == null)
                    {
                    this.regLabel6.Text = "Registration key (Thank you!)";
                    }
                else
                    {
                    this.regLabel6.Text = "This is a "+free+" without any limitations!";
                    }
                }
            else
                {
                // Resetting to Regular undoes an earlier strike-out when an edit makes the key
                // invalid again.
                regLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                regLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.regLabel6.Text = "Registration key";
                }
            }

        // rgister plain text if updated
        private void registrationKeyHasChanged1(object sender, EventArgs e)
            {
            // Pasting a whole dashed key into any box spreads it across all five. Each box whose
            // text changes raises its own handler, but that handler sees a dash-free part, so
            // Split yields one piece and only the check repeats.
            unfoldRegistrationKey(registrationBox1.Text.ToString());
            registrationKeyCheck();
            }
        private void registrationKeyHasChanged2(object sender, EventArgs e)
            {
            unfoldRegistrationKey(registrationBox2.Text.ToString());
            registrationKeyCheck();
            }
        private void registrationKeyHasChanged3(object sender, EventArgs e)
            {
            unfoldRegistrationKey(registrationBox3.Text.ToString());
            registrationKeyCheck();
            }
        private void registrationKeyHasChanged4(object sender, EventArgs e)
            {
            unfoldRegistrationKey(registrationBox4.Text.ToString());
            registrationKeyCheck();
            }
        private void registrationKeyHasChanged5(object sender, EventArgs e)
            {
            unfoldRegistrationKey(registrationBox5.Text.ToString());
            registrationKeyCheck();
            }

        /// <summary>
        /// copy to config and close.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
            {
            saveToConfig();
            this.Close();
            }
        private void cancelButton_Click(object sender, EventArgs e)
            {
            // Closes without saving, but anything already written by Apply stays in the config.
            this.Close();
            }

        private void applyButton_Click(object sender, EventArgs e)
            {
            saveToConfig();
            // Apply stays off until valuesHasChanged fires again.
            this.applyButton.Enabled = false;
            }
        private void saveToConfig()
            {
            config.Name      = this.serverNameTextBox.Text;
            // The decimal-to-int casts stay in range, because each Maximum is at most the larger
            // of its designer value and a stored int.
            config.Port      = (int) this.portNumericUpDown.Value;
            config.MaxListCount = (int) this.maxCountNumericUpDown.Value;
            config.CheckForUpdates = this.checkBoxCheckForUpdates.Checked;
            }

        private void wmplayerPictureBox_Click(object sender, EventArgs e)
            {
            launchPlayer();
            }
        private void launchWMPlayerLinkLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
            launchPlayer();
            }

        private void launchPlayer()
            {
            // Dispose releases only this Process object; the started player keeps running.
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "wmplayer.exe";
            proc.Start();
            proc.Dispose();
            }

 
        /// <summary>
        /// Shared by the name, port, count and update controls. It checks no values and only marks
        /// that something is pending for Apply.
        /// </summary>
        private void valuesHasChanged(object sender, EventArgs e)
            {
            this.applyButton.Enabled = true;
            }

        private void groupBox1_Enter(object sender, EventArgs e)
            {
            }

        /// <summary>
        /// link label for the registration key.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
            System.Diagnostics.Process web = new System.Diagnostics.Process();
            // No Exited event is wanted, and the Process object is not kept after Start.
            web.EnableRaisingEvents = false;
            web.StartInfo.FileName = "iexplore";
            web.StartInfo.Arguments = "http://www.selsavo.example#buy";
            web.Start();
            }
        /// <summary>
        /// admin --> rebuild the media cache.
        /// </summary>
        private void rescanMediaArchive_Click(object sender, EventArgs e)
            {
            // Runs on the UI thread, so the dialog stays unresponsive until the cache fetch and
            // the server restart both return. The restart begins only after
            // FetchSongMediaCollection has finished.
            log.Add("Message", "Updating media collection cache");
            MediaFarm m = new MediaFarm();
            m.FetchSongMediaCollection(true);
            WebServer.RestartWebServer();
            }
        }
    }
