/*
 * Holds connection settings for a TM and term server, a proxy, a collaboration host, a flow
 * service and several external services, and stores them as one serialized file under the user's
 * documents folder. SaveEntConfig encrypts the password fields in place, serializes the whole
 * object through Utilities.Serialize and writes it as UTF-8, then decrypts the same fields so the
 * caller's object is readable again. LoadEntConfig and CheckEntConfigFile both copy a fallback
 * file into place when the main file is absent, and LoadEntConfig returns a default instance when
 * reading or deserializing fails. Password fields hold readable values in memory and
 * Fluencyx32-encrypted values on disk, so EncryptConfig and DecryptConfig must cover the same
 * eight fields.
 */
using System;
using System.Windows.Forms;
using System.IO;

using System.Security.Cryptography;

namespace Fluency
{
    /// <summary>
    /// Instances are plain settings holders; the file methods below do not fill the instance they
    /// are called on and use only its _srvrConfigFilename, so any new Enterprise() can be used to
    /// load or save.
    /// </summary>
    [Serializable()]
    public class Enterprise
    {

        /// <summary>
        /// Set once per instance from the documents folder, giving
        /// Documents\Fluency2011\FluencySrvr2011.cfg for a default profile. The Fluency2011 folder
        /// is not created here, so writing or copying into it throws while that folder is missing.
        /// </summary>
        private string _srvrConfigFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Fluency2011\\FluencySrvr2011.cfg");

        private bool enterprise = false;
        /// <summary>
        /// _tmAndTermServer only reads and writes the enterprise flag above, which defaults to
        /// false.
        /// </summary>
        public bool _tmAndTermServer
        {
            set { enterprise = value; }
            get { return enterprise; }
        }
        private int _serverVersion = 1;
        public int ServerVersion
        {
            set { _serverVersion = value; }
            get { return _serverVersion; }
        }
        /// <summary>
        /// Default proxy authentication type; ProxyUsername, ProxyPassword and ProxyDomain start
        /// empty, and of these only the password is encrypted when saved.
        /// </summary>
        private string _proxyAuthType = "Basic";
        public string ProxyAuthType
        {
            set { _proxyAuthType = value; }
            get { return _proxyAuthType; }
        }
        private string _proxyServer = "";
        public string ProxyServer
        {
            set { _proxyServer = value; }
            get { return _proxyServer; }
        }
        private string _proxyUsername = "";
        public string ProxyUsername
        {
            set { _proxyUsername = value; }
            get { return _proxyUsername; }
        }
        private string _proxyPassword = "";
        public string ProxyPassword
        {
            set { _proxyPassword = value; }
            get { return _proxyPassword; }
        }
        private string _proxyDomain = "";
        public string ProxyDomain
        {
            set { _proxyDomain = value; }
            get { return _proxyDomain; }
        }

        /// <summary>
        /// ServiceURL through ServiceAuthType describe the main service connection; every setter
        /// here and below stores its value unchecked, so null or empty strings are kept exactly as
        /// given.
        /// </summary>
        private string serviceURL = "";
        public string ServiceURL
        {
            set { serviceURL = value; }
            get { return serviceURL; }
        }

        private int port = 1987;
        public int Port
        {
            set { port = value; }
            get { return port; }
        }

        private string serviceUsername = "";
        public string ServiceUsername
        {
            set { serviceUsername = value; }
            get { return serviceUsername; }
        }
        private string serviceDomain = "";
        public string ServiceDomain
        {
            set { serviceDomain = value; }
            get { return serviceDomain; }
        }
        private string servicePassword = "";
        public string ServicePassword
        {
            set { servicePassword = value; }
            get { return servicePassword; }
        }
        private string serviceAuthType = "";
        public string ServiceAuthType
        {
            set { serviceAuthType = value; }
            get { return serviceAuthType; }
        }
        /// <summary>
        /// UserPassword is one of the eight fields encrypted on save, while UserName is saved
        /// unchanged.
        /// </summary>
        private string userName = "10000";
        public string UserName
        {
            set { userName = value; }
            get { return userName; }
        }
        private string userPassword = "";
        public string UserPassword
        {
            set { userPassword = value; }
            get { return userPassword; }
        }
        /// <summary>
        /// OverrideEnterprise and the two Alt server strings are only stored here; nothing in this
        /// class reads them.
        /// </summary>
        private bool overrideEnterprise = false;
        public bool OverrideEnterprise
        {
            set { overrideEnterprise = value; }
            get { return overrideEnterprise; }
        }
        private string altTMDBServer = "";
        public string AltTMDBServer
        {
            set { altTMDBServer = value; }
            get { return altTMDBServer; }
        }
        private string altTermDBServer = "";
        public string AltTermDBServer
        {
            set { altTermDBServer = value; }
            get { return altTermDBServer; }
        }

        /// <summary>
        /// Collaboration defaults; CollabPort and CollabDataPort are independent values, and
        /// nothing here checks that they differ or lie in the valid port range.
        /// </summary>
        private string _collabServer = "www.collab-host.example";
        public string CollabServer
        {
            set { _collabServer = value; }
            get { return _collabServer; }
        }
        private int _collabPort = 1986;
        public int CollabPort
        {
            set { _collabPort = value; }
            get { return _collabPort; }
        }
        private int _collabDataPort = 1985;
        public int CollabDataPort
        {
            set { _collabDataPort = value; }
            get { return _collabDataPort; }
        }

