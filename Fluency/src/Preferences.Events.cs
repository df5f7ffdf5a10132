using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Fluency
{
    /// <summary>
    /// The default window where the user can change settings.
    /// </summary>
    public partial class Preferences : Form
    {
        #region Enterprise Settings

        /// <summary>
        /// Tests whether or not the web service provided is connected.
        /// It then proceeds to show the user if it connected successfully or not.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTestEntURI_Click(object sender, EventArgs e)
        {
            Enterprise e1 = new Enterprise();
            int port = 1987;

            e1.ServiceURL = txtEntServiceURI.Text;
            e1.UserName = txtEntUserLogin.Text;
            e1.UserPassword = txtEntUserPassword.Text;
            e1._tmAndTermServer = chkTMTermServer.Checked;
            // TryParse always writes to port, so text that is not a whole number leaves the port
            // at 0, not 1987.
            Int32.TryParse(txtServerPort.Text, out port);
            e1.Port = port;

            try
            {
                // The server object is rebuilt from the unsaved text box values on every test. The
                // password change later uses whichever object was built last.
                _fsRes = new FluencyServer(e1, _registered);
                string result = _fsRes.TestAuthorize();
                // Two pairs of replies mean the same thing: "Login" and "AUTHORIZED" are success,
                // and "Logoff" and "NOT_AUTHORIZED" both mean bad credentials. "1" means the
                // server could not be reached at all.
                if (result == "Login")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Connected to " + e1.ServiceURL + " successfully.", "Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // _uriTest is only ever set to true here and on the "AUTHORIZED" reply. A
                    // failed test does not reset it.
                    _uriTest = true;
                }
                else if (result == "Logoff")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "The Login or Password for User Settings is incorrect", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result == "1")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to connect to the server.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result == "SERVER_ERROR")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "The server is experiencing problems.\n\nPlease notify the appropriate people", "Server Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result == "NOT_AUTHORIZED")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "The Login or Password for User Settings is incorrect", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result == "SERVER_NOT_CONNECTED")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to connect to the Fluency TM and Term Server.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (result == "AUTHORIZED")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Connected to " + e1.ServiceURL + " successfully.", "Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    _uriTest = true;
                }
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to connect to the Fluency TM and Term Server.", "Status", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Unable to connect to the Fluency TM and Term Server.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables or disables the server settings when the box is checked or unchecked.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void chkEntOverride_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTMTermServer.Checked)
            {
                groupBoxEnt1.Enabled = true;
                _settings._tmAndTermServer = true;
            }
            else
            {
                groupBoxEnt1.Enabled = false;
                _settings._tmAndTermServer = false;
            }
        }

        /// <summary>
        /// Tests the web service provided without showing a message when it succeeds.
        /// </summary>
        /// <returns>Whether the web service passed.</returns>
        private bool SilentURITest()
        {
            Enterprise e1 = new Enterprise();
            int port = 1987;

            e1.ServiceURL = txtEntServiceURI.Text;
            e1.UserName = txtEntUserLogin.Text;
            e1.UserPassword = txtEntUserPassword.Text;
            e1.SystranURL = txtSystranURL.Text;
            e1._tmAndTermServer = chkTMTermServer.Checked;
            Int32.TryParse(txtServerPort.Text, out port);
            e1.Port = port;


            try
            {
                _fsRes = new FluencyServer(e1, _registered);
                string result = _fsRes.TestAuthorize();
                // A null or empty reply counts as a failure and shows no message, unlike the named
                // failure replies.
                if (result == null || result == "")
                    return false;

                // Unlike the button test, a success reply shows no message here. Only the failure
                // replies listed below report to the user.
                if (result == "Logoff")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "The Login or Password for User Settings is incorrect.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (result == "SERVER_ERROR")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "The server is experiencing problems.\n\nPlease notify the appropriate people.", "Server Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (result == "NOT_AUTHORIZED")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "The Login or Password for User Settings is incorrect.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (result == "SERVER_NOT_CONNECTED")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to connect to the Fluency TM and Term Server.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (result == "AUTHORIZED" || result == "Login")
                {
                    // "Login" and "AUTHORIZED" both mean success. Any other reply, such as "1",
                    // counts as a failure.
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Goes to the change password window. Once the password is changed the new password is shown in the form.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnChgPass_Click(object sender, EventArgs e)
        {
            // With no server object yet, the apply handler runs first so the change-password
            // dialog has a connection to work with.
            if (_fsRes == null)
            {
                btnApplySettings_Click(sender, e);
            }

            // The current login and password must both be filled in before a change can be
            // attempted.
            if (txtEntUserLogin.Text != "" && txtEntUserPassword.Text != "")
            {
                _altSettings = _settings;
                ChangePassword cp = new ChangePassword(this, _settings, _fsRes);
                cp.ShowDialog(this);
                // A change is detected only by comparing UserPassword before and after the dialog.
                // The new password is then shown and applied straight away.
                if (_altSettings.UserPassword != _settings.UserPassword)
                {
                    _settings = _altSettings;
                    txtEntUserPassword.Text = _altSettings.UserPassword;
                    btnApplySettings_Click(sender, e);
                }
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please enter the current login and password first.", "Login Expected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region URL Lookup Settings

        /// <summary>
        /// Handles the selection of a different URL lookup profile. Once a new profile is selected
        /// the URLS are displayed to the user.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void ddlURLrofile_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = ddlURLProfile.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, so the first profile is used as the
            // fallback.
            if (i > -1)
                _urlList.CurrentProfile = i;
            else
                _urlList.CurrentProfile = 0;

            SetURLs();
        }

        /// <summary>
        /// Updates the selected URL profile with the values in the text boxes.
        /// </summary>
        private void UpdateURLS()
        {
            // Fields are written in order. If an exception occurs part way through, the fields
            // already written keep their new values and the error is swallowed.
            try
            {
                // Values are trimmed, so leading or trailing spaces typed by the user are never
                // stored.
                _urlList.UrlProfiles[_urlList.CurrentProfile].ProfileName = txtURLProfileName.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url1 = txtURL1.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url2 = txtURL2.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url3 = txtURL3.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url4 = txtURL4.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName1 = txtURL1Name.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName2 = txtURL2Name.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName3 = txtURL3Name.Text.Trim();
                _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName4 = txtURL4Name.Text.Trim(); 
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows the user the changes made to a selected profile.
        /// </summary>
        private void SetURLs()
        {
            txtURL1.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].Url1;
            txtURL2.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].Url2;
            txtURL3.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].Url3;
            txtURL4.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].Url4;
            txtURL1Name.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName1;
            txtURL2Name.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName2;
            txtURL3Name.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName3;
            txtURL4Name.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].UrlName4;
            txtURLProfileName.Text = _urlList.UrlProfiles[_urlList.CurrentProfile].ProfileName;

            // The drop-down is rebuilt from the profile list so that a renamed, added or deleted
            // profile shows up, and then the current profile is reselected.
            ddlURLProfile.Items.Clear();
            foreach (URLList lList in _urlList.UrlProfiles)
            {
                ddlURLProfile.Items.Add(lList.ProfileName);
            }
            ddlURLProfile.SelectedIndex = _urlList.CurrentProfile;
        }

        /// <summary>
        /// Allows the user to delete the selected URL profile. The user must always
        /// have one profile that cannot be deleted because it is needed by FLuency.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnDeleteURLProfile_Click(object sender, EventArgs e)
        {
            // At least one profile is always kept. Deleting the only remaining one shows a message
            // and changes nothing.
            if (_urlList.UrlProfiles.Count > 1)
            {
                if (ddlURLProfile.SelectedIndex > 0)
                {
                    _urlList.UrlProfiles.RemoveAt(ddlURLProfile.SelectedIndex);
                    // The selection moves back to the previous profile. For example, deleting
                    // index 2 of 3 leaves profile 1 current.
                    _urlList.CurrentProfile -= 1;
                }
                else
                {
                    // Deleting the first profile makes the next one, now at index 0, current.
                    _urlList.UrlProfiles.RemoveAt(0);
                    _urlList.CurrentProfile = 0;
                }
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "You must have one profile");
            SetURLs();
        }

        /// <summary>
        /// Adds a new profile to the set of URL Profiles.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnAddProfile_Click(object sender, EventArgs e)
        {
            _urlList.AddProfile();
            // AddProfile puts the new profile at the end of the list, so the last index selects it
            // for editing.
            _urlList.CurrentProfile = _urlList.UrlProfiles.Count - 1;
            SetURLs();
        }

        /// <summary>
        /// Puts the changes made to the URL profiles into effect.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnSaveURLChanges_Click(object sender, EventArgs e)
        {
            // Text box edits must be copied into the profile before SetURLs redisplays it. In the
            // other order they would be overwritten and lost.
            UpdateURLS();
            SetURLs();
        }
        #endregion

        #region Translation Memory Settings

        /// <summary>
        /// Handles the action of changing the TM color for a high match.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTMColorHigh_Click(object sender, EventArgs e)
        {
            // The picker starts at the button's current colour, so cancelling leaves the colour
            // unchanged. The button's BackColor is where the chosen colour is held.
            ColorPicker.Color = btnTMColorHigh.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnTMColorHigh.BackColor = ColorPicker.Color;
                btnTMColorHigh.Invalidate();
            }
        }

        /// <summary>
        /// Handles the action of changing the TM color for a medium match.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTMColorMedium_Click(object sender, EventArgs e)
        {
            // Same pattern as the high match colour: the button's BackColor holds the value.
            ColorPicker.Color = btnTMColorMedium.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnTMColorMedium.BackColor = ColorPicker.Color;
                btnTMColorMedium.Invalidate();
            }
        }

        /// <summary>
        /// Handles the action of changing the TM color for a low match.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTMColorLow_Click(object sender, EventArgs e)
        {
            // Same pattern as the high match colour: the button's BackColor holds the value.
            ColorPicker.Color = btnTMColorLow.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnTMColorLow.BackColor = ColorPicker.Color;
                btnTMColorLow.Invalidate();
            }
        }

        /// <summary>
        /// Handles the action of changing the TM highlight color for a high match.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTMHighlightHigh_Click(object sender, EventArgs e)
        {
            // Highlight colours follow the same pattern as the text colours, using the button's
            // BackColor.
            ColorPicker.Color = btnTMHighlightHigh.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnTMHighlightHigh.BackColor = ColorPicker.Color;
                btnTMHighlightHigh.Invalidate();
            }
        }

        /// <summary>
        /// Handles the action of changing the TM highlight color for a medium match.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTMHighlightMedium_Click(object sender, EventArgs e)
        {
            // Same pattern as the high match highlight.
            ColorPicker.Color = btnTMHighlightMedium.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnTMHighlightMedium.BackColor = ColorPicker.Color;
                btnTMHighlightMedium.Invalidate();
            }
        }

        /// <summary>
        /// Handles the action of changing the TM highlight color for a low match.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnTMHighlightLow_Click(object sender, EventArgs e)
        {
            // Same pattern as the high match highlight.
            ColorPicker.Color = btnTMHighlightLow.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnTMHighlightLow.BackColor = ColorPicker.Color;
                btnTMHighlightLow.Invalidate();
            }
        }

        /// <summary>
        /// Handles the action of changing the location of the terminology database.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnSetTerminologyDB_Click(object sender, EventArgs e)
        {
            // The copy-first tip appears before the file dialog, and only when tips are turned on.
            ShowDBTip();

            OpenFileDialog openDB = new OpenFileDialog();
            // Only an existing file can be chosen, so the dialog cannot create a new database
            // path.
            openDB.CheckFileExists = true;
            openDB.DefaultExt = "sdf";
            openDB.FileName = "FluencyTerm.sdf";
            openDB.Filter = "FluencyTerm.sdf| *.sdf";
            // The dialog opens in the DB folder next to the executable.
            openDB.InitialDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\DB";
            openDB.Title = "Locate Terminology Database";

            if (openDB.ShowDialog() == DialogResult.OK)
            {
                // The new path is stored on the main form and only takes effect after a restart.
                _masterForm._termDBLocation = openDB.FileName;
                txtTerminologyDBLocation.Text = openDB.FileName;
                MessageBox.Show(Form.ActiveForm ?? this, "You will need to close and restart Fluency before\nthese changes will take affect.", "Restart Needed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        /// <summary>
        /// Handles the action of changing the location of the Translation Memory database.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
		private void btnSetTMDBlocation_Click(object sender, EventArgs e)
        {
			ShowDBTip();

            OpenFileDialog openDB = new OpenFileDialog();
            openDB.CheckFileExists = true;
            // The TM database uses the .db extension, unlike the .sdf terminology database.
            openDB.DefaultExt = "db";
            openDB.FileName = "FluencyTM.db";
            openDB.Filter = "FluencyTM.db| *.db";
            openDB.InitialDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\DB";
            openDB.Title = "Locate Translation Memory Database";

            if (openDB.ShowDialog() == DialogResult.OK)
            {
                // The new path is stored on the main form and only takes effect after a restart,
                // as with the terminology database.
                _masterForm._tmDBLocation = openDB.FileName;
                txtTMDBLocation.Text = openDB.FileName;
                MessageBox.Show(Form.ActiveForm ?? this, "You will need to close and restart Fluency before\nthese changes will take affect.", "Restart Needed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
            }
		}

        /// <summary>
        /// Shows the user a tip whenever they want to change the location of a database.
        /// </summary>
        private void ShowDBTip()
        {
            if (chkTips.Checked)
                MessageBox.Show(Form.ActiveForm ?? this, "In order to change the location of the Fluency TM or Terminology\ndatabase, first COPY the database to a new location, and then use\nthis option to set the new location.\n\nWarning: DO NOT REMOVE the database from its original folder. A\ncopy must stay in the orignal location.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion            
        
        #region MT Options

        /// <summary>
        /// Allows the user to test the connection to a Abbyy server.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnConfirmABBYY_Click(object sender, EventArgs e)
        {
            // The Systran URL is saved even when no ABBYY server name is given.
            _settings.SystranURL = txtSystranURL.Text;
            if (txtABBYYName.Text != "")
            {
                _settings.AbbyyIP = txtABBYYName.Text;
                ABBYY abb = new ABBYY(_settings, "");
                List<string> l1 = new List<string>();

                try
                {
                    // If fetching the workflows throws, the list stays empty, and the "Unable to
                    // connect" branch below reports the failure.
                    l1 = abb.GetWorkflows(txtABBYYName.Text);
                }
                catch
                {
                }

                if (l1.Count > 0)
                {
                    foreach (string s1 in l1)
                    {
                        // New workflows are added to whatever the drop-down already holds.
                        ddlWorkflows.Items.Add(s1);
                    }
                    // The first workflow is selected, so a successful check always leaves a
                    // selection.
                    ddlWorkflows.SelectedIndex = 0;
                }
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to connect to server.");
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please provide the server name.");
        }

        /// <summary>
        /// Enables the decimals option only while numbers are checked.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void cbNumber_CheckedChanged(object sender, EventArgs e)
        {
            if (cbNumber.Checked)
            {
                cbDecimals.Enabled = true;
            }
            else
            {
                cbDecimals.Enabled = false;
                // Decimals are cleared as well as disabled, so it can never stay checked while
                // numbers is off.
                cbDecimals.Checked = false;
            }
        }

        /// <summary>
        /// Shows the Systran MT Options if the Systran option is selected.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void rdbSystran_CheckedChanged(object sender, EventArgs e)
        {
            // The handler acts only on the newly checked button, because unchecking the previous
            // radio button also raises CheckedChanged.
            if (rdbSystran.Checked)
            {
                pnlSystranSettings.Visible = true;
                pnlGoogleAPI.Visible = false;
            }
        }

        /// <summary>
        /// Shows the Google MT options if the Google option is selected.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void rdbGoogle_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbGoogle.Checked)
            {
                // Only one of the two provider panels is visible at a time.
                pnlSystranSettings.Visible = false;
                pnlGoogleAPI.Visible = true;
            }
        }

        /// <summary>
        /// Hides the Google and Systran MT options since they are not needed by MyMemory.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void rdbMyMemory_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbMyMemory.Checked)
            { 
                // MyMemory needs neither panel, so both are hidden.
                pnlSystranSettings.Visible = false;
                pnlGoogleAPI.Visible = false;
            }
        }

        /// <summary>
        /// Bing also needs neither panel, so both are hidden.
        /// </summary>
        private void rdbBing_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbBing.Checked)
            {
                pnlSystranSettings.Visible = false;
                pnlGoogleAPI.Visible = false;
            }
        }

        /// <summary>
        /// Shows the form to set the options for the pre and post processing of machine translation.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnAdvMT_Click(object sender, EventArgs e)
        {
            // Only the post table goes to the dialog, but the pre and post tables are always
            // accepted or rejected together.
            ExtraMTOptions emt = new ExtraMTOptions(this, new ObjectSet<MTProcessOptionTable>(new MTProcessOptionTable[] { post }));
            if (emt.ShowDialog(this) == DialogResult.OK)
            {
                // The note only appears when one of the tables really changed. It is checked
                // before AcceptChanges, which clears the change state.
                if (post.HasChanges() || pre.HasChanges())
                    lblAdvMTNote.Visible = true;
                
                post.AcceptChanges();
                pre.AcceptChanges();
            }
            else
            {
                post.RejectChanges();
                pre.RejectChanges();
            }
        }
        #endregion
         
        #region Keyboard Shortcut Settings

        /// <summary>
        /// Builds the set of keyboard shortcuts from the entries in the shortcut list.
        /// </summary>
        /// <returns>A set of defined key combinations and symbols they represent.</returns>
        private SCuts GetKeyboardShortcuts()
        {
            SCuts s1 = new SCuts();
            try
            {
                for (int i = 0; i < lbShortcuts.Items.Count; i++)
                {
                    // Each list entry has the form "modifier TAB key TAB symbol", as built by
                    // btnSCutAdd_Click. An entry with fewer than three parts throws, the loop
                    // stops, and only the entries before it are kept.
                    string[] part = lbShortcuts.Items[i].ToString().Split(new char[] { '\t' });
                    SCutParts s2 = new SCutParts();
                    s2.cntl = part[0];
                    s2.key = part[1];
                    s2.symbol = part[2];
                    s1.sCut.Add(s2);
                }
            }
            catch
            {
            }
            return s1;
        }

        /// <summary>
        /// Adds a key combination to the list of shortcuts.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnSCutAdd_Click(object sender, EventArgs e)
        {
            if (ddlKey.SelectedIndex > -1 && txtInsert.Text != "")
            {
                string cntl = "";
                if (rdbAlt.Checked)
                    cntl = "Alt";
                else
                    cntl = "Alt + Shift";

                // A symbol that contains a tab would break the three-part split when the list is
                // read back.
                lbShortcuts.Items.Add(cntl + "\t" + ddlKey.SelectedItem.ToString() + "\t" + txtInsert.Text);
                txtInsert.Text = "";
                // After an add or remove, the key is reset to the first entry, so the key list is
                // expected to hold at least one item.
                ddlKey.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please select the key and indicate what should be inserted", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Removes a key combination from the list of keyboard shortcuts.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnSCutRemove_Click(object sender, EventArgs e)
        {
            int i = lbShortcuts.SelectedIndex;
            if (i > -1)
            {
                lbShortcuts.Items.RemoveAt(i);
                txtInsert.Text = "";
                ddlKey.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the selected shortcut's key combination and symbol to the user.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void lbShortcuts_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = lbShortcuts.SelectedIndex;
            if (i > -1)
            {
                string[] part = lbShortcuts.Items[i].ToString().Split(new char[] { '\t' });
                if (part[0] == "Alt")
                    rdbAlt.Checked = true;
                else
                    rdbAltShift.Checked = true;
                // The key is selected by its text, so it must match an item in ddlKey exactly.
                ddlKey.SelectedItem = part[1];
                txtInsert.Text = part[2];
            }
        }

        /// <summary>
        /// Shows the font keyboard.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnKeyCutsInsert_Click(object sender, EventArgs e)
        {
            try
            {
                _inDialog = new InsertSymbolDialog(this);
                // The symbol dialog is modeless. It sends chosen symbols back through
                // InsertSymbolKeyboard, and it replaces any earlier dialog reference.
                _inDialog.Show();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inserts the desired symbol into the textbox.
        /// </summary>
        /// <param name="symbol">The symbol to append.</param>
        public void InsertSymbolKeyboard(string symbol)
        {
            // Symbols are appended, so several can be combined into one shortcut.
            txtInsert.Text += symbol;
        }
        #endregion

        /// <summary>
        /// The user has decided to ignore any changes they've made.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnCancelSettings_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The user has decided to save any changes that have been made.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">An optional param the describes what the sender sent.</param>
        private void btnOkSettings_Click(object sender, EventArgs e)
        {
            // OK runs the same apply step as the Apply button and then closes the form. Cancel
            // only closes, so nothing is applied.
            btnApplySettings_Click(sender, e);
            this.Close();
        }
    }
}
