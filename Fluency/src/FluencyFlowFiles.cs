/*
 * Lists, downloads and uploads files on a remote workflow service through a grid window. Every
 * request goes through Send, which stamps the query type and the flow account's login, password
 * and hardware ID onto a TransferObject. It then posts the serialized object as a UTF-8 string to
 * the configured URL and deserializes the reply. LoadContent binds the returned XML table to the
 * grid; Download reads the Filename column of the selected row, and Upload reloads the list
 * afterwards. Network and service errors are not caught here and reach the caller.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TransferObject;

namespace Fluency
{
    /// <summary>
    /// The job files of the FluencyFlow workflow service (Enterprise.FlowServiceURL, signed in as FlowUserName):
    /// lists them, downloads the chosen one and uploads a file. Requests are TransferObjects as to the TM server.
    /// </summary>
    public class FluencyFlowFiles : Form
    {
        private readonly Enterprise _settings;
        private readonly DataGridView _grid = new DataGridView();
        private readonly Button _download = new Button();
        private readonly Button _upload = new Button();
        private readonly Button _refresh = new Button();

        public FluencyFlowFiles(Enterprise settings, bool registered)
        {
            // The grid starts empty, and LoadContent has to be called to fill it.
            _settings = settings;
            Text = "FluencyFlow Files";
            ClientSize = new Size(560, 360);
            _grid.SetBounds(12, 12, 536, 300);
            _grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _download.SetBounds(311, 324, 75, 23);
            _upload.SetBounds(392, 324, 75, 23);
            _refresh.SetBounds(473, 324, 75, 23);
            // The buttons are anchored bottom-right and the grid to all four sides, so resizing
            // the window grows the list while the buttons follow the corner.
            _download.Anchor = _upload.Anchor = _refresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _download.Text = "Download";
            _upload.Text = "Upload";
            _refresh.Text = "Refresh";
            _download.Click += delegate { Download(); };
            _upload.Click += delegate { Upload(); };
            _refresh.Click += delegate { LoadContent(); };
            Controls.AddRange(new Control[] { _grid, _download, _upload, _refresh });
        }

        private TransferObject.TransferObject Send(TransferObject.TransferObject to, QueryType request)
        {
            to.RequestType = request;
            // Credentials are attached to each request individually, taken from the settings at
            // the moment of the call.
            to.Security = new QuerySecurity { Login = _settings.FlowUserName, Password = _settings.FlowUserPassword, MacAddress = SystemInfo.HardwareID };
            // UploadString sends the serialized object as the request body (POST by default) and
            // returns the reply body, which is deserialized back into a TransferObject.
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return TransferObject.TransferObject.DeserializeTObj(client.UploadString(_settings.FlowServiceURL, TransferObject.TransferObject.SerializeTObj(to)));
        }

        /// <summary>Fills the list with the service's files (name, size, when uploaded).</summary>
        public void LoadContent()
        {
            string result = Send(new TransferObject.TransferObject(), QueryType.FLOW_WSTFILES_GETALLFILES).Result;
            // A reply that does not start with "<" is not XML; it is taken as an error message and
            // raised as an InvalidOperationException carrying that text.
            if (!result.StartsWith("<"))
                throw new InvalidOperationException(result);
            DataTable files = new DataTable();
            // ReadXml builds the columns from the XML itself, so the grid shows whatever fields
            // the service returns, and Download relies on one of them being named Filename.
            files.ReadXml(new StringReader(result));
            _grid.DataSource = files;
        }

        private void Download()
        {
            // Nothing happens when no row is selected.
            if (_grid.CurrentRow == null) return;
            string name = _grid.CurrentRow.Cells["Filename"].Value.ToString();
            SaveFileDialog sfd = new SaveFileDialog { FileName = name };
            if (sfd.ShowDialog(this) != DialogResult.OK) return;
            // The file name is sent in TableName. A null Data in the reply is reported as a failed
            // download, and nothing is written.
            byte[] data = Send(new TransferObject.TransferObject { TableName = name }, QueryType.FLOW_WSTFILESFILEITEM_GETFILE).Data;
            if (data != null) File.WriteAllBytes(sfd.FileName, data);
            else MessageBox.Show(this, "The file could not be downloaded.", "FluencyFlow", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Upload()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            if (ofd.ShowDialog(this) != DialogResult.OK) return;
            // Only the file name, without its folder, is sent along with the bytes, and the whole
            // file is read into memory first.
            Send(new TransferObject.TransferObject { TableName = Path.GetFileName(ofd.FileName), Data = File.ReadAllBytes(ofd.FileName) }, QueryType.FLOW_WSTFILES_INSERT);
            LoadContent();
        }
    }
}