        private bool _fluencyFlow = false;
        public bool FluencyFlow
        {
            set { _fluencyFlow = value; }
            get { return _fluencyFlow; }
        }
        /// <summary>
        /// The flow service fields mirror the main service block; FlowServicePassword and
        /// FlowUserPassword are both encrypted on save.
        /// </summary>
        private string flowServiceURL = "";
        public string FlowServiceURL
        {
            set { flowServiceURL = value; }
            get { return flowServiceURL; }
        }

        private string flowServiceUsername = "";
        public string FlowServiceUsername
        {
            set { flowServiceUsername = value; }
            get { return flowServiceUsername; }
        }
        private string flowServiceDomain = "";
        public string FlowServiceDomain
        {
            set { flowServiceDomain = value; }
            get { return flowServiceDomain; }
        }
        private string flowServicePassword = "";
        public string FlowServicePassword
        {
            set { flowServicePassword = value; }
            get { return flowServicePassword; }
        }
        private string flowServiceAuthType = "";
        public string FlowServiceAuthType
        {
            set { flowServiceAuthType = value; }
            get { return flowServiceAuthType; }
        }
        private string flowUserName = "username";
        public string FlowUserName
        {
            set { flowUserName = value; }
            get { return flowUserName; }
        }
        private string flowUserPassword = "";
        public string FlowUserPassword
        {
            set { flowUserPassword = value; }
            get { return flowUserPassword; }
        }

        /// <summary>
        /// Of this group only SysPass is encrypted on save; SysLogin, SysDomain and SysType are
        /// written unchanged.
        /// </summary>
        private string systranURL = "";
        public string SystranURL
        {
            set { systranURL = value; }
            get { return systranURL; }
        }
        private string sysLogin = "";
        public string SysLogin
        {
            set { sysLogin = value; }
            get { return sysLogin; }
        }
        private string sysPass = "";
        public string SysPass
        {
            set { sysPass = value; }
            get { return sysPass; }
        }
        private string sysDomain = "";
        public string SysDomain
        {
            set { sysDomain = value; }
            get { return sysDomain; }
        }
        private string sysType = "";
        public string SysType
        {
            set { sysType = value; }
            get { return sysType; }
        }

        /// <summary>
        /// Of this group only LwPass is encrypted on save.
        /// </summary>
        private string languageWeaverURL = "";
        public string LanguageWeaverURL
        {
            set { languageWeaverURL = value; }
            get { return languageWeaverURL; }
        }
        private string lwLogin = "";
        public string LWLogin
        {
            set { lwLogin = value; }
            get { return lwLogin; }
        }
        private string lwPass = "";
        public string LwPass
        {
            set { lwPass = value; }
            get { return lwPass; }
        }
        private string lwDomain = "";
        public string LwDomain
        {
            set { lwDomain = value; }
            get { return lwDomain; }
        }
        private string lwType = "";
        public string LwType
        {
            set { lwType = value; }
            get { return lwType; }
        }
        /// <summary>
        /// GoogleApiKey is not among the encrypted fields and is saved as given.
        /// </summary>
        private string _googleApiKey = "";
        public string GoogleApiKey
        {
            set { _googleApiKey = value; }
            get { return _googleApiKey; }
        }

        private string abbyyIP = "127.0.0.1";
        public string AbbyyIP
        {
            set { abbyyIP = value; }
            get { return abbyyIP; }
        }
        private string workFlow = "Default Workflow";
        public string WorkFlow
        {
            set { workFlow = value; }
            get { return workFlow; }
        }

        /// <summary>
        /// AbbyPassword is encrypted on save; AbbyLogin, AbbyDomain and AbbbyType are not.
        /// </summary>
        private string abbyLogin = "";
        public string AbbyLogin
        {
            set { abbyLogin = value; }
            get { return abbyLogin; }
        }
        private string abbyPassword = "";
        public string AbbyPassword
        {
            set { abbyPassword = value; }
            get { return abbyPassword; }
        }
        private string abbyDomain = "";
        public string AbbyDomain
        {
            set { abbyDomain = value; }
            get { return abbyDomain; }
        }
        private string abbbyType = "";
        public string AbbbyType
        {
            set { abbbyType = value; }
            get { return abbbyType; }
        }

