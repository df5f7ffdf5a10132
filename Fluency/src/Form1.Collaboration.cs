/*
 * Exchanges collaboration operations between running copies of the editor: translation updates,
 * segment merges and splits, document requests and emergency messages. Outgoing operations are
 * built as Collaboration objects and queued on _collabMessages by SendCollaboration. Incoming ones
 * arrive in RecieveCollaboration, which ignores everything while the collaborate box is unchecked;
 * edits are accepted only when they carry the current _collaborationID. A master answers a
 * document request by serializing its document. A receiver either replaces its open documents with
 * the one it is sent, or, when the ID is already its own, copies over only the targets that
 * differ. Dispose also tears down the collaboration streams and saves settings on exit.
 */
using GlobalMouseKey;
using GlobalMouseKey.MouseHook;
using Microsoft.Office.Interop.OneNote;
using PdfMetamorphosis;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        // Handles collaboration messages (chat messages excluded)
        private void RecieveCollaboration(Collaboration request)
        {
            // While Collaborate is unchecked, every incoming operation, emergency messages
            // included, is discarded at this point.
            if (chkCollaborate.Checked == false) { return; }
            switch (request.OperationType)
            {
                case Collaboration.Operation.EMERGENCY_MESSAGE:
                    // For an emergency message the text travels in the TargetRTF field and is
                    // shown as it arrives, without any RTF conversion.
                    MessageBox.Show(Form.ActiveForm ?? this, "Message from: " + request.Username + "\n\n" + request.TargetRTF, "Message From Collaborator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case Collaboration.Operation.MERGE: // Merge a a collaborator's segment
                    // A merge is applied only when a non-empty current document is open and the
                    // collaboration ID matches, so merges from other sessions are ignored.
                    if (this._Documents[this._curDoc] != null && this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0 && request.CollaborationID == this._collaborationID)
                    {
                        // Any exception while applying the merge, such as segment SegID+1 not
                        // existing, shows an error and unticks Collaborate, which stops all
                        // further incoming operations.
                        try
                        {
                            if (this._Documents[this._curDoc].Segments._sentenceCurr == request.SegID)
                            {
                                MessageBox.Show("Another collaborator has done a merge involving the segment you are currently on.", "Merge Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            // The merge spans from the start of segment SegID to the end of
                            // segment SegID+1. For example, starts 100 and 140 with a length of 25
                            // give Merge(100, (140-100)+25 = 65). The count sent by
                            // CollaborationMerge comes back through TargetRTF as a decimal string.
                            _Documents[this._curDoc].Segments.Merge(this._Documents[this._curDoc].Segments[request.SegID].Start, (this._Documents[this._curDoc].Segments[request.SegID + 1].Start - this._Documents[this._curDoc].Segments[request.SegID].Start) + this._Documents[this._curDoc].Segments[request.SegID + 1].Length, true, this._Documents[this._curDoc].SrcText, true, request.SegID, Convert.ToInt32(request.TargetRTF)); // 1.8.0.6
                            // The merged segment's highlight is cleared and redrawn, then the
                            // unfinished count and the status bar are recomputed from the new
                            // segment count.
                            ClearHighlight(request.SegID); // 1.7.8
                            UpdateSentenceHighlight();
                            WrtbSource.Refresh();
                            CheckUnfinished();
                            SetStatsStatus(true, this._Documents[this._curDoc].Segments.Count, this._Documents[this._curDoc].Segments._unfinishedSentence, this._Documents[this._curDoc].Segments._sentenceCurr + 1, this._Documents[this._curDoc].SourceCount, this._Documents[this._curDoc].TargetCount, 0);
                        }
                        catch { MessageBox.Show("An error ocurred while trying to synchronize a merge on the document.\n\nYou should stop collaborating and then start again.", "Collaboration Merge Error", MessageBoxButtons.OK, MessageBoxIcon.Error); chkCollaborate.Checked = false; }
                    }
                    break;
                case Collaboration.Operation.SPLIT: // Splits a collaborator's segment
                    if (this._Documents[this._curDoc] != null && this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0 && request.CollaborationID == this._collaborationID)
                    {
                        try
                        {
                            // The local user is only warned when the split touches their current
                            // segment; the split is applied in either case.
                            if (this._Documents[this._curDoc].Segments._sentenceCurr == request.SegID)
                            {
                                MessageBox.Show("Another collaborator has done a split on the segment you are currently on.", "Split Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            // A split reuses message fields: TargetRTF carries the text position
                            // and Filename the start of the new segment, both as decimal strings
                            // written by CollaborationSplit.
                            _Documents[_curDoc].Segments.Split(Convert.ToInt32(request.TargetRTF), Convert.ToInt32(request.Filename)); // 1.8.0.6
                            WrtbSource.SelectionColor = Color.Black;
                            UpdateSentenceHighlight(true, true, true);
                            CheckUnfinished();
                            SetStatsStatus(true, this._Documents[this._curDoc].Segments.Count, this._Documents[this._curDoc].Segments._unfinishedSentence, this._Documents[this._curDoc].Segments._sentenceCurr + 1, this._Documents[this._curDoc].SourceCount, this._Documents[this._curDoc].TargetCount, 0);

                            // The translation format is set up again from the source and the
                            // source selection moves to the start of the current segment.
                            // HighlightDaggers then runs on both the source pane and the target
                            // preview.
                            TranslationFormatInitFromSource(); // 1.7.8
                            WrtbSource.SelectTerText(this._Documents[this._curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start, -1, this._Documents[this._curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start, -1, true); // 1.4.0, 1.8.0.8
                            HighlightDaggers(WrtbSource, false, true);
                            HighlightDaggers(WrtbTargetPreview, false, true);
                        }
                        catch { MessageBox.Show("An error ocurred while trying to synchronize a split on the document.\n\nYou should stop collaborating and then start again.", "Collaboration Split Error", MessageBoxButtons.OK, MessageBoxIcon.Error); chkCollaborate.Checked = false; }
                    }
                    break;
                case Collaboration.Operation.REQUEST_DOC:
                    // Only the master answers a document request, and only after the user agrees.
                    // The reply reuses the request object, so Username and Filename still hold the
                    // requester's values.
                    if (this._Documents[this._curDoc] != null && this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0 && _isCollaborationMaster == true)
                    {
                        if (MessageBox.Show(request.Username + " has requested a copy of your file.\n\nAllow them to collaborate?", "Allow Collaboration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The whole current document is serialized into TargetRTF and stamped
                            // with this session's ID, which the receiver then adopts.
                            request.TargetRTF = _Documents[_curDoc].SerializeDocument(_Documents[_curDoc], true, true); // 1.8.0.6
                            request.CollaborationID = this._collaborationID;
                            request.OperationType = Collaboration.Operation.SEND_DOC_SINGLE;
                            SendCollaboration(request);
                        }
                    }
                    break;
                case Collaboration.Operation.SEND_DOC_ALL:
                    // SEND_DOC_ALL is offered only to a copy that is not the master; accepting
                    // turns it into a follower carrying the sender's ID.
                    if (_isCollaborationMaster == false)
                    {
                        if (MessageBox.Show(request.Username + " has sent you a copy of their file.\n\nDo you want to collaborate with them?", "Begin Collaboration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            _isCollaborationMaster = false;
                            rdbMasterTranslator.Checked = false;
                            this._collaborationID = request.CollaborationID;
                            // If any document is open, all documents are closed before the
                            // received one is loaded.
                            if (this._Documents.Count > 0 || (this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0))
                            {
                                CloseAllDocuments();
                            }

                            //1.4.3
                            _ldStatus = new LoadStatus("Loading collaboration document...", "");
                            _ldStatus.Show();
                            _ldStatus.Refresh();


                            Document tempDoc = new Document();
                            // A deserialization exception is swallowed. tempDoc then stays the
                            // empty new Document and is handled by the segment and source checks
                            // below, while a null result goes to the error box.
                            try
                            {
                                tempDoc = tempDoc.DeserializeDocument(request.TargetRTF);
                            }
                            catch { }

                            if (tempDoc != null)
                            {
                                // The received document has no local file, so it is given the path
                                // temp.ftf inside _currDirectory.
                                tempDoc.FullPath = System.IO.Path.Combine(_currDirectory, "temp.ftf"); // 1.7.0
                                // A document that arrives with segments is loaded as it is. One
                                // with an empty segment list but with source text is segmented
                                // here first, by dialog parsing or by sentence ends over the whole
                                // source.
                                if (tempDoc.Segments != null && tempDoc.Segments.Count > 0)
                                {
                                    _ldStatus.UpdateStatus("Loading collaboration document", "Loading panes...");
                                    _ldStatus.Refresh();

                                    ProcessDocument(tempDoc);
                                    SendChatMessage("has begun collaborating on " + request.Filename);
                                    MessageBox.Show(Form.ActiveForm ?? this, "You may need to refresh the Target Preview by clicking on the \"Refresh Preview\" button.", "Target Preview", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // With neither segments nor source text the payload cannot be
                                    // used, and only an error is shown.
                                    if (tempDoc.Segments != null && tempDoc.SrcText != "")
                                    {
                                        _ldStatus.UpdateStatus("Loading collaboration document", "Rebuilding source...");
                                        _ldStatus.Refresh();
                                        if (tempDoc.IsDialog)
                                            tempDoc = ParseDialog(tempDoc);
                                        else
                                            tempDoc = ParseEndOfSentences(tempDoc, false, 0, tempDoc.SrcText.Length);
                                        ProcessDocument(tempDoc);
                                        SendChatMessage("has begun collaborating on " + request.Filename);
                                        MessageBox.Show(Form.ActiveForm ?? this, "You may need to refresh the Target Preview by clicking on the \"Refresh Preview\" button.", "Target Preview", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                        MessageBox.Show(Form.ActiveForm ?? this, "There was an error in loading the collaboration file.", "Document Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                                MessageBox.Show(Form.ActiveForm ?? this, "There was an error in loading the collaboration file.", "Document Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The progress window is closed on every path, and errors while
                            // closing it are ignored.
                            try
                            {
                                _ldStatus.Close();
                                _ldStatus.Dispose();
                            }
                            catch { }
                        }
                    }
                    break;
                case Collaboration.Operation.SEND_DOC_SINGLE:
                    // A document from a different session is offered as a new collaboration; one
                    // carrying this copy's own ID is treated as a resynchronization in the branch
                    // below.
                    if (request.CollaborationID != this._collaborationID)
                    {
                        if (MessageBox.Show(request.Username + " has sent you a copy of their file.\n\nDo you want to collaborate with them?", "Begin Collaboration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            _isCollaborationMaster = false;
                            rdbMasterTranslator.Checked = false;
                            this._collaborationID = request.CollaborationID;
                            if (this._Documents.Count > 0 || (this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0))
                            {
                                CloseAllDocuments();
                            }

                            //1.4.3
                            _ldStatus = new LoadStatus("Loading collaboration document...", "");
                            _ldStatus.Show();
                            _ldStatus.Refresh();
                            Document tempDoc = new Document();
                            try
                            {
                                tempDoc = tempDoc.DeserializeDocument(request.TargetRTF);
                            }
                            catch { }

                            if (tempDoc != null)
                            {
                                tempDoc.FullPath = System.IO.Path.Combine(_currDirectory, "temp.ftf"); // 1.7.0
                                if (tempDoc.Segments != null && tempDoc.Segments.Count > 0)
                                {
                                    _ldStatus.UpdateStatus("Loading collaboration document", "Loading panes...");
                                    _ldStatus.Refresh();
                                    ProcessDocument(tempDoc);
                                    SendChatMessage("has begun collaborating on " + request.Filename);
                                    MessageBox.Show(Form.ActiveForm ?? this, "You may need to refresh the Target Preview by clicking on the \"Refresh Preview\" button.", "Target Preview", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    if (tempDoc.Segments != null && tempDoc.SrcText != "")
                                    {
                                        _ldStatus.UpdateStatus("Loading collaboration document", "Rebuilding source...");
                                        _ldStatus.Refresh();
                                        if (tempDoc.IsDialog)
                                            tempDoc = ParseDialog(tempDoc);
                                        else
                                            tempDoc = ParseEndOfSentences(tempDoc, false, 0, tempDoc.SrcText.Length);
                                        ProcessDocument(tempDoc);
                                        SendChatMessage("has begun collaborating on " + request.Filename);
                                        MessageBox.Show(Form.ActiveForm ?? this, "You may need to refresh the Target Preview by clicking on the \"Refresh Preview\" button.", "Target Preview", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        // A failed load resets the ID to 0, dropping the session
                                        // that was just adopted.
                                        this._collaborationID = 0;
                                        MessageBox.Show(Form.ActiveForm ?? this, "There was an error in loading the collaboration file.", "Document Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            else
                            {
                                // The same reset applies when deserialization produced null.
                                this._collaborationID = 0;
                                MessageBox.Show(Form.ActiveForm ?? this, "There was an error in loading the collaboration file.", "Document Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            try
                            {
                                _ldStatus.Close();
                                _ldStatus.Dispose();
                            }
                            catch { }
                        }
                    }
                    else if (request.CollaborationID == this._collaborationID)
                    {
                        // A document carrying this copy's own ID means it stopped collaborating
                        // and started again; if the user agrees, it becomes a follower and
                        // resynchronizes.
                        if (MessageBox.Show(Form.ActiveForm ?? this, "It appears that you stopped collaborating on\n" + request.CollaborationID + " and then started again.\n\nResynchronize the file?", "Resynchronize File", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            _isCollaborationMaster = false;
                            rdbMasterTranslator.Checked = false;
                            _ldStatus = new LoadStatus("Synchronizing collaboration document...", "");
                            _ldStatus.Show();
                            _ldStatus.Refresh();
                            Document tempDoc = new Document();

                            try
                            {
                                tempDoc = tempDoc.DeserializeDocument(request.TargetRTF);
                            }
                            catch { }
                            // Any exception during resynchronization ends in the load error box,
                            // for example when Segments is null on either side.
                            try
                            {
                                if (tempDoc != null)
                                {
                                    // With an equal segment count, segments are matched by index
                                    // and only differing targets are copied. Each changed index is
                                    // collected so that only those previews are redrawn; for
                                    // example, 50 segments where targets 7 and 12 differ rewrite
                                    // and refresh just those two.
                                    if (tempDoc.Segments.Count == this._Documents[this._curDoc].Segments.Count)
                                    {
                                        List<int> tempChangeSet = new List<int>();
                                        for (int tempSeg = 0; tempSeg < tempDoc.Segments.Count; tempSeg++)
                                        {
                                            // A failure on one segment is skipped so that the
                                            // remaining segments still synchronize.
                                            try
                                            {
                                                if (tempDoc.Segments[tempSeg].Target != this._Documents[this._curDoc].Segments[tempSeg].Target)
                                                {
                                                    this._Documents[this._curDoc].Segments[tempSeg].Target = tempDoc.Segments[tempSeg].Target;
                                                    tempChangeSet.Add(tempSeg);
                                                }
                                            }
                                            catch { }
                                        }
                                        foreach (int tempCatch in tempChangeSet) { UpdateTargetPreview(tempCatch); }
                                        SendChatMessage("has begun collaborating on " + request.Filename);

                                    }
                                    else
                                    {
                                        // A different segment count means the segmentation no
                                        // longer lines up, so the local documents are closed and
                                        // the received one is loaded in full, as for a new
                                        // session.
                                        if (this._Documents.Count > 0 || (this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0))
                                        {
                                            CloseAllDocuments();
                                        }

                                        tempDoc.FullPath = System.IO.Path.Combine(_currDirectory, "temp.ftf"); // 1.7.0
                                        if (tempDoc.Segments != null && tempDoc.Segments.Count > 0)
                                        {
                                            _ldStatus.UpdateStatus("Loading collaboration document", "Loading panes...");
                                            _ldStatus.Refresh();
                                            ProcessDocument(tempDoc);
                                            SendChatMessage("has begun collaborating on " + request.Filename);
                                            MessageBox.Show(Form.ActiveForm ?? this, "You may need to refresh the Target Preview by clicking on the \"Refresh Preview\" button.", "Target Preview", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            if (tempDoc.Segments != null && tempDoc.SrcText != "")
                                            {
                                                _ldStatus.UpdateStatus("Loading collaboration document", "Rebuilding source...");
                                                _ldStatus.Refresh();
                                                if (tempDoc.IsDialog)
                                                    tempDoc = ParseDialog(tempDoc);
                                                else
                                                    tempDoc = ParseEndOfSentences(tempDoc, false, 0, tempDoc.SrcText.Length);
                                                ProcessDocument(tempDoc);
                                                SendChatMessage("has begun collaborating on " + request.Filename);
                                                MessageBox.Show(Form.ActiveForm ?? this, "You may need to refresh the Target Preview by clicking on the \"Refresh Preview\" button.", "Target Preview", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            else
                                                MessageBox.Show(Form.ActiveForm ?? this, "There was an error in loading the collaboration file.", "Document Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                MessageBox.Show(Form.ActiveForm ?? this, "There was an error in loading the collaboration file.", "Document Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            try
                            {
                                _ldStatus.Close();
                                _ldStatus.Dispose();
                            }
                            catch { }
                        }
                    }
                    break;
                case Collaboration.Operation.TRANSLATION_UPDATE:
                    try
                    {
                        // An update is applied only with a loaded, non-empty document and the same
                        // session ID; any exception in this case is swallowed.
                        if (this._Documents[this._curDoc] != null && this._Documents[this._curDoc].Segments != null && this._Documents[this._curDoc].Segments.Count > 0 && request.CollaborationID == this._collaborationID)
                        {

                            List<int> collabSentenceSet = new List<int>();
                            // A RichTextBox turns the incoming RTF into plain text so both forms
                            // can be passed to UpdateTranslation.
                            RichTextBox targetText = new RichTextBox();
                            targetText.Rtf = request.TargetRTF;

                            // An update to the segment the user is working on needs their
                            // confirmation and shows the new text as plain text with line breaks
                            // removed; updates to other segments apply without asking.
                            if (_Documents[_curDoc].Segments._sentenceCurr == request.SegID)
                            {
                                if (MessageBox.Show(request.Username + " has made a change to the segment you are\ncurrently working on.\n\n" + TMFormat.RTFToText(request.TargetRTF).Replace("\n", "") + "\n\nDo you want to accept the change?", "Begin Collaboration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {

                                    // UpdateTranslation returns the indexes it touched, and more
                                    // than one means the same source occurs again elsewhere in the
                                    // document.
                                    collabSentenceSet = this._Documents[this._curDoc].Segments.UpdateTranslation(targetText.Text, request.TargetRTF, request.Comment, ((Control)WrtbTargetPreview).Text, request.SegID, _Documents[_curDoc].TarLocale); // 1.7.8, 1.8.0.8
                                    // With Collaborate checked, the repetitions are updated
                                    // through CheckOtherSentences without the question being
                                    // shown.
                                    if (collabSentenceSet.Count > 1)
                                        if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (collabSentenceSet.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                            _Documents[_curDoc].Segments.CheckOtherSentences(request.TargetRTF, request.SegID, _Documents[_curDoc].TarLocale, targetText.Text, true);
                                    // Only for the current segment is the edit box WrtbSCTarget
                                    // also overwritten with the incoming RTF.
                                    WrtbSCTarget.Rtf = request.TargetRTF; // 1.7.8
                                    // Translator is a comma-terminated list, and the sender is
                                    // appended once; for example "a," becomes "a,b,".
                                    if (!_Documents[_curDoc].Segments[request.SegID].Translator.Contains(request.Username))
                                        _Documents[_curDoc].Segments[request.SegID].Translator += request.Username + ",";
                                }
                            }
                            else
                            {
                                // Updates to other segments go through the same UpdateTranslation
                                // and repetition steps, just without the prompt.
                                collabSentenceSet = this._Documents[this._curDoc].Segments.UpdateTranslation(targetText.Text, request.TargetRTF, request.Comment, ((Control)WrtbTargetPreview).Text, request.SegID, _Documents[_curDoc].TarLocale); // 1.7.8, 1.8.0.8
                                if (collabSentenceSet.Count > 1)
                                    if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (collabSentenceSet.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                        _Documents[_curDoc].Segments.CheckOtherSentences(request.TargetRTF, request.SegID, _Documents[_curDoc].TarLocale, targetText.Text, true);
                                if (!_Documents[_curDoc].Segments[request.SegID].Translator.Contains(request.Username))
                                    _Documents[_curDoc].Segments[request.SegID].Translator += request.Username + ",";
                            }

                            // Previews are refreshed for every touched segment, but only while the
                            // target preview is shown.
                            if (showTargetPreviewToolStripMenuItem.Checked && collabSentenceSet.Count > 0) // 1.5.1
                            {
                                for (int catchAll = 0; catchAll < collabSentenceSet.Count; catchAll++)  //make sure all highlighted segments are matched
                                    UpdateTargetPreview(collabSentenceSet[catchAll]);  //this makes sure the translations match
                            }
                        }
                    }
                    catch { }
                    break;
            }
        }

        // Sends updated translation to collaborators
        public void UpdateCollaboration(int segID, string targetRTF, string comment) // 1.7.8
        {
            // Nothing is sent unless collaboration is on and the chat connection is up, and only
            // then is the local user recorded as a translator of the segment.
            if (chkCollaborate.Checked && _chatConnected)
            {
                if (!this._Documents[this._curDoc].Segments[segID].Translator.Contains(this._enterpriseSettings.UserName))
                    this._Documents[this._curDoc].Segments[segID].Translator += this._enterpriseSettings.UserName + ",";
                Collaboration request = new Collaboration();
                request.OperationType = Collaboration.Operation.TRANSLATION_UPDATE;
                request.Username = this._enterpriseSettings.UserName;
                request.SegID = segID;
                request.TargetRTF = targetRTF;
                request.Comment = comment;
                // The session ID lets receivers drop updates that belong to other sessions.
                request.CollaborationID = this._collaborationID;
                SendCollaboration(request); // Sends recently updated set
            }
        }

        // Sends merged segments to collaborators
        private void CollaborationMerge(int start, int count)
        {
            if (chkCollaborate.Checked && _chatConnected) // 1.5.1
            {
                Collaboration request = new Collaboration();
                request.OperationType = Collaboration.Operation.MERGE;
                // Merges and splits carry the chat name from txtChatUser, while translation
                // updates carry the enterprise user name.
                request.Username = txtChatUser.Text;
                request.SegID = start;
                // The merge count travels in the TargetRTF field as text; the receiver converts it
                // back with Convert.ToInt32 and passes it to Merge.
                request.TargetRTF = count.ToString(); // 1.7.8
                request.CollaborationID = this._collaborationID;
                SendCollaboration(request); // Sends recently updated set
            }
        }

        // Sends split segments to collaborators
        private void CollaborationSplit(int textPosition, int startNew, int curSeg)
        {
            if (chkCollaborate.Checked && _chatConnected) // 1.7.7
            {
                Collaboration request = new Collaboration();
                request.OperationType = Collaboration.Operation.SPLIT;
                request.Username = txtChatUser.Text;
                request.SegID = curSeg;
                // TargetRTF and Filename carry the two positions as strings, and the receiver
                // reads them in that order for Split. SegID is the segment that was split.
                request.TargetRTF = textPosition.ToString();
                request.Filename = startNew.ToString();
                request.CollaborationID = this._collaborationID;
                SendCollaboration(request); // Sends recently updated set
            }
        }
        // sends a new collab command object
        private void SendCollaboration(Collaboration request)
        {
            // Here a request is only appended to _collabMessages; this method itself does no
            // network writing.
            this._collabMessages.Add(request);
        }
        // Generates a random ID number for collaboration purposes
        private int GetCollaborationID()
        {
            Random random = new Random();
            // The upper bound of Next is exclusive, so every ID has exactly four digits.
            return random.Next(1001, 10000); // Generates a random number from 1001 to 9999
        }


        // Called at closing this instance of CAT Tool
        protected override void Dispose(bool disposing)
        {
            //try than can dispose the exceptions; applicable for the `chatConnected` object.
            try {
                // The updater, the chat connection and the threads are stopped first; any
                // exception in this block is swallowed so that disposal carries on.
                CancelUpdater();
                CloseChatConnection("Closing application"); // 1.7.0.9
                StopAllThreads();
                // If the chat flag is still set after CloseChatConnection, the four streams and
                // both clients are closed directly and the flag is cleared.
                if (_chatConnected == true)
                {
                    _chatConnected = false;
                    _swCollabChatSender.Close();
                    _swCollabDataSender.Close();
                    _srCollabChatReceiver.Close();
                    _srCollabDataReceiver.Close();
                    _collabChatClient.Close();
                    _collabDataClient.Close();
                }
            } catch { }
            try
            {
                // Unsaved work in a non-empty source pane goes to CheckSaveOnClose. Otherwise,
                // when disposing managed resources, settings are saved, a pending patch is
                // installed, the backup file is removed and the connections are closed.
                if (WrtbSource != null && !WrtbSource.IsTextEmpty && !_Documents[_curDoc].fileSaved) // 1.8.0.9c1 
                {
                    CheckSaveOnClose();
                }
                else
                {
                    if (disposing && (components != null))
                    {
                        try
                        {
                            SaveConfig();
                            // InstallUpdates runs only when _installPatch is set, and only after
                            // SaveConfig has run.
                            if (_installPatch == true) InstallUpdates();
                            DeleteBackupFile();
                            components.Dispose(); // 1.4.0
                            CloseParseCon(); //1.4.2.6
                            // The TM connection is closed only if it exists and is open.
                            if (_tmCon != null && _tmCon.State == ConnectionState.Open) _tmCon.Close();

                            // Each cleanup call shares one try, so an exception stops the
                            // remaining steps but not base.Dispose.
                            CloseAllWindows(); // 1.1.5
                        }
                        catch { }
                    }

                    try
                    {
                        base.Dispose(disposing);
                    }
                    catch { }
                }
            }
            catch
            {
                // If the checks above throw, for example when no current document exists, the form
                // is still disposed.
                base.Dispose(disposing);
            }
            // Program.mutex is closed only when Program.gotLock is set, after every other step.
            if (Program.gotLock) Program.mutex.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Key presses with Alt, or F10, arrive as WM_SYSKEYDOWN and are handed to
            // ProgrammedKeys, whose result replaces the default handling; all other keys go to the
            // base class.
            if (msg.Msg == WM_SYSKEYDOWN) // 1.2.9
            {
                return ProgrammedKeys(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
