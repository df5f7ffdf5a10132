/*
 * Keeps the editor's user settings and its web lookup URL profiles, and saves and loads them as
 * files in a subfolder of the user's Documents folder. ConfigFile holds every setting as a public
 * field and is written whole with BinaryFormatter; LoadConfig returns a new object read from disk,
 * or null when that fails. When the Documents copy is missing, CheckConfigFile, CheckWebConfigFile
 * and LoadWebConfig first copy a same-named file from the folder above the application's per-user
 * local data path. LoadConfig does no such copy, so CheckConfigFile must run before it for that
 * other file to be used. URLProfile is saved as UTF-8 text through Utilities and falls back to one
 * default profile when loading fails. SerializeConfig turns the SCuts shortcut list into an XML
 * string and back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Fluency
{
    /// <summary>
    /// BinaryFormatter deserialization runs no constructor or field initializer, so the defaults
    /// below only apply to objects made with new. A loaded object keeps exactly the stored values,
    /// including the private file path.
    /// </summary>
    [Serializable]
    public class ConfigFile
    {
        //config file is in the Documents directory in a separate folder labeled Fluency2011
        private string _configFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Fluency2011" + Path.DirectorySeparatorChar + "fluency2011.cfg");

        //view and general options
        public bool ViewWebResources;
        public bool ViewStatistics;
        public bool SwapPanes;
        public bool ViewDictation;
        public bool ViewTargetPreview;
        public bool ShareTM;
        public bool UseSpellCheck;
        public bool UseTerminology;
        public bool ForceTerminology;
        public bool ForceTMs;
        public bool _chkUpdates;
        public bool ShowTips;
        public bool ShowGlossText;
        public bool DiableInternetResources;
        public Font CurrentFont;
        public Font ResourceFont;
        public int WindowMode;
        public int locX;
        public int locY;
        public int sizeX;
        public int sizeY;
        public int TMCount;
        public int ColorMode;
        public int BackupSetting;
        public Color CurrentSentenceColor;
        public FormWindowState _maximized;
        public string SrcLanguage;
        public string TarLanguage;
        public string SrcLocale;
        public string TarLocale;
        public string _googleAppend;
        public URLProfile _urlList;
        public double _Opacity;
        public int percTMs;
        public string version;
        public int TMPercentage;
        public string[] SentBreak;
        public string[] SentExcept;

        public string csLogin;
        public string csPassword;

        public bool UseMT;
        public bool showWelcome;
        public bool useAutoTM;
        public int autoTMLookback;
        public bool boolOption1;
        public bool boolOption2;
        public bool boolOption3;
        public bool boolOption4;
        public bool boolOption5;
        public bool boolOption6;
        public bool boolOption7;
        public bool boolOption8;
        public string stringOption1;
        public string stringOption2;
        public string stringOption3;
        public string stringOption4;
        public string stringOption5;
        public int intOption1;
        public int intOption2;
        public int intOption3;
        public int intOption4;
        public int intOption5;
        public Nullable<bool> FinalE_sourceHid;
        public Nullable<bool> SimpleE_sourceHid;

        public int MTChoice = 1;

        /// <summary>
        /// These lists start empty only for new objects; after LoadConfig they are whatever lists
        /// were stored.
        /// </summary>
        public List<string> RTabs = new List<string>();
        public List<string> recentDocs = new List<string>();
        public List<StringPair> autoText = new List<StringPair>();

        //chat, term, tm specific
        public string chatUser = "";
        public string chatRoom = "";
        public bool cleanCodes = true;
        public bool enforceNumbers = false;
        public bool sourceTargetPageMode = false;
        public bool chkFuzzy = false;
        public bool termCaseSensitive = true;

        //settings specific
        public bool lockURLs = false;
        public bool enableHoverOverLookup = true;
        public bool convertNumbers = true;
        public bool symbolToolStrip = true;
        public bool convertDates = true;
        public bool copyResourceClipboard = false;
        public bool allowWebBrowserScripts = false;
        public bool suggestTerms = true;
        public bool replaceSuggestTerms = false;
        public bool replaceAutoText = false;
        public bool showTextSpaces = false;
        public bool automaticallyCorrectTargetText = false;

        //these are for saving zoom levels
        public string sourceZoom = "";
        public string targetZoom = "";
        public string tpZoom = "";
        public string resZoom = "";

        //IME
        public int IMEMode = 0;
        //speech
        public bool accessibilityMode = false;

        public string SaveDirectory = "";
        public bool boolOption9 = true;

        public bool promptIdenticalSegments = true;

        public bool? googleVisible = true;
        public bool? onlineVisible = true;
        public bool? myURL1Visible = true;
        public bool? myURL2Visible = true;
        public bool? myURL3Visible = true;
        public bool? myURL4Visible = true;
        public bool? googleTranslateVisible = true;
        public bool? webResourcesVisible = true;

        public List<string> projectList = new List<string>();
        public List<string> domainList = new List<string>();
        public List<string> clientList = new List<string>();

        public bool? autoExpandDash = true;

        public string[] buttonSymbols = Form1.DEFAULT_SYMBOL_BUTTONS;

        //additions for settings dialog
        public Color tmMatchHigh = Color.Green;
        public Color tmMatchMedium = Color.Orange;
        public Color tmMatchLow = Color.Salmon;
        public Color tmHighlightHigh = Color.LightGreen;
        public Color tmHighlightMedium = Color.Yellow;
        public Color tmHighlightLow = Color.Salmon;

        public string eMailAddress = null;

        public MTProcessOptionTable postMTProcessOptions = null;

        /// <summary>
        /// termFont and tmFont start null, unlike the colors above, so code reading them needs its
        /// own fallback font.
        /// </summary>
        public Font termFont = null;
        public Font tmFont = null;

        /// <summary>
        /// Null until a position, size, orientation or state has been stored for that window;
        /// Nullable lets these struct values also record that nothing is set.
        /// </summary>
        public Nullable<Orientation> FinalE_splitWorkArea = null;
        public Nullable<Point> FinalE_windowLocation = null;
        public Nullable<Size> FinalE_windowSize = null;
        public Nullable<FormWindowState> FinalE_windowState = null;
        public Nullable<Orientation> SimpleE_orientation = null;
        public Nullable<Point> SimpleE_windowLocation = null;
        public Nullable<Size> SimpleE_windowSize = null;
        public Nullable<FormWindowState> SimpleE_windowState = null;
        public Nullable<Orientation> Transcription_orientation = null;
        public Nullable<Point> Transcription_windowLocation = null;
        public Nullable<Size> Transcription_windowSize = null;
        public Nullable<FormWindowState> Transcription_windowState = null;
        public Nullable<Color> daggerColor = Color.LightGray;

        public string tmDBLocation = "";
        public string termDBLocation = "";

        public int ttsRate = -2;
        public string ttsVoice = "";

        //settings for PDF/DOC as 1859
        public int _pdfImageQuality = 100;
        public int _pdfTimeout = 120;
        public bool _pdfConnectHyphenated = false;
        public bool _pdfRemoveHiddenText = true;
        public bool _pdfMergeParagraphs = true;
        public bool _pdfExtractText = true;
        public bool _pdfMergeTextBox = true;
        public bool _pdfExtractImage = true;
        public bool _pdfExtractHyperlink = false;
        public bool _pdfDetectHeader = false;
        public bool _pdfShrinkFonts = false;
        public bool _pdfAdjustSpacing = false;
        public bool _pdfAdjustFont = false;
        public int _pdfDocType = 1;
        public int _pdfConversionMethod = 0;
        public Nullable<Color> repetitionColor = Color.Purple;

        /// <summary>
        /// Serializes the config argument, not necessarily this object, to this object's path.
        /// FileStream does not create directories, so the Documents subfolder must already exist.
        /// Failures are shown in a message box and passed to Program.SendEmail instead of being
        /// thrown. The stream is closed on both paths, because the catch never rethrows.
        /// </summary>
        public void SaveConfig(ConfigFile config)
        {
            System.IO.FileStream fs = null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                fs = new FileStream(this._configFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                formatter.Serialize(fs, config);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Unable to save Fluency configuration file.\n\n" + ex.ToString(), "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.SendEmail(ex.ToString());
            }
            if (fs != null)
                fs.Close();
        }

        /// <summary>
        /// Returns a freshly deserialized ConfigFile, or null on any failure. The default object
        /// built first is discarded in both cases, so callers must check for null and build their
        /// own defaults.
        /// </summary>
        public ConfigFile LoadConfig()
        {
            ConfigFile config = new ConfigFile();
            try
            {

                // FileMode.Open throws when the file is absent; that lands in the catch and yields
                // null.
                using (FileStream fs = new FileStream(this._configFilename, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    fs.Seek(0, SeekOrigin.Begin);
                    // The cast fails if the stream holds another type, which also gives null.
                    config = (ConfigFile)formatter.Deserialize(fs);
                }
            }

            catch
            {
                config = null;
            }
            return config;
        }

        /// <summary>
        /// Removes the settings file if present. Errors such as a locked file are ignored, so the
        /// file may still exist afterward.
        /// </summary>
        public void DeleteConfig()
        {
            if (File.Exists(this._configFilename))
            {
                try
                {
                    File.Delete(this._configFilename);
                }
                catch { }
            }
        }

        /// <summary>
        /// Reports whether a settings file is available at the Documents path, copying one there
        /// from the other location first when needed. Any exception gives false, for example a
        /// missing destination folder or a destination file that appeared meanwhile.
        /// </summary>
        public bool CheckConfigFile()
        {
            //check for existence of config file
            try
            {
                if (File.Exists(this._configFilename))
                {
                    return true;
                }
                else
                {
                    // GetDirectoryName drops the last segment of LocalUserAppDataPath, which ends
                    // in the application version, so this folder is shared across versions.
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "fluency2011.cfg")))
                    {
                        System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "fluency2011.cfg"), _configFilename);
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
    }
    //*******************************************************

    public static class SerializeConfig
    {
        /// <summary>
        /// XmlSerializer writes the public sCut list and each entry's public fields. Because
        /// StringWriter reports UTF-16, the XML declaration names that encoding.
        /// </summary>
        public static string SerializeSCut(SCuts list)
        {
            StringWriter writer = new StringWriter();
            XmlSerializer x = new XmlSerializer(typeof(SCuts));
            x.Serialize(writer, list);

            string xs = writer.ToString();
            return xs;
        }

        /// <summary>
        /// Never throws. Malformed XML, a null string or a type mismatch all leave the result as an
        /// empty SCuts with a non-null list, so callers can iterate it directly.
        /// </summary>
        public static SCuts DeserializeSCut(string scutString)
        {

            SCuts tm = new SCuts();
            tm.sCut = new List<SCutParts>();

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SCuts));
                tm = (SCuts)(xmlSerializer.Deserialize(new StringReader(scutString)));
            }
            catch
            {
            }
            return tm;
        }
    }

    [Serializable]
    public class SCuts
    {
        /// <summary>
        /// XmlSerializer runs the constructor, so this list exists even when the XML contains no
        /// entries.
        /// </summary>
        public List<SCutParts> sCut = new List<SCutParts>();
    }

    [Serializable]
    public class SCutParts
    {
        /// <summary>
        /// These default to empty strings, so XmlSerializer writes all three as elements instead of
        /// omitting them as it would for null.
        /// </summary>
        public string cntl = "";
        public string key = "";
        public string symbol = "";
    }

    /// <summary>
    /// Holds several URL lists plus a CurrentProfile number, stored in its own text file.
    /// ConfigFile also holds one in _urlList, so a profile set can be stored both there and here.
    /// </summary>
    [Serializable]
    public class URLProfile
    {
        public List<URLList> UrlProfiles
        {
            get { return this._urlProfiles; }
            set { this._urlProfiles = value; }
        }

        public int CurrentProfile
        {
            get { return this._currentProfile; }
            set { this._currentProfile = value; }

        }

        /// <summary>
        /// Shares the Documents subfolder with the settings file. StreamWriter does not create that
        /// folder, so saving fails when it is missing.
        /// </summary>
        private string _webConfigFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Fluency2011" + Path.DirectorySeparatorChar + "fluencyWeb2011.cfg");

        private List<URLList> _urlProfiles = new List<URLList>();

        /// <summary>
        /// Starts at 0; the fallback in LoadWebConfig leaves it there with exactly one entry in the
        /// list.
        /// </summary>
        private int _currentProfile = 0;

        public URLProfile ()
	    {}

        /// <summary>
        /// Appends a URLList with its built-in defaults; a new URLProfile has no entries until this
        /// is called.
        /// </summary>
        public void AddProfile()
        {
            URLList addList = new URLList();
            this._urlProfiles.Add(addList);  
        }

        /// <summary>
        /// Writes config, which may differ from this instance, as the text from
        /// Utilities.Serialize, replacing any existing file with UTF-8 content. Failures go to a
        /// message box and Program.SendEmail instead of being thrown.
        /// </summary>
        public void SaveWebConfig(URLProfile config)
        {
            try
            {
                string str = Utilities.Serialize<URLProfile>(config);
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(_webConfigFilename, false, Encoding.UTF8))
                    {
                        sw.Write(str);
                        sw.Close();
                    }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Unable to save Fluency configuration file.\n\n" + ex.ToString(), "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.SendEmail(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the file from the other location when needed, then reads and deserializes it. Any
        /// failure, including no file in either place, yields a new URLProfile with one default
        /// URLList, so the result is never null.
        /// </summary>
        public URLProfile LoadWebConfig()
        {
            URLProfile urlProfile;
            try
            {
                // The copy happens only when the Documents file is missing, so an existing file is
                // never replaced.
                if (!File.Exists(this._webConfigFilename))
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "fluencyWeb2011.cfg")))
                        System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "fluencyWeb2011.cfg"), _webConfigFilename);
                }

                string str = "";

                    // The true argument lets a byte order mark override the UTF-8 default.
                    using (StreamReader sr = new StreamReader(this._webConfigFilename, Encoding.UTF8, true))
                    {
                        str = sr.ReadToEnd();
                        sr.Close();
                    }

                // A parse failure here falls to the catch. A damaged file then gives the default
                // profile and stays on disk until the next save overwrites it.
                urlProfile = Utilities.Deserialize<URLProfile>(str);
            }
            catch (Exception)
            {
                urlProfile = new URLProfile();
                urlProfile.AddProfile();
            }

            return urlProfile;
        }

        /// <summary>
        /// Errors such as a locked file are ignored, leaving the file in place.
        /// </summary>
        public void DeleteWebConfig()
        {
            if (File.Exists(this._webConfigFilename))
            {
                try
                {
                    File.Delete(this._webConfigFilename);
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the same copy step as LoadWebConfig, then reports whether the Documents file now
        /// exists. An exception during the copy gives false even if the source file was found.
        /// </summary>
        public bool CheckWebConfigFile()
        {
            //check for existence of config file
            try
            {
                if (!File.Exists(this._webConfigFilename))
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "fluencyWeb2011.cfg")))
                        System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "fluencyWeb2011.cfg"), _webConfigFilename);
                }

                if (File.Exists(this._webConfigFilename))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// One named set of four URLs with display names. A new instance has the profile name Default,
    /// and every slot holds the same address and label until edited.
    /// </summary>
    [Serializable]
    public class URLList
    {
        public string ProfileName
        {
            get { return this._profileName; }
            set { this._profileName = value; }
        }

        public string Url1
        {
            get { return this._url1; }
            set { this._url1 = value; }
        }

        public string Url2
        {
            get { return this._url2; }
            set { this._url2 = value; }
        }

        public string Url3
        {
            get { return this._url3; }
            set { this._url3 = value; }
        }

        public string Url4
        {
            get { return this._url4; }
            set { this._url4 = value; }
        }

        public string UrlName1
        {
            get { return this._urlName1; }
            set { this._urlName1 = value; }
        }

        public string UrlName2
        {
            get { return this._urlName2; }
            set { this._urlName2 = value; }
        }

        public string UrlName3
        {
            get { return this._urlName3; }
            set { this._urlName3 = value; }
        }

        public string UrlName4
        {
            get { return this._urlName4; }
            set { this._urlName4 = value; }
        }

        //used in URL Viewer and URL Profile
        private string _profileName = "Default";
        private string _url1 = "http://www.bing.com";
        private string _url2 = "http://www.bing.com";
        private string _url3 = "http://www.bing.com";
        private string _url4 = "http://www.bing.com";
        private string _urlName1 = "Bing";
        private string _urlName2 = "Bing";
        private string _urlName3 = "Bing";
        private string _urlName4 = "Bing";

        /// <summary>
        /// A public parameterless constructor, which serializers that create an instance before
        /// filling its properties need.
        /// </summary>
        public URLList ()
	    {}

    }
}