        /// <summary>
        /// The path comes from this instance, not from config. EncryptConfig changes and returns
        /// the same object, so the caller's instance briefly holds encrypted passwords and gets
        /// readable ones back at the end; reassigning the parameter has no effect outside the
        /// method.
        /// </summary>
        public void SaveEntConfig(Enterprise config)
        {
            // Encryption has to come before serialization so that the written text holds the
            // encrypted password values.
            config = EncryptConfig(config);
            try
            {
                string serial = Utilities.Serialize(config);
                // Passing false for append truncates any existing file, so each save replaces the
                // whole configuration.
                using (StreamWriter output = new StreamWriter(_srvrConfigFilename, false, System.Text.Encoding.UTF8))
                {
                    output.Write(serial);
                    output.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are shown and passed to Program.SendEmail instead of thrown, so callers
                // cannot tell a failed save from a successful one.
                MessageBox.Show("Unable to save Fluency configuration file.\n\n" + ex.ToString(), "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.SendEmail(ex.ToString());
            }
            // Runs whether or not the write succeeded, which restores readable passwords on the
            // caller's object in both cases.
            config = DecryptConfig(config);
        }

        /// <summary>
        /// Returns a new instance rather than filling this one; on any failure the result is a
        /// default Enterprise, which still passes through DecryptConfig.
        /// </summary>
        public Enterprise LoadEntConfig()
        {
            Enterprise config = new Enterprise();
            try
            {
                // A missing main file is seeded from a copy in the folder one level above
                // LocalUserAppDataPath, since GetDirectoryName drops that path's last segment. If
                // neither file exists, the StreamReader below throws and the catch supplies
                // defaults.
                if (!System.IO.File.Exists(_srvrConfigFilename))
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "FluencySrvr2011.cfg")))
                        System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "FluencySrvr2011.cfg"), _srvrConfigFilename);
                }
                string szSrvrContent = "";
                // Reads the whole file as one string; the true argument lets a byte-order mark
                // override UTF-8.
                using (StreamReader input = new StreamReader(_srvrConfigFilename, System.Text.Encoding.UTF8, true))
                {
                    szSrvrContent = input.ReadToEnd();
                    input.Close();
                }

                config = Utilities.Deserialize<Enterprise>(szSrvrContent);
            }
            catch
            {
                // Missing, unreadable and undeserializable files all end here without any message,
                // unlike a failed save.
                config = new Enterprise();
            }
            // Applied on every path, so the returned password fields hold Fluencyx32.Decrypt
            // results of whatever the file or the defaults contained.
            config = DecryptConfig(config);
            return config;
        }
        /// <summary>
        /// Removes only the main file; the fallback copy above LocalUserAppDataPath stays, so the
        /// next load or check can copy it back. Delete errors are ignored.
        /// </summary>
        public void DeleteEntConfig()
        {
            if (System.IO.File.Exists(_srvrConfigFilename))
            {
                try
                {
                    System.IO.File.Delete(_srvrConfigFilename);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uses the same seeding step as LoadEntConfig, so calling it can create the main file as a
        /// side effect. Returns true only if the main file exists afterwards; any exception, such
        /// as a missing Fluency2011 folder during the copy, yields false.
        /// </summary>
        public bool CheckEntConfigFile()
        {
            try
            {
                if (!System.IO.File.Exists(_srvrConfigFilename))
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "FluencySrvr2011.cfg")))
                        System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath), "FluencySrvr2011.cfg"), _srvrConfigFilename);
                }
                if (System.IO.File.Exists(_srvrConfigFilename))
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

        /// <summary>
        /// Replaces exactly eight password fields with Fluencyx32.Encrypt results directly on the
        /// passed instance and returns that same instance. Any exception is ignored, and the
        /// instance is returned as it stands at that point.
        /// </summary>
        private Enterprise EncryptConfig(Enterprise config)
        {
            try
            {
                config._proxyPassword = Fluencyx32.Encrypt(config._proxyPassword);
                config.abbyPassword = Fluencyx32.Encrypt(config.abbyPassword);
                config.flowServicePassword = Fluencyx32.Encrypt(config.flowServicePassword);
                config.flowUserPassword = Fluencyx32.Encrypt(config.flowUserPassword);
                config.lwPass = Fluencyx32.Encrypt(config.lwPass);
                config.servicePassword = Fluencyx32.Encrypt(config.servicePassword);
                config.sysPass = Fluencyx32.Encrypt(config.sysPass);
                config.userPassword = Fluencyx32.Encrypt(config.userPassword);
            }
            catch { }
            return config;
        }
        /// <summary>
        /// Reverses EncryptConfig over the same eight fields. On failure it shows a warning but
        /// still returns the instance, and the fields after the one that threw keep their stored
        /// values.
        /// </summary>
        private Enterprise DecryptConfig(Enterprise config)
        {
            try
            {
                config._proxyPassword = Fluencyx32.Decrypt(config._proxyPassword);
                config.abbyPassword = Fluencyx32.Decrypt(config.abbyPassword);
                config.flowServicePassword = Fluencyx32.Decrypt(config.flowServicePassword);
                config.flowUserPassword = Fluencyx32.Decrypt(config.flowUserPassword);
                config.lwPass = Fluencyx32.Decrypt(config.lwPass);
                config.servicePassword = Fluencyx32.Decrypt(config.servicePassword);
                config.sysPass = Fluencyx32.Decrypt(config.sysPass);
                config.userPassword = Fluencyx32.Decrypt(config.userPassword);
            }
            catch
            {
                MessageBox.Show("An error ocurred with your security settings that may cause\nissues when trying to connect to a Fluency TM and Term server.", "Security Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return config;
        }
    }
}
