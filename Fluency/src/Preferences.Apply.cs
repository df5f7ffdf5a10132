/*
 * Copies the values of the Preferences form's controls into fields of the main form when Apply is
 * clicked, then persists them. Most settings go straight onto `_masterForm`. Server,
 * collaboration, MT access, workflow and Abbyy values are gathered into a new `Enterprise` object,
 * which is handed over through `PassEnterprise` just before `SaveConfig` writes the configuration.
 * Numeric text is parsed with `TryParse` fallbacks, and drop-down reads sit in empty catch blocks,
 * so bad input keeps defaults or earlier values instead of aborting the apply. The file also shows
 * a notice when Microsoft spell check is chosen, and the form's dispose logic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Fluency
{
    /// <summary>
    /// This class is the main form for the Preferences UserControl.  Its function is to allow a user to modify application
    /// preferences.  This includes foreign MT engine access, file conversion filters, Settings, TM, etc.
    /// </summary>
    public partial class Preferences : Form
    {
        /// <summary>
        /// Apply settings button event.  When selected, prompts the save of the Fluency settings and URL list.
        /// </summary>
        private void btnApplySettings_Click(object sender, EventArgs e)
        {
            // Filled below with the tab names in the order they appear in `lstTabControl`.
            List<string> newList = new List<string>();      //List of new custom menus to save
            Enterprise enterpriseMode = new Enterprise();   //New enterprise item to save
            // The initial value is overwritten by every later `TryParse`, which stores 0 when
            // parsing fails.
            int iPort = 1987;                               //Int for port info
            int temp = 0;

            // An empty Google box leaves the previous append text unchanged. Otherwise the text is
            // stored with a leading space, so "abc" becomes " abc".
            if (txtGoogle.Text.Length > 0)
            {
                _masterForm._googleAppend = " " + txtGoogle.Text;
            }
            //Locks URLs if checked. If unchecked, clears lock.
            _masterForm._lockURLs = cbLockURLs.Checked;

            _masterForm.SetTabs(2);
            // `UpdateURLS` runs before `_urlList` is assigned to the main form on the next lines.
            UpdateURLS();

            _masterForm._allowWebBrowserAuthentication = cbScriptErrors.Checked;
            _masterForm._urlList = _urlList;

            _masterForm._accessibilityMode = chkAccessibility.Checked;
            _masterForm._showWelcome = chkShowWelcome.Checked;
            _masterForm._showTips = chkTips.Checked;

            // Surrounding whitespace is trimmed, so "  id1 " is stored as "id1".
            _masterForm._creationID = txtCreationID.Text.Trim();

            _masterForm._enableHoverOverLookup = chkEnableHoverOver.Checked;
            _masterForm._copyResourceClipboard = cbCopyResourceClipboard.Checked;
            _masterForm._useSpellCheck = chkSpCheck.Checked;
            _masterForm._chkUpdates = chkUpdates.Checked;

            _masterForm._enforceNumbers = cbNumberMatching.Checked;
            _masterForm._enforcePunctuation = cbEnforcePunctuation.Checked;
            _masterForm._useLanguageExtension = cbLanguageExten.Checked;
            _masterForm._useSourceInTarget = cbSourcePreview.Checked;

            // Non-numeric text parses to 0, which fails the check below and shows the message. The
            // backup setting then keeps its previous value.
            int.TryParse(txtBackup.Text, out iPort);

            //Forces autobackup to occur every 5 seconds or more.
            if (iPort > 4)
                _masterForm._backupSetting = iPort;
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Backup interval must be greater than 5 seconds");

            // The list box order becomes the new tab order passed to `ReOrderTabs`.
            foreach (string x in lstTabControl.Items)
            {
                newList.Add(x);
            }

            _masterForm.ReOrderTabs(newList);
            // `SetTabs(2)` runs a second time here, after the reorder.
            _masterForm.SetTabs(2);
            _masterForm._disableInternet = chkDisableAll.Checked;

            _masterForm._copyNumbers = cbNumber.Checked;
            _masterForm._convertNumbers = cbDecimals.Checked;
            _masterForm._useMicrosoftSpCk = cbMicrosoft.Checked;
            _masterForm._convertDates = cbConvertDates.Checked;
            _masterForm._displayEmptyTerms = cbShowEmpty.Checked;
            _masterForm._tmMatchHigh = btnTMColorHigh.BackColor;
            _masterForm._tmMatchMedium = btnTMColorMedium.BackColor;
            _masterForm._tmMatchLow = btnTMColorLow.BackColor;

            // If no date format is selected, `SelectedItem` is null and the exception is
            // swallowed. Any unmatched text also leaves `_dateFormat` unchanged.
            try
            {
                switch (ddlDateFormat.SelectedItem.ToString())
                {
                    case ("mmddyyyy"):
                        _masterForm._dateFormat = FluencyEnums.DateFormat.US;
                        break;
                    case ("ddmmyyyy"):
                        _masterForm._dateFormat = FluencyEnums.DateFormat.EURO;
                        break;
                    case ("yyyymmdd"):
                        _masterForm._dateFormat = FluencyEnums.DateFormat.ASIAN;
                        break;
                }
            }
            catch
            {
            }

            // A speed of -1 means no speed item is selected. A selected item that is not numeric
            // gives 0 instead.
            int newSpeed= -1;
            string newVoice = "";
            if (ddlTTSspeed.SelectedIndex > -1)
                int.TryParse(ddlTTSspeed.SelectedItem.ToString(), out newSpeed);
            if (ddlTTSVoice.SelectedIndex > -1)
                newVoice = ddlTTSVoice.SelectedItem.ToString();
            // The TTS object is created on first apply only. Later applies update its rate and
            // voice in place.
            if (_masterForm._fluencyTTS == null)
                _masterForm._fluencyTTS = new TTS(newSpeed, newVoice);
            else
            {
                _masterForm._fluencyTTS._ttsRate = newSpeed;
                _masterForm._fluencyTTS._ttsVoice = newVoice;
            }

            _masterForm._promptUpdateSegments = chkUpdateDuplicates.Checked;
            // The repetition color is written through `Form1.Instance`, not through `_masterForm`
            // like the other settings.
            Form1.Instance._repetitionColor = btnRepColor.BackColor;

            enterpriseMode.ServiceURL = txtEntServiceURI.Text;
            enterpriseMode.UserName = txtEntUserLogin.Text;
            enterpriseMode.UserPassword = txtEntUserPassword.Text;
            // A missing or non-numeric server port is stored as 0.
            int.TryParse(txtServerPort.Text, out iPort);
            enterpriseMode.Port = iPort;

            int.TryParse(txtCollabChatPort.Text, out iPort);
            // Zero, negative or non-numeric chat port text falls back to 1986. For example, "abc"
            // parses to 0 and gives 1986.
            if (iPort > 0)
                enterpriseMode.CollabPort = iPort;
            else
                enterpriseMode.CollabPort = 1986;

            int.TryParse(txtCollabDataPort.Text, out iPort);
            // The same fallback applies to the data port, with 1985 as the default.
            if (iPort > 0)
                enterpriseMode.CollabDataPort = iPort;
            else
                enterpriseMode.CollabDataPort = 1985;

            enterpriseMode.CollabServer = txtCollabServer.Text;

            // When the box is unchecked, `_tmAndTermServer` is not assigned and keeps whatever the
            // new `Enterprise` starts with.
            if (chkTMTermServer.Checked)
            {
                // A cached successful `_uriTest` short-circuits the call, so `SilentURITest` runs
                // only when `_uriTest` is false.
                if (_uriTest || SilentURITest())
                {
                    enterpriseMode._tmAndTermServer = true;
                }
                else
                {
                    enterpriseMode._tmAndTermServer = false;
                }
            }

            // The radio buttons are checked in order, and if none is checked the mode falls back
            // to `MYMEMORY`.
            _masterForm._useMT = chkUseMT.Checked;
            //Save MT Engine Selections
            if (rdbGoogle.Checked)
                _masterForm._mtMode = FluencyEnums.MTChoice.GOOGLE;
            else if (rdbBing.Checked)
                _masterForm._mtMode = FluencyEnums.MTChoice.BING;
            else if (rdbSystran.Checked)
                _masterForm._mtMode = FluencyEnums.MTChoice.SYSTRAN;
            else if (rdbMyMemory.Checked)
                _masterForm._mtMode = FluencyEnums.MTChoice.MYMEMORY;
            else
                _masterForm._mtMode = FluencyEnums.MTChoice.MYMEMORY;


            //Save Information for MT Engine Access
            if (rdbSystran.Checked)
                enterpriseMode.SystranURL = txtSystranURL.Text;
            // The Systran URL and Google key are stored only for the selected engine. The other
            // field keeps its `Enterprise` default.
            if (rdbGoogle.Checked)
                enterpriseMode.GoogleApiKey = txtGoogleAPIKey.Text;

            // A copy of `post`, not the object itself, is assigned. If `post` is null, the main
            // form's MT options are left as they were.
            if (post != null)
                _masterForm.PostMTOptions = (MTProcessOptionTable)post.Copy();
            lblAdvMTNote.Visible = false;

            try
            {
                // Index 0 is treated like no selection, so both 0 and -1 give "Default Workflow".
                // Any exception also gives that default.
                if (ddlWorkflows.SelectedIndex > 0)
                    enterpriseMode.WorkFlow = ddlWorkflows.SelectedItem.ToString();
                else
                    enterpriseMode.WorkFlow = "Default Workflow";
            }
            catch
            {
                enterpriseMode.WorkFlow = "Default Workflow";
            }

            //Save Abbyy Server information
            enterpriseMode.AbbyyIP = txtABBYYName.Text;
            enterpriseMode.AbbyLogin = txtAbbSrvLogin.Text;
            enterpriseMode.AbbyPassword = txtAbbSrvPassword.Text;
            enterpriseMode.AbbyDomain = txtAbbSrvDomain.Text;
            enterpriseMode.AbbbyType = txtAbbSrvType.Text;

            //Save TM settings
            _masterForm._saveTUsImmediately = cbSaveInstantTU.Checked;
            _masterForm._enforceTMs = cbEnforceTMs.Checked;
            _masterForm._autoCopySource = cbCopySource.Checked;
            // These three conversions share one try. If one throws (for example a null
            // `SelectedItem` or non-numeric text), the assignments after it are skipped and keep
            // their old values.
            try
            {
                // "Off" maps to 0. Any other item, such as "75", is converted to its number.
                if (ddlPrePopPercent.SelectedItem.ToString() == "Off")
                    _masterForm._tmPrePopPercent = 0;
                else
                    _masterForm._tmPrePopPercent = Convert.ToInt32(ddlPrePopPercent.SelectedItem.ToString());
                _masterForm._tmSearchMaxResult = Convert.ToInt32(ddlTMResults.SelectedItem.ToString());
                _masterForm._charLookback = Convert.ToInt32(txtTMChar.Text);
            }
            catch
            {
            }


            //Save Term Settings
            _masterForm._useFluencyTerminology = cbUseFluencyTerminology.Checked;
            _masterForm._usePersonalTerminology = cbUsePersonalTerminology.Checked;
            _masterForm._trackedTermCaseSensitive = cbTrackTermsCaseSensistive.Checked;
            _masterForm._enforceTrackedTerms = cbEnforceTrackedTerms.Checked;
            _masterForm._enforcePersonalTerminology = cbEnforceTerminology.Checked;
            _masterForm._highlightTerminology = cbHighlightTerms.Checked;
            _masterForm._reorderTerms = cbTermOrder.Checked;

            // This second parse of `txtTMChar` sets the lookback even when the try block above
            // stopped early. It also leaves 0 on bad input, which drives the auto-TM check below.
            int iAutoTMCharacterLookback = 0;

            if (int.TryParse(txtTMChar.Text, out iAutoTMCharacterLookback))
            {
                _masterForm._charLookback = iAutoTMCharacterLookback;
            }

            // Auto TM lookup is turned on only when the box is checked and the lookback is a
            // positive number. For example, "0" or "x" with the box checked still gives false.
            if (iAutoTMCharacterLookback > 0 && cbTMLookup.Checked)
                _masterForm._useAutoTM = cbTMLookup.Checked;
            else
                _masterForm._useAutoTM = false;


            // The setting is stored inverted, so a checked formatting-codes box means codes are
            // not cleaned.
            _masterForm._cleanCodes = !cbFormattingCodes.Checked;

            _masterForm._tmMatchHigh = btnTMColorHigh.BackColor;
            _masterForm._tmMatchMedium = btnTMColorMedium.BackColor;
            _masterForm._tmMatchLow = btnTMColorLow.BackColor;

            _masterForm._tmHighlightHigh = btnTMHighlightHigh.BackColor;
            _masterForm._tmHighlightMedium = btnTMHighlightMedium.BackColor;
            _masterForm._tmHighlightLow = btnTMHighlightLow.BackColor;

            _masterForm._replaceSuggestTerms = cbAutoInsertTerminology.Checked;
            _masterForm._suggestTerms = cbSuggestTerminology.Checked;

            //Save keyboard shortcuts, IME settings and other settings
            try
            {
                // The shortcuts, IME mode and `SetIMEMode` share one try. A failure in
                // `GetKeyboardShortcuts` skips the IME assignment and `SetIMEMode`.
                _masterForm._keyCuts = GetKeyboardShortcuts();
                // The combo box index is cast directly to the enum, so item order must match the
                // enum values. An index of -1 becomes the enum value -1.
                _masterForm._imeMode = (FluencyEnums.IMEMode)ddlIMEMode.SelectedIndex;

                _masterForm.SetIMEMode();
            }
            catch
            {
            }

            _masterForm._autoExpandDash = ckbxDashes.Checked;
            //PDF Settings
            int.TryParse(txtPDFImage.Text, out temp);
            // A failed parse of the image quality or timeout text stores 0, since `temp` is reset
            // by each `TryParse`.
            _masterForm._pdfImageQuality = temp;
            int.TryParse(txtPDFTimeout.Text, out temp);
            _masterForm._pdfTimeout = temp;

            _masterForm._pdfConnectHyphenated = chkPDFConnectHyphenated.Checked;
            _masterForm._pdfRemoveHiddenText = chkPDFRemoveHiddenText.Checked;
            _masterForm._pdfMergeParagraphs = chkPDFMergeParagraphs.Checked;
            _masterForm._pdfExtractText = chkPDFExtractText.Checked;
            _masterForm._pdfMergeTextBox = chkPDFMergeText.Checked;
            _masterForm._pdfExtractImage = chkPDFExtractImages.Checked;
            _masterForm._pdfExtractHyperlink = chkPDFExtractHyperlinks.Checked; 
            _masterForm._pdfDetectHeader = chkPDFDetectHeader.Checked;
            _masterForm._pdfShrinkFonts = chkPDFShrinkFonts.Checked; 
            _masterForm._pdfAdjustSpacing = chkPDFAdjustspacing.Checked;
            _masterForm._pdfAdjustFont = chkPDFAdjustFont.Checked;

            // When neither single- nor multi-column is checked, the document type falls back to
            // `PLEADING`.
            if(rdbPDFSingleCol.Checked)
                _masterForm._pdfDocType = FluencyEnums.PDFDocumentType.SINGLE_COLUMN;
            else if(rdbPDFMultiCol.Checked)
                _masterForm._pdfDocType = FluencyEnums.PDFDocumentType.MULTI_COLUMN;
            else
                _masterForm._pdfDocType = FluencyEnums.PDFDocumentType.PLEADING;

            // When no other option is checked, the conversion method falls back to
            // `USE_TEXTBOXES`.
            if (rdbPDFConvertDefault.Checked)
                _masterForm._pdfConversionMethod = FluencyEnums.PDFConversionMethod.DEFAULT;
            else if(rdbPDFConvertReflow.Checked)
                _masterForm._pdfConversionMethod = FluencyEnums.PDFConversionMethod.REFLOW;
            else if(rdbPDFConvertTabs.Checked)
                _masterForm._pdfConversionMethod = FluencyEnums.PDFConversionMethod.USE_SPACES_AND_TABS;
            else
                _masterForm._pdfConversionMethod = FluencyEnums.PDFConversionMethod.USE_TEXTBOXES;

            // The enterprise settings are passed before `SaveConfig` runs, so the save comes after
            // every value above has been applied.
            _masterForm.PassEnterprise(enterpriseMode);
            _masterForm.SaveConfig();
        }

        private void cbMicrosoft_CheckedChanged(object sender, EventArgs e)
        {
            // The notice appears only when the box becomes checked, not when it is cleared.
            if (cbMicrosoft.Checked)
            {
                MessageBox.Show("Words added to spelling dictionary via inline spell checking and ignored words will not apply to Microsoft final spell check", "Microsoft spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when called from a
            // finalizer. The base form is disposed in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
