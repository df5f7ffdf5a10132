/*
 * Lays out the main window's split panes from the View menu ticks. GlobalView is the base layout:
 * every other layout path calls it first and then collapses extra panels. Those paths are view
 * modes, resource and single-pane expansion, the pane swap and the menu toggles, and the toggles
 * also save the settings afterwards. The file also holds the help menu actions and editor display
 * toggles. It enables the items that need a document, dims the window around modal tool windows
 * and stops the background workers. Its taskbar jump list and progress calls do nothing until
 * LoadTaskBarData has set the shared taskbar instance.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace Fluency
{
    /// <summary>
    /// Layout of the main window (View menu, full-screen panes, zoom), keyboard, help menu, taskbar
    /// and the small window helpers used by every part.
    /// </summary>
    public partial class Form1
    {
        private const int WM_SYSKEYDOWN = 0x0104;

        #region Layout

        /// <summary>Lays the panes out as the View menu says. Switched panes put the target above the preview.</summary>
        private void GlobalView()
        {
            bool swap = swapDisplayPanesToolStripMenuItem.Checked;
            // The master's first panel and both work panels are always reopened here, so any
            // collapse made by ResInt or ExpandPane is undone before the menu ticks are applied
            // again.
            splitMaster.Panel1Collapsed = false;
            splitMaster.Panel2Collapsed = !showAllResourcesToolStripMenuItem.Checked;
            splitWork.Panel1Collapsed = false;
            splitWork.Panel2Collapsed = false;
            // These two lines only hide anything when the preview is unticked, and then they hide
            // the panel that holds the preview: Panel1 unswapped, Panel2 swapped. This matches
            // where swapDisplayPanesToolStripMenuItem_Click puts it. Example: preview unticked
            // with swap on gives Panel1Collapsed false and Panel2Collapsed true.
            splitTarget.Panel1Collapsed = !showTargetPreviewToolStripMenuItem.Checked && !swap;
            splitTarget.Panel2Collapsed = !showTargetPreviewToolStripMenuItem.Checked && swap;
            splitGlossandTMs.Panel1Collapsed = !showTMToolStripMenuItem.Checked;
            // A SplitContainer cannot have both panels collapsed, and setting one collapsed
            // reopens the other. So with TM and glossary both off this split still shows a panel,
            // and hiding the pair falls to the next line.
            splitGlossandTMs.Panel2Collapsed = !showGlossTabtoolStripMenuItem.Checked;
            // The resources split loses its first panel only when the TM and glossary ticks are
            // both off.
            splitResources.Panel1Collapsed = !showTMToolStripMenuItem.Checked && !showGlossTabtoolStripMenuItem.Checked;
            splitResources.Panel2Collapsed = !showOtherResourcestoolStripMenuItem.Checked;
            splitTarComment.Panel2Collapsed = !showNotestoolStripMenuItem.Checked;
            toolStripSymbols.Visible = showInsertSymbolsToolStripMenuItem.Checked;
        }

        /// <summary>The layout again; while translating, the pause button also shows whether the timer runs.</summary>
        private void ViewModes(bool translating)
        {
            GlobalView();
            // When not translating, the pause button keeps whatever state it had.
            if (translating)
            {
                btnPause.Enabled = true;
                // The button shows checked exactly when _timerMode is false.
                btnPause.Checked = !_timerMode;
            }
        }

        // Resource area: full = it takes the whole window, browsers = the web tabs alone; otherwise the View menu layout.
        private void ResInt(bool full, bool browsers)
        {
            GlobalView();
            // With full false, the result is just the View menu layout.
            if (!full) return;
            // Collapsing the master's first panel leaves only the resource side. With browsers
            // set, the first resource panel is collapsed as well.
            splitMaster.Panel1Collapsed = true;
            if (browsers) splitResources.Panel1Collapsed = true;
        }

        private void ExpandBrowsers(object sender, EventArgs e)
        {
            // This works as a toggle. While the master's first panel shows, full is true and the
            // area expands. On the next call that panel is already collapsed, so full is false and
            // GlobalView restores the normal layout.
            ResInt(!splitMaster.Panel1Collapsed, true);
        }

        // One pane fills the window; the same key again returns to the normal layout.
        private void ExpandPane(bool expanded, MethodInvoker collapse)
        {
            // The caller computes expanded from the state before this reset, so pressing the same
            // key a second time finds the pane already expanded and just returns to the normal
            // layout.
            GlobalView();
            if (expanded) return;
            // Otherwise the resource side is hidden and the caller's collapse leaves one pane
            // filling the window.
            splitMaster.Panel2Collapsed = true;
            collapse();
        }

        private void ExpandSource()
        {
            // The expanded test is the very state the delegate produces, which is what lets a
            // second call recognise it and toggle back.
            ExpandPane(splitWork.Panel2Collapsed, delegate { splitWork.Panel2Collapsed = true; });
        }

        private void ExpandPreview()
        {
            // Expanded counts only when both panels this delegate collapses are already collapsed.
            ExpandPane(splitWork.Panel1Collapsed && splitTarget.Panel2Collapsed, delegate { splitWork.Panel1Collapsed = true; splitTarget.Panel2Collapsed = true; });
        }

        private void ExpandTarget()
        {
            // Same pattern as the preview, but the target split's other panel is collapsed.
            ExpandPane(splitWork.Panel1Collapsed && splitTarget.Panel1Collapsed, delegate { splitWork.Panel1Collapsed = true; splitTarget.Panel1Collapsed = true; });
        }

        /// <summary>
        /// Each View toggle re-lays out from the current ticks and then saves the settings, so the
        /// layout survives a restart.
        /// </summary>
        private void hideTargetPreviewToolStripMenuItem_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }
        private void hideAllResources_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }
        private void hideGlossToolStripMenuItem_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }
        private void hideTMTabtoolStripMenuItem_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }
        private void hideOtherResourcestoolStripMenuItem_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }
        private void hideInsertSymbolsToolStripMenuItem_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }
        private void showCommentstoolStripMenuItem_Click(object sender, EventArgs e) { GlobalView(); SaveConfig(); }

        /// <summary>Target preview and target trade places (the same panels the redocking code uses).</summary>
        private void swapDisplayPanesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // While undocked, the click is ignored and the tick is left unchanged.
            if (_windUndock) return;
            swapDisplayPanesToolStripMenuItem.Checked = !swapDisplayPanesToolStripMenuItem.Checked;
            bool swap = swapDisplayPanesToolStripMenuItem.Checked;
            // Both panels are emptied before refilling so each moved control ends up in exactly
            // one of them.
            splitTarget.Panel1.Controls.Clear();
            splitTarget.Panel2.Controls.Clear();
            // Example: with swap on, the preview toolstrip container and its status strip go to
            // Panel2, and the target split and its status strip go to Panel1.
            SplitterPanel preview = swap ? splitTarget.Panel2 : splitTarget.Panel1, target = swap ? splitTarget.Panel1 : splitTarget.Panel2;
            preview.Controls.Add(toolStripContainerTP);
            preview.Controls.Add(statusStripPrevious);
            target.Controls.Add(splitTarComment);
            target.Controls.Add(statusStripTarget);
            // GlobalView runs last because its collapse rules for splitTarget depend on the new
            // swap tick.
            GlobalView();
        }

        // Editor toggle 801 shows the hidden text and the paragraph and space marks; loading a document turns it off.
        private void showHiddenTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WrtbSource.TerCommand(801);
            // The tick is read back from the editor rather than flipped, so the menu always
            // reflects the editor's real state.
            showHiddenTextToolStripMenuItem.Checked = WrtbSource.TerMenuSelect2(801);
        }

        private void showWhitespaceCharactersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Command 801 toggles, so it is sent only to a pane whose state differs from the tick.
            // Example: tick on and a pane already showing the marks means no command, and a second
            // click cannot turn them off by mistake.
            foreach (WSTRichTextBox pane in new WSTRichTextBox[] { WrtbTargetPreview, WrtbSCTarget })
                if (pane.TerMenuSelect2(801) != showWhitespaceCharactersToolStripMenuItem.Checked) pane.TerCommand(801);
            SaveConfig();
        }

        // Line numbers: the line of the cursor shows at the right of the source and target status bars.
        private void showLineNumbersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (StatusStrip strip in new StatusStrip[] { statusStripSource, statusStripTarget })
            {
                // The label is created once per strip, found later by its key, and Spring pushes
                // it to the right edge.
                if (!strip.Items.ContainsKey("lblLineNumber"))
                    strip.Items.Add(new ToolStripStatusLabel { Name = "lblLineNumber", Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
                strip.Items["lblLineNumber"].Visible = showLineNumbersToolStripMenuItem.Checked;
            }
            // Detaching first means the handlers are attached at most once however often this is
            // clicked. Removing a handler that isn't attached does nothing.
            WrtbSource.SelectionChanged -= ShowLineNumber;
            WrtbSCTarget.SelectionChanged -= ShowLineNumber;
            if (!showLineNumbersToolStripMenuItem.Checked) return;
            WrtbSource.SelectionChanged += ShowLineNumber;
            WrtbSCTarget.SelectionChanged += ShowLineNumber;
            // Called at once so the labels show the current line without waiting for the cursor to
            // move.
            ShowLineNumber(WrtbSource, e);
            ShowLineNumber(WrtbSCTarget, e);
        }

        private void ShowLineNumber(object sender, EventArgs e)
        {
            RichTextBox pane = (RichTextBox)sender;
            // Any sender other than the source pane updates the target strip.
            StatusStrip strip = pane == WrtbSource ? statusStripSource : statusStripTarget;
            strip.Items["lblLineNumber"].Text = "Line " + (pane.GetLineFromCharIndex(pane.SelectionStart) + 1);
        }

        // A zoom picked from a list applies like a typed one confirmed with Enter.
        private void ddlZoom_Click(object sender, EventArgs e) { ddlZoom_KeyUp(sender, new KeyEventArgs(Keys.Return)); }
        private void ddlZoom2_Click(object sender, EventArgs e) { ddlZoom2_KeyUp(sender, new KeyEventArgs(Keys.Return)); }
        private void ddlZoom3_Click(object sender, EventArgs e) { ddlZoom3_KeyUp(sender, new KeyEventArgs(Keys.Return)); }
        private void ddlZoom4_Click(object sender, EventArgs e) { ddlZoom4_KeyUp(sender, new KeyEventArgs(Keys.Return)); }
        /// <summary>
        /// The resource zoom applies on a change of selection rather than on a click.
        /// </summary>
        private void ddlZoomResource_SelectedIndexChanged(object sender, EventArgs e) { ddlZoomResource_KeyUp(sender, new KeyEventArgs(Keys.Return)); }

        // The master order of the resource tabs (MasterTabList) as their TabIndex.
        private void InitMTabIndex()
        {
            // A tab's TabIndex records its place in MasterTabList, position 0 first.
            for (int i = 0; i < MasterTabList.Count; i++) MasterTabList[i].TabIndex = i;
        }

        /// <summary>Puts the resource tabs in their order with their headings; browsers unticked under Show stay out.</summary>
        private void InitTabHeadings()
        {
            TabPage[] tabs = ResourceTabs;
            TabPage[] browsers = { tabGoogle, tabOnline, tabURL1, tabURL2, tabURL3, tabURL4, tabGoogleTranslate };
            ToolStripMenuItem[] shown = { googleToolStripMenuItem, onlineToolStripMenuItem, myURL1ToolStripMenuItem, myURL2ToolStripMenuItem, myURL3ToolStripMenuItem, myURL4ToolStripMenuItem, googleTranslateToolStripMenuItem };
            // Headings start from RTabTemp, matched by position in ResourceTabs.
            for (int i = 0; i < tabs.Length; i++) tabs[i].Text = RTabTemp[i];
            // The My URL tabs and their Show menu items take the names of the current URL profile where one is set.
            URLList urls = _urlList == null ? new URLList() : _urlList.UrlProfiles[_urlList.CurrentProfile];
            string[] names = { urls.UrlName1, urls.UrlName2, urls.UrlName3, urls.UrlName4 };
            for (int i = 0; i < names.Length; i++)
            {
                // Positions 6 to 9 of ResourceTabs take the four URL names, and an empty name
                // keeps the RTabTemp heading. The matching Show items, 2 to 5, always copy the
                // tab's final heading.
                if (!string.IsNullOrEmpty(names[i])) tabs[6 + i].Text = names[i];
                shown[2 + i].Text = tabs[6 + i].Text;
            }
            // The tab control is rebuilt from scratch in OrderedTabList order.
            tabControlRes.TabPages.Clear();
            foreach (TabPage p in OrderedTabList)
            {
                // A tab that is not a browser (index -1) is always added. A browser tab is added
                // only if the Show item at the same index is ticked. Example: tabURL2 sits at
                // index 3 and pairs with myURL2ToolStripMenuItem.
                int b = Array.IndexOf(browsers, p);
                if (b < 0 || shown[b].Checked) tabControlRes.TabPages.Add(p);
            }
        }

        #endregion

        #region Keyboard and help

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is marked handled only when GlobalHotKeyPress reports that it used it.
            e.Handled = GlobalHotKeyPress(sender, e);
        }

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manual ships in the Help folder beside the program.
            string help = Path.Combine(_currDirectory, "Help");
            // A missing Help folder yields no files and leads to the message. Otherwise the first
            // file GetFiles returns whose name contains Manual is opened by the shell's default
            // program.
            string[] manuals = Directory.Exists(help) ? Directory.GetFiles(help, "*Manual*") : new string[0];
            if (manuals.Length > 0) Process.Start(manuals[0]);
            else ShowMessageBox("The user manual is not installed in " + help + ".", "User Manual", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar help button opens the same manual.
            userManualToolStripMenuItem_Click(sender, e);
        }

        private void tutorialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shell opens the address in the default browser.
            Process.Start("http://www.vendor.example/products/fluency-tutorials.html");
        }

        private void sendSupportEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The subject carries the product name, version and _os, escaped so spaces and
            // parentheses survive in the mail link.
            Process.Start("mailto:support@larkspur.example?subject=" + Uri.EscapeDataString(Application.ProductName + " " + Application.ProductVersion + " (" + _os + ")"));
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Days left is the remaining time rounded up and floored at zero. Example: 2.3 days
            // left shows 3, and a trial that ended 1.5 days ago gives Ceiling(-1.5) = -1, shown as
            // 0.
            string licence = _registered ? "Registered" :
                "Trial: " + Math.Max(0, (int)Math.Ceiling((_trialDate.AddDays(_trialPeriod) - DateTime.Now).TotalDays)) + " day(s) left";
            ShowMessageBox(Application.ProductName + " " + _productType + NL + "Version " + Application.ProductVersion + NL + NL +
                licence + NL + NL + Application.CompanyName, "About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Window helpers

        // While a tool window is open the main window turns see-through (Esc makes it opaque again).
        private void SetTransparency(bool transparent)
        {
            _transparent = transparent;
            // 0.85 opacity while a tool window is open, fully opaque otherwise.
            Opacity = transparent ? 0.85 : 1;
        }

        private DialogResult ShowWindowDialog(System.Windows.Forms.Form dialog)
        {
            SetTransparency(true);
            // The finally block restores opacity even when ShowDialog throws, and the dialog's
            // result is passed straight through.
            try { return dialog.ShowDialog(this); }
            finally { SetTransparency(false); }
        }

        // The buttons and menus that need an open document.
        private ToolStripItem[] DocumentItems
        {
            get
            {
                // A new array is built on every read. It lists the items both helpers below switch
                // on or off.
                return new ToolStripItem[] { saveTranslationAsToolStripMenuItem, editAndSaveAsToolStripMenuItem, saveFluencyDocumentToolStripMenuItem, closeToolStripMenuItem,
                    printToolStripMenuItem, printPreviewToolStripMenuItem, editToolStripMenuItem, formatToolStripMenuItem,
                    btnSave, btnPrint, btnMerge, btnSplit, btnNext, btnPrevious, btnUnfinished, btnAllFinished, btnCopySource, btnCopyTags,
                    btnSaveTMs, btnAddTermToDB, btnSpellCheck, lblSpellCheck, lblZoomAll, ddlZoomAll };
            }
        }

        private void HideButtonsAndMenus()
        {
            // These items are disabled rather than hidden, and the target editor is disabled with
            // them.
            foreach (ToolStripItem item in DocumentItems) item.Enabled = false;
            WrtbSCTarget.Enabled = false;
        }

        private void ShowButtonsAndMenus()
        {
            foreach (ToolStripItem item in DocumentItems) item.Enabled = true;
            WrtbSCTarget.Enabled = true;
        }

        public void MemoryCleanup()
        {
            // The second Collect reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void StopAllThreads()
        {
            foreach (BackgroundWorker w in new BackgroundWorker[] { _searchTMQuickOne, _searchTMQuickTwo, _searchTMLongOne, _searchTMLongTwo,
                tmWheelSearchBackgroundWorker, mtBackgroundWorker, parseTextBackgroundWorker, findConcordancebackgroundWorker })
                if (w != null && w.IsBusy && w.WorkerSupportsCancellation) w.CancelAsync();
            if (_termBgThread != null && _termBgThread.IsAlive) _termBgThread.Abort();
        }

        #endregion

        #region Taskbar

        /// <summary>Windows 7 taskbar: a jump list with the open documents and a task that pauses the timer of the running Fluency.</summary>
        private void LoadTaskBarData()
        {
            // On an unsupported platform taskBar stays null, which turns the static progress calls
            // below into no-ops.
            if (!TaskbarManager.IsPlatformSupported) return;
            taskBar = TaskbarManager.Instance;
            jumpList = JumpList.CreateJumpList();
            openDocumentsJumpListCategory = new JumpListCustomCategory("Open Documents");
            jumpList.AddCustomCategories(openDocumentsJumpListCategory);
            // The task starts this same executable with TimerCommandName as its arguments.
            _pauseTimer = new JumpListLink(Application.ExecutablePath, "Pause/Resume Timer") { Arguments = Remote.ConsoleArgumentMethods.TimerCommandName };
            jumpList.AddUserTasks(_pauseTimer);
        }

        public static void SetTaskBarProgress(int value, int maximum)
        {
            // The static helper can be called from anywhere and is skipped until LoadTaskBarData
            // has run.
            if (taskBar != null) taskBar.SetProgressValue(value, maximum);
        }

        public static void SetTaskBarProgressState(TaskbarProgressBarState state)
        {
            if (taskBar != null) taskBar.SetProgressState(state);
        }

        private void ResetTaskBarProgress()
        {
            // NoProgress clears the bar from the taskbar button.
            SetTaskBarProgressState(TaskbarProgressBarState.NoProgress);
        }

        #endregion
    }
}
