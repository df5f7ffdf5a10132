/*
 * Connects the form to the collaboration server over two TCP connections, one for chat lines and
 * one for serialized Collaboration messages, and keeps the chat controls in step with the
 * connection state. InitializeChatConnection opens both sockets and sends the name#room greeting
 * on each. It then starts two background reader threads and the background worker that drains the
 * queue filled by SendCollaboration. Readers hand every line back to the window thread through
 * BeginInvoke, and the shared _chatConnected flag stops every loop. CloseChatConnection clears
 * that flag and closes the sockets, which ends the blocked reads with an exception the readers
 * swallow.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Chat and shared-segment collaboration. Two connections to the collaboration server (Enterprise.CollabServer):
    /// chat lines on CollabPort, Collaboration messages on CollabDataPort (one base64 line each). Each connection
    /// first sends "name#room"; the server passes every later line to the others in the room.
    /// </summary>
    public partial class Form1
    {
        /// <summary>
        /// Serializes writes to the data stream, because the background worker and SendChatFile on
        /// the window thread both call WriteCollaboration; StreamWriter is not thread-safe, and
        /// unlocked writes could interleave two base64 lines.
        /// </summary>
        private readonly object _collabLock = new object();

        private void InitializeChatConnection()
        {
            _chatName = txtChatUser.Text;
            // An empty room selection falls back to "General", so the greeting always carries a
            // room after the # separator.
            _chatRoom = ddlChatRoom.Text != "" ? ddlChatRoom.Text : "General";
            try
            {
                // Only the first address returned for the host is tried; an empty result throws at
                // the index and is reported like any other connection failure.
                _ipAddr = Dns.GetHostAddresses(_enterpriseSettings.CollabServer)[0];
                _collabChatClient = new TcpClient();
                _collabChatClient.Connect(_ipAddr, _enterpriseSettings.CollabPort);
                _collabDataClient = new TcpClient();
                _collabDataClient.Connect(_ipAddr, _enterpriseSettings.CollabDataPort);
            }
            catch (Exception ex)
            {
                ShowMessageBox("Unable to connect to the collaboration server.\n\n" + ex.Message, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure nothing else is set up: _chatConnected stays false and the controls
                // keep their disconnected state.
                return;
            }
            // Both writers use UTF-8 without a byte order mark and flush after every line, because
            // the server works line by line and a mark would prefix the greeting.
            _swCollabChatSender = new StreamWriter(_collabChatClient.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            _srCollabChatReceiver = new StreamReader(_collabChatClient.GetStream(), Encoding.UTF8);
            _swCollabDataSender = new StreamWriter(_collabDataClient.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            _srCollabDataReceiver = new StreamReader(_collabDataClient.GetStream(), Encoding.UTF8);
            // The greeting goes out before the reader threads start and before any chat line, so
            // it is always the first line the server sees on each connection.
            _swCollabChatSender.WriteLine(_chatName + "#" + _chatRoom);
            _swCollabDataSender.WriteLine(_chatName + "#" + _chatRoom);
            // The flag must be set before the threads start, because both reader loops test it
            // before their first read and would otherwise exit at once.
            _chatConnected = true;
            _thrChatMessaging = new Thread(ReceiveChatMessages) { IsBackground = true };
            _thrChatMessaging.Start();
            _thrDataMessaging = new Thread(ReceiveCollaborations) { IsBackground = true };
            _thrDataMessaging.Start();
            // The worker may already be running, since TryCollaboration also starts it, and
            // RunWorkerAsync throws on a busy worker.
            if (!collaborationBackgroundWorker.IsBusy) collaborationBackgroundWorker.RunWorkerAsync();
            btnChatConnect.Text = "Disconnect";
            txtChatUser.Enabled = false;
            ddlChatRoom.Enabled = false;
            txtChatMessage.Enabled = true;
            btnChatSendFile.Enabled = true;
            txtChatFileUser.Enabled = true;
            // Goes through WriteChat, so with the name Translator1 and room General the line
            // "Translator1 has joined General." is both sent and logged locally.
            SendChatMessage("has joined " + _chatRoom + ".");
        }

        private void CloseChatConnection(string reason)
        {
            // Repeated calls return here, for example a reader's posted close arriving after a
            // failed write already closed the connection.
            if (!_chatConnected) return;
            // Written directly instead of through WriteChat: a failed write there calls
            // CloseChatConnection while the flag is still set, which would recurse. Any failure is
            // ignored so the close always goes on.
            try { _swCollabChatSender.WriteLine(_chatName + " has left (" + reason + ")"); }
            catch { }
            // Cleared before the sockets close, so the reader loops woken by the resulting
            // exception see the flag false and post no second close.
            _chatConnected = false;
            collaborationBackgroundWorker.CancelAsync();
            _collabChatClient.Close();
            _collabDataClient.Close();
            ChatLog("Disconnected: " + reason);
            btnChatConnect.Text = "Connect";
            txtChatUser.Enabled = true;
            ddlChatRoom.Enabled = true;
            txtChatMessage.Enabled = false;
            btnChatSendFile.Enabled = false;
            txtChatFileUser.Enabled = false;
        }

        /// <summary>Sends the typed message as "name: text".</summary>
        private void SendChatMessage()
        {
            // Whitespace-only input is ignored and left in the box; the trim serves only the
            // check, and the message keeps its original spacing.
            if (txtChatMessage.Text.Trim() == "") return;
            WriteChat(_chatName + ": " + txtChatMessage.Text);
            txtChatMessage.Text = "";
        }

        /// <summary>Tells the room what this user does: "name text".</summary>
        private void SendChatMessage(string text)
        {
            // With the name Translator1, the text "has shared a.ftf for collaboration." goes out
            // as "Translator1 has shared a.ftf for collaboration.".
            WriteChat(_chatName + " " + text);
        }

        private void WriteChat(string line)
        {
            if (!_chatConnected) return;
            try
            {
                // Carriage returns are dropped and line feeds become spaces, so one message stays
                // one relayed line: "a\r\nb" goes out as "a b". The local log keeps the unedited
                // text.
                _swCollabChatSender.WriteLine(line.Replace("\r", "").Replace("\n", " "));
                ChatLog(line);
            }
            catch (IOException) { CloseChatConnection("Connection lost"); }
        }

        private void ChatLog(string line)
        {
            // Reader threads call this directly, so the call is re-posted to the window thread
            // with BeginInvoke, which does not block the reader while the log updates.
            if (InvokeRequired) { BeginInvoke(new Action<string>(ChatLog), line); return; }
            rtbChatLog.AppendText(line + "\n");
            rtbChatLog.ScrollToCaret();
        }

        private void ReceiveChatMessages()
        {
            try
            {
                string line;
                // ReadLine blocks until a full line arrives; null means the server ended the
                // stream, and the loop falls through to the close below.
                while (_chatConnected && (line = _srCollabChatReceiver.ReadLine()) != null)
                    ChatLog(line);
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            // Only an end that CloseChatConnection did not cause still finds the flag set. The
            // close is posted to the window thread because it changes controls.
            if (_chatConnected) BeginInvoke(new Action<string>(CloseChatConnection), "Connection lost");
        }

        /// <summary>Collaboration messages of the room: files sent to this user are offered for saving, the
        /// others go to RecieveCollaboration on the window's thread.</summary>
        private void ReceiveCollaborations()
        {
            try
            {
                string line;
                while (_chatConnected && (line = _srCollabDataReceiver.ReadLine()) != null)
                {
                    // Each line is base64 of UTF-8 text, the reverse of WriteCollaboration; a null
                    // result from DeserializeCollaboration skips the line.
                    Collaboration request = new Collaboration().DeserializeCollaboration(Encoding.UTF8.GetString(Convert.FromBase64String(line)));
                    if (request == null) continue;
                    if (request.OperationType == Collaboration.Operation.FILE_TRANSFER)
                    {
                        // The server relays file transfers to the whole room; only the copy whose
                        // Comment equals this user's name is offered, and every other copy is
                        // dropped.
                        if (request.Comment == _chatName) BeginInvoke(new Action<Collaboration>(SaveChatFile), request);
                    }
                    else
                        BeginInvoke(new Action<Collaboration>(RecieveCollaboration), request);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        private void WriteCollaboration(Collaboration request)
        {
            // Base64 keeps the serialized text on a single line even if it contains line breaks,
            // because Convert.ToBase64String inserts none.
            string line = Convert.ToBase64String(Encoding.UTF8.GetBytes(request.SerializeCollaboration(request)));
            lock (_collabLock) _swCollabDataSender.WriteLine(line);
        }

        /// <summary>Sends the queued collaboration messages (SendCollaboration) while connected and collaborating.</summary>
        private void collaborationBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            while (_chatConnected && !worker.CancellationPending)
            {
                Collaboration[] pending;
                // The queue is locked only long enough to take a snapshot and clear it, so the
                // network writes below happen outside that lock.
                lock (_collabMessages)
                {
                    pending = _collabMessages.ToArray();
                    _collabMessages.Clear();
                }
                try
                {
                    foreach (Collaboration request in pending) WriteCollaboration(request);
                }
                catch (IOException) { return; }
                // The queue is polled every 100 ms, so a queued message waits up to about that
                // long before it is written.
                Thread.Sleep(100);
            }
            // The run is marked cancelled only if CancelAsync was requested; a loop that ended
            // because the flag was cleared completes normally.
            e.Cancel = worker.CancellationPending;
        }

        /// <summary>Sends a file to the user named in the "To:" box; false when none was chosen or it could not go.</summary>
        private bool SendChatFile()
        {
            if (!_chatConnected)
            {
                ShowMessageBox("Please connect first.", "Not Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            OpenFileDialog ofd = new OpenFileDialog { Title = "Send File to " + txtChatFileUser.Text.Trim() };
            if (ofd.ShowDialog(this) != DialogResult.OK) return false;
            // The recipient's name travels in Comment and the file's bytes travel in TargetRTF as
            // base64; ReceiveCollaborations on the other side matches Comment against its own user
            // name.
            Collaboration request = new Collaboration
            {
                OperationType = Collaboration.Operation.FILE_TRANSFER,
                Username = _chatName,
                Comment = txtChatFileUser.Text.Trim(),
                Filename = Path.GetFileName(ofd.FileName),
                TargetRTF = Convert.ToBase64String(File.ReadAllBytes(ofd.FileName))
            };
            // Written directly rather than queued, so the return value reports whether the write
            // went out; the lock inside WriteCollaboration keeps it apart from the background
            // sender.
            try { WriteCollaboration(request); }
            catch (IOException) { return false; }
            ChatLog("Sent " + request.Filename + " to " + request.Comment + ".");
            return true;
        }

        private void SaveChatFile(Collaboration request)
        {
            // Runs on the window thread, posted by the data reader, so both dialogs are modal to
            // the window.
            if (ShowMessageBox(request.Username + " has sent you the file " + request.Filename + ".\n\nDo you want to save it?", "File Received", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            SaveFileDialog sfd = new SaveFileDialog { FileName = request.Filename };
            if (sfd.ShowDialog(this) == DialogResult.OK)
                File.WriteAllBytes(sfd.FileName, Convert.FromBase64String(request.TargetRTF));
        }

        /// <summary>
        /// After a document opens while collaborating: the master translator starts a session and sends the
        /// document to the room. Keeps the sender running.
        /// </summary>
        private void TryCollaboration()
        {
            if (!chkCollaborate.Checked || !_chatConnected) return;
            // The sender is started for every collaborator, not only the master.
            if (!collaborationBackgroundWorker.IsBusy) collaborationBackgroundWorker.RunWorkerAsync();
            _isCollaborationMaster = rdbMasterTranslator.Checked;
            // Only a master whose document has segments shares it; everyone else stops here once
            // the sender is running.
            if (!_isCollaborationMaster || _Documents[_curDoc].Segments == null || _Documents[_curDoc].Segments.Count == 0) return;
            // A new session ID is taken each time a master opens a document and is sent with it.
            _collaborationID = GetCollaborationID();
            Collaboration request = new Collaboration
            {
                OperationType = Collaboration.Operation.SEND_DOC_ALL,
                Username = _chatName,
                CollaborationID = _collaborationID,
                Filename = _Documents[_curDoc].CurrentFilename,
                TargetRTF = _Documents[_curDoc].SerializeDocument(_Documents[_curDoc], true, true)
            };
            // Queued for the background worker rather than written here, unlike file transfers.
            SendCollaboration(request);
            SendChatMessage("has shared " + request.Filename + " for collaboration.");
        }

        /// <summary>False (with a notice) while collaborating: the action would change the shared document alone.</summary>
        private bool CheckCollaboration()
        {
            // Returns true whenever the box is unchecked, whether or not a connection is open.
            if (!chkCollaborate.Checked) return true;
            ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>Opens a document received from a collaborator: it is written to its path and loaded from there.</summary>
        private void ProcessDocument(Document doc)
        {
            // Writing to disk first lets the normal load path open the document; any file already
            // at FullPath is replaced.
            SaveDocument(doc, doc.FullPath, false);
            LoadDocument(doc.FullPath);
        }
    }
}
