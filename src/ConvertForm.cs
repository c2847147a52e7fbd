/*
 * Lets a user pick views of a Notes database and export their documents as one PST file, as mbox
 * files, or as separate EML, EMLx or MSG files. On load the database named in GNSF is read on a
 * worker thread, its view names become a checkable tree, and IsChecked pre-checks nodes from
 * arr_Selected_Folders. Convert gathers the names of checked nodes into
 * arr_Selected_Folders_Updated and starts one export method on a new thread. Each export opens its
 * own Notes session, walks every listed view, turns each document into a contact, appointment or
 * mail message, and writes it out. Progress and the final close go back to the UI thread through
 * SetValue, and fields such as incrTotal, arrDUP, FinalOutputLocation and isContactMessage are
 * shared between these steps.
 */
using Domino;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NsfToPstConvertor
{

    public partial class ConvertForm : Form
    {
        /// <summary>
        /// Backing field for FileType. convertButton_Click sets it to "eml", "emlx" or "msg" before
        /// starting ExportEML, and ExportEML reads it to pick both the file extension and the save
        /// options.
        /// </summary>
        string fileType;
        public string FileType { get { return fileType; } set { fileType = value; } }
        /// <summary>
        /// Builds every control from the designer code, then lets pending window messages run so
        /// the new form can paint before the caller goes on.
        /// </summary>
        public ConvertForm()
        {
            // Must run first, because every handler and export method reads controls that only
            // exist after this call.
            InitializeComponent();
            Application.DoEvents();
        }

        /// <summary>
        /// Path of the Notes database. ConvertForm_Load opens it, and every export opens it again
        /// in its own session, so the caller has to set it before the form is shown.
        /// </summary>
        public string GNSF = string.Empty;
        /// <summary>
        /// View names the caller wants checked when the form loads. IsChecked compares tree node
        /// names with these entries using exact, case-sensitive string equality.
        /// </summary>
        public List<string> arr_Selected_Folders = new List<string>();
        /// <summary>
        /// Names of the checked views, each with any trailing backslash removed, collected at
        /// Convert time. Every export iterates this list and passes each entry to GetView, so
        /// entries must be view names as the database knows them.
        /// </summary>
        public List<string> arr_Selected_Folders_Updated = new List<string>();
        private string ParentFolder = string.Empty;
        ArrayList arrMailsFolder = new ArrayList();

        Aspose.Email.Storage.Pst.PersonalStorage pst = null;
        /// <summary>
        /// Output folder of the view currently being exported. ExportEML, and ExportMBox in
        /// multiple mode, rebuild it for each view as OutputFileName + "\\" + view key; the save
        /// and write calls further down depend on it.
        /// </summary>
        private string FinalOutputLocation = string.Empty;
        private string OutputLocation = string.Empty;
        string DFolder = string.Empty;
        /// <summary>
        /// Database path handed from OpenNSFFile to the OPENFILE thread, because a ThreadStart
        /// delegate takes no arguments.
        /// </summary>
        string GlobalNSFFileName = string.Empty;
        /// <summary>
        /// View names collected by OPENFILE on the worker thread and read by PopulateTreeView on
        /// the UI thread once SetTreeView(1) runs.
        /// </summary>
        List<string> paths = new List<string>();
        /// <summary>
        /// Database opened by OPENFILE. PopulateTreeView calls GetView on it to read entry counts,
        /// so it has to be assigned before SetTreeView(1) runs, which OPENFILE ensures by the order
        /// of its calls.
        /// </summary>
        public NotesDatabase dbLOTUS = null;
        /// <summary>
        /// Running count of written items that SetValue shows. Every export adds to it and nothing
        /// in this class resets it, so a second Convert on the same form goes on from the previous
        /// total.
        /// </summary>
        int incrTotal = 0;
        /// <summary>
        /// Tells the code for the current document whether it is a contact. ExportMBox sets it once
        /// per view from the view name; ExportPSTFile and ExportEML set it again for each document
        /// from its Form item.
        /// </summary>
        public bool isContactMessage = false;
        /// <summary>
        /// Output target taken from txtOutput: a .pst path for PST, an .mbox file for single mbox,
        /// or a base folder for multiple mbox and for the EML, EMLx and MSG formats.
        /// </summary>
        string OutputFileName = string.Empty;
        /// <summary>
        /// Holds "single" or "multiple". ExportMBox reads it to decide between one writer for all
        /// views and one .mbox file per view.
        /// </summary>
        string MBoxType = string.Empty;

        /// <summary>
        /// MD5 strings of appointments already written. It is cleared only when the form loads, so
        /// an appointment with the same start, end and subject is written once per form, even
        /// across views, documents and repeated Convert runs.
        /// </summary>
        ArrayList arrDUP = new ArrayList();

        /// <summary>
        /// Opens the database tree and prepares a temp folder. Any exception in these steps is
        /// swallowed, so the form still appears.
        /// </summary>
        private void ConvertForm_Load(object sender, EventArgs e)
        {

            try
            {
                // Starts reading the database on a worker thread and returns at once. The tree is
                // rebuilt later by SetTreeView, so CallRecursive below works on whichever nodes
                // the tree holds at this moment.
                OpenNSFFile(GNSF);
                CallRecursive(treeViewLeftMenu);

                // GetTempPath ends with a directory separator, so the plain concatenation gives a
                // folder named EMLX directly inside the user's temp folder.
                string emlxTempFolder = System.IO.Path.GetTempPath() + "EMLX\\";
                if (!System.IO.Directory.Exists(emlxTempFolder)) System.IO.Directory.CreateDirectory(emlxTempFolder);
                // Clearing the appointment hashes here limits duplicate detection to one form
                // instance.
                arrDUP.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports whether key appears in arr_Selected_Folders, using exact string equality.
        /// </summary>
        private bool IsChecked(string key)
        {
            IEnumerable<string> matches;
            bool isChecked = false;
            try
            {
                // The LINQ query is deferred, so the list is only scanned when First is called
                // below.
                matches = from stringToCheck in arr_Selected_Folders
                               where stringToCheck.Equals(key)
                               select stringToCheck;

                // First throws when nothing matches, and the catch turns that into false, so a
                // name missing from the list reads as unchecked rather than as an error.
                isChecked = !string.IsNullOrEmpty(matches.First());

            }
            catch
            {
                isChecked = false;
            }
            return isChecked;
        }


        /// <summary>
        /// Sets each node's check state from IsChecked, parent before children. AfterCheck copies a
        /// parent's new state down to its children, so each child's own value is applied after that
        /// copy and is the one that stays.
        /// </summary>
        private void PrintRecursive(TreeNode treeNode)
        {
            treeNode.Checked = IsChecked(treeNode.Name);
            foreach (TreeNode tn in treeNode.Nodes)
            {
                PrintRecursive(tn);
            }
        }

        /// <summary>
        /// Runs PrintRecursive on every root node, so the whole tree takes its check states from
        /// arr_Selected_Folders.
        /// </summary>
        private void CallRecursive(TreeView treeView)
        {
            TreeNodeCollection nodes = treeView.Nodes;
            foreach (TreeNode n in nodes)
            {
                PrintRecursive(n);
            }
        }

        /// <summary>
        /// Reads a PST file's folder hierarchy into the tree under a fresh "NSF File Menu" root,
        /// then expands, selects and checks that root.
        /// </summary>
        private void OpenPSTFile(string fileName)
        {
            try
            {
                // The storage is opened only to read folder names and counts; it is disposed right
                // after the tree is built.
                Aspose.Email.Storage.Pst.PersonalStorage personalStorage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(fileName);
                ParentFolder = personalStorage.RootFolder.DisplayName;
                // Clearing first means a second call replaces the tree instead of adding a second
                // copy.
                treeViewLeftMenu.Nodes.Clear();
                treeViewLeftMenu.Nodes.Add("NSF File Menu", "NSF File Menu");
                // Starting at index 0 with the new root as the only node makes MakeTreeViewMenu
                // attach the PST root folder under "NSF File Menu".
                MakeTreeViewMenu(personalStorage.RootFolder, personalStorage, treeViewLeftMenu.Nodes, 0);
                personalStorage.Dispose();
                treeViewLeftMenu.ExpandAll();
                treeViewLeftMenu.SelectedNode = treeViewLeftMenu.Nodes[0];
                treeViewLeftMenu.Focus();
                // Checking the root raises AfterCheck, which cascades the check to every folder
                // node below it.
                treeViewLeftMenu.Nodes[0].Checked = true;
            }
            catch (Exception ex)
            {
                // The library's message for a non-PST file is matched case-insensitively and
                // replaced by a short notice; every other error shows its own message text.
                if (ex.Message.ToLower().Contains("the file is not in pst format"))
                {
                    MessageBox.Show("Your file is highly corrupted. Please contact our support staff.");
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds folderInfo as a child of the last node in node, then calls itself for each
        /// subfolder, so every level nests under the node it has just added.
        /// </summary>
        public void MakeTreeViewMenu(Aspose.Email.Storage.Pst.FolderInfo folderInfo, Aspose.Email.Storage.Pst.PersonalStorage pst, TreeNodeCollection node, int nodepos)
        {
            // Finds the index of the last node by probing node[i] until the indexer throws.
            for (int i = 0; i < 30; i++)
            {
                try
                {
                    string dirval = node[i].Text;
                }
                catch
                {
                    // With three nodes, node[3] throws at i = 3, so nodepos becomes 2; setting i
                    // to 100 ends the loop. With thirty or more nodes no probe throws, and the
                    // nodepos passed in is kept.
                    nodepos = i - 1;
                    i = 100;
                }
            }

            // The node key is the folder's full path and its text is the display name followed by
            // the item count, for example "Inbox(12)".
            AddNode(folderInfo.RetrieveFullPath(), node[nodepos].Nodes, folderInfo.DisplayName + "(" + folderInfo.ContentCount + ")", folderInfo, folderInfo.ContentCount);
            if (folderInfo.HasSubFolders)
            {
                ParentFolder = folderInfo.DisplayName;
                // The PST root's display name is mapped to an empty string.
                if (ParentFolder == "Top of Personal Folders") ParentFolder = string.Empty;
                foreach (Aspose.Email.Storage.Pst.FolderInfo sfolderInfo in folderInfo.GetSubFolders())
                {
                    // Passing node[nodepos].Nodes makes the recursive call probe that collection,
                    // so each subfolder lands under the node AddNode has just appended for this
                    // folder.
                    MakeTreeViewMenu(sfolderInfo, pst, node[nodepos].Nodes, nodepos);
                }
            }
            else ParentFolder = string.Empty;
        }

        /// <summary>
        /// Appends a node with key and text value and picks its icon by a word found in the
        /// lowercased, trimmed text. An empty value adds nothing, and any exception is swallowed.
        /// </summary>
        public void AddNode(string key, TreeNodeCollection nodes, string value, Aspose.Email.Storage.Pst.FolderInfo folderInfo, int count)
        {
            try
            {
                // Only a non-empty display text creates a node.
                if (value.Length > 0)
                {
                    nodes.Add(key, value);
                    // Tests run in this order and the first hit wins: "contacts" gives 1,
                    // "calendar" 2, "tasks" 3, "journal" 4, "notes" 5, "rss" 6, anything else 0.
                    // For example "Notes Contacts(3)" gets icon 1, because contacts is tested
                    // first.
                    if (value.ToLower().Trim().Contains("contacts"))
                    {
                        nodes[nodes.Count - 1].ImageIndex = 1;
                    }
                    else if (value.ToLower().Trim().Contains("calendar"))
                    {
                        nodes[nodes.Count - 1].ImageIndex = 2;
                    }
                    else if (value.ToLower().Trim().Contains("tasks"))
                    {
                        nodes[nodes.Count - 1].ImageIndex = 3;
                    }
                    else if (value.ToLower().Trim().Contains("journal"))
                    {
                        nodes[nodes.Count - 1].ImageIndex = 4;
                    }
                    else if (value.ToLower().Trim().Contains("notes"))
                    {
                        nodes[nodes.Count - 1].ImageIndex = 5;
                    }
                    else if (value.ToLower().Trim().Contains("rss")) nodes[nodes.Count - 1].ImageIndex = 6;
                    else
                    {
                        nodes[nodes.Count - 1].ImageIndex = 0;
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Reads the options, builds the list of checked views, and starts the matching export on a
        /// new thread; the button handler itself returns at once.
        /// </summary>
        public void convertButton_Click(object sender, EventArgs e)
        {
            try
            {
                // MBoxType is copied from the radio buttons here because ExportMBox runs on
                // another thread and reads the field, not the controls.
                if (rdSingle.Checked) MBoxType = "single"; else MBoxType = "multiple";
                // The path is only trimmed; an empty path is not rejected here, and each export
                // fails inside its own catch.
                OutputFileName = txtOutput.Text.Trim();

                // Clears any red message left by an earlier run.
                lblMess1.Text = string.Empty;

                // The Complete option checks every node, so the list gathered next holds every
                // view in the tree.
                if (rdCompleted.Checked) CheckAllNodes(treeViewLeftMenu.Nodes);

                // The selected-folder list must be filled before any worker thread starts, because
                // the exports only read it. Each Convert gets a new list, so an export still running
                // keeps reading its own.
                arr_Selected_Folders_Updated = new List<string>();
                CallRecursiveUpdated(treeViewLeftMenu);

                // EML, EMLx and MSG share ExportEML and differ only by FileType, which has to be
                // set before the thread starts because ExportEML reads it once per document.
                if (rdEML.Checked)
                {
                    FileType = "eml";
                    // Each export runs on a new thread so the form stays responsive; a new Thread
                    // is a foreground thread by default, so the process stays alive until the
                    // export ends.
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ExportEML));
                    thread.Start();
                }
                else if (rdEMLx.Checked)
                {
                    FileType = "emlx";
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ExportEML));
                    thread.Start();
                }
                else if (rdMSG.Checked)
                {
                    FileType = "msg";
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ExportEML));
                    thread.Start();
                }
                else if (rdMBox.Checked)
                {
                    // The mbox export reads MBoxType and OutputFileName, both set above, and
                    // ignores FileType.
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ExportMBox));
                    thread.Start();
                }
                else if (rdPST.Checked)
                {
                    // The PST export writes to the single path in OutputFileName, which
                    // btnBrowse_Click fills from the .pst save dialog.
                    System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(ExportPSTFile));
                    thread.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks for the output target with a dialog that fits the chosen format: a .pst save dialog
        /// for PST, an .mbox save dialog for single mbox, and a folder browser for every other
        /// case.
        /// </summary>
        public void btnBrowse_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (rdPST.Checked)
            {
                    // Cancel keeps the previous output path, here and in the folder browser
                    // branches below.
                    result = saveFileDialog1.ShowDialog();
                    if (result != DialogResult.Cancel) txtOutput.Text = saveFileDialog1.FileName;

            }
            else if (rdMBox.Checked)
            {
                // A single mbox needs one file name, while multiple mode writes one file per view
                // and so needs a folder.
                if (rdSingle.Checked)
                {
                    result = saveFileDialog2.ShowDialog();
                    if (result != DialogResult.Cancel) txtOutput.Text = saveFileDialog2.FileName;

                }
                else { if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel) txtOutput.Text = folderBrowserDialog1.SelectedPath; }
            }
            else { if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel) txtOutput.Text = folderBrowserDialog1.SelectedPath; }
        }

        /// <summary>
        /// Hover highlight for a button: turning off the visual-style background lets the
        /// GhostWhite colour show. A sender that is not a Button makes the cast throw, and the
        /// catch ignores the event.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                Button b = (Button)sender;
                b.UseVisualStyleBackColor = false;
                b.BackColor = Color.GhostWhite;
            }
            catch
            {
            }
        }



        /// <summary>
        /// Undoes the hover highlight by giving the button its visual-style background again.
        /// </summary>
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                Button b = (Button)sender;
                b.UseVisualStyleBackColor = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the trimmed name of a checked node to arr_Selected_Folders_Updated, then visits its
        /// children even when the node itself is unchecked. Nodes with an empty name, such as the
        /// "NSF File Menu" root that SetTreeView(0) creates, are skipped.
        /// </summary>
        private void PrintRecursiveUpdated(TreeNode treeNode)
        {
            try
            {
                if (treeNode.Checked)
                {
                    if (treeNode.Name.Trim() != string.Empty)
                    {
                        string folder_name = treeNode.Name.Trim();
                        // PopulateTreeView gives nodes keys that end with the separator, so
                        // "Folder\\Sub\\" becomes "Folder\\Sub", which is the view name GetView
                        // expects.
                        if (folder_name.EndsWith("\\")) folder_name = folder_name.Substring(0, folder_name.Length - 1);
                        // The duplicate check uses the same name that is stored.
                        if (!arr_Selected_Folders_Updated.Contains(folder_name))
                        {
                            arr_Selected_Folders_Updated.Add(folder_name);
                        }
                    }
                }

                foreach (TreeNode tn in treeNode.Nodes)
                {
                    try
                    {
                        // Each child has its own try, so an error in one subtree does not stop its
                        // siblings from being collected.
                        PrintRecursiveUpdated(tn);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Collects from every root node, so checked nodes at any depth end up in
        /// arr_Selected_Folders_Updated.
        /// </summary>
        private void CallRecursiveUpdated(TreeView treeView)
        {
            try
            {
                TreeNodeCollection nodes = treeView.Nodes;
                foreach (TreeNode n in nodes)
                {
                    try
                    {
                        PrintRecursiveUpdated(n);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies a node's new check state to its direct children. Each assignment raises
        /// AfterCheck again for that child, so the change cascades down to every descendant.
        /// </summary>
        private void treeViewLeftMenu_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    try
                    {
                        tn.Checked = e.Node.Checked;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes pst when the form closes; any exception is swallowed so closing goes ahead.
        /// </summary>
        private void ConvertForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                pst.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks every node in nodes and all their descendants; the AfterCheck cascade and
        /// CheckChildren both reach the descendants.
        /// </summary>
        public void CheckAllNodes(TreeNodeCollection nodes)
        {
            try
            {
                foreach (TreeNode node in nodes)
                {
                    try
                    {
                        // This assignment already fires AfterCheck for the node, which pushes the
                        // state down its subtree before CheckChildren sets it again.
                        node.Checked = true;
                        CheckChildren(node, true);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Unchecks every node in nodes and all their descendants, mirroring CheckAllNodes.
        /// </summary>
        public void UncheckAllNodes(TreeNodeCollection nodes)
        {
            try
            {
                foreach (TreeNode node in nodes)
                {
                    try
                    {
                        node.Checked = false;
                        CheckChildren(node, false);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets isChecked on every descendant of rootNode depth-first, deepest nodes first; each
        /// assignment also fires AfterCheck.
        /// </summary>
        private void CheckChildren(TreeNode rootNode, bool isChecked)
        {
            try
            {
                foreach (TreeNode node in rootNode.Nodes)
                {
                    try
                    {
                        // Recursing before the assignment means a child's own subtree is set
                        // before the child itself changes.
                        CheckChildren(node, isChecked);
                        node.Checked = isChecked;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the help text under the folder options with the description of the Complete
        /// option.
        /// </summary>
        private void rdCompleted_Click(object sender, EventArgs e)
        {
            lblSelectedOptions.Text = "*** Complete PST File means it will include all the folders and process complete PST file" + System.Environment.NewLine + "while creating the NSF file";
        }

        /// <summary>
        /// Replaces the help text under the folder options with the description of the Selected
        /// option.
        /// </summary>
        private void rdSelected_Click(object sender, EventArgs e)
        {
            lblSelectedOptions.Text = "*** Selected Folders means it will include all the folders which are checked in the treeview" + System.Environment.NewLine + "shown at the leftside of the form.";
        }

        /// <summary>
        /// Stores the path in a field and starts OPENFILE on a new thread, so opening the database
        /// does not block the form.
        /// </summary>
        private void OpenNSFFile(string filename)
        {
            GlobalNSFFileName = filename;
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(OPENFILE));
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread: resets the tree, opens the database, collects the names of
        /// the views to show, then has the UI thread build the tree from them. Any failure is
        /// swallowed, which leaves only the "NSF File Menu" root in the tree.
        /// </summary>
        private void OPENFILE()
        {
            try
            {
                // The tree is reset through SetTreeView because this method runs off the UI
                // thread.
                SetTreeView(0);
                NotesSession s = new NotesSession();
                s.Initialize("");
                // Clearing avoids keeping view names from an earlier open.
                paths.Clear();
                dbLOTUS = s.GetDatabase("", GlobalNSFFileName, false);
                ParentFolder = dbLOTUS.FileName;
                // The views come back as an object array, and each one is cast to NotesView below.
                object[] views = dbLOTUS.Views as object[];
                foreach (object o in views)
                {
                    var view = o as NotesView;
                    // Any view whose name contains "contacts", in any case, is listed whatever the
                    // Program flags say.
                    if (view.Name.ToLower().Contains("contacts"))
                    {
                        string path = view.Name;
                        paths.Add(path);
                    }
                    else
                    {
                        // With Program.isFolder set, only calendar views, folder views, ($Sent)
                        // and ($All) are listed, plus, when Program.isAllSelected is also set,
                        // views whose names contain "Transcripts". Without isFolder every view is
                        // listed.
                        if (Program.isFolder)
                        {
                            if (Program.isAllSelected)
                            {
                                if (view.IsCalendar || view.IsFolder || view.Name == "($Sent)" || view.Name == "($All)" || view.Name.Contains("Transcripts"))
                                {
                                    string path = view.Name;
                                    paths.Add(path);
                                }
                            }
                            else
                            {
                                if (view.IsCalendar || view.IsFolder || view.Name == "($Sent)" || view.Name == "($All)")
                                {
                                    string path = view.Name;
                                    paths.Add(path);
                                }
                            }
                        }
                        else
                        {
                            string path = view.Name;
                            paths.Add(path);
                        }
                    }
                }
                // Only after every name is in paths and dbLOTUS is assigned does the UI thread
                // build the tree.
                SetTreeView(1);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Delegate type used to call SetTreeView again on the UI thread.
        /// </summary>
        private delegate void _SetTreeView(int type);
        /// <summary>
        /// Resets the tree (type 0) or fills it from paths (type 1). Called from a worker thread it
        /// re-invokes itself through Invoke, which blocks the worker until the UI thread has
        /// finished.
        /// </summary>
        private void SetTreeView(int type)
        {
            try
            {
                if (treeViewLeftMenu.InvokeRequired)
                {
                    _SetTreeView mi = new _SetTreeView(SetTreeView);
                    this.Invoke(mi, new object[] { type });
                }
                else
                {
                    if (type == 0)
                    {
                        treeViewLeftMenu.Nodes.Clear();
                        // The root is added by text only, so its Name is empty and
                        // PrintRecursiveUpdated never lists it as a view.
                        treeViewLeftMenu.Nodes.Add("NSF File Menu");
                    }
                    else if (type == 1)
                    {
                        // The backslash matches how Notes nests view names, for example
                        // "Folder\\Sub".
                        treeViewLeftMenu.PathSeparator = "\\";
                        // Every view path goes under the single root created by SetTreeView(0).
                        PopulateTreeView(treeViewLeftMenu.Nodes[0], paths, '\\');
                        treeViewLeftMenu.ExpandAll();
                        treeViewLeftMenu.SelectedNode = treeViewLeftMenu.Nodes[0];
                        treeViewLeftMenu.Focus();
                        // Checking the root raises AfterCheck, which cascades to every node below,
                        // so all views start out checked.
                        treeViewLeftMenu.Nodes[0].Checked = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds nested nodes under treeView from backslash-separated view names. Each node's key
        /// is the path up to and including its segment followed by a separator, so "Folder\\Sub"
        /// gives nodes keyed "Folder\\" and "Folder\\Sub\\".
        /// </summary>
        private void PopulateTreeView(TreeNode treeView, IEnumerable<string> paths, char pathSeparator)
        {
            TreeNode lastNode = null;
            string subPathAgg;
            int count = 0;
            foreach (string path in paths)
            {
                // count is the entry count of the whole view and goes on every new segment node of
                // that path: a view "Folder\\Sub" with 7 entries creates "Folder(7)" and "Sub(7)"
                // when neither node exists yet.
                count = dbLOTUS.GetView(path).EntryCount;
                subPathAgg = string.Empty;
                foreach (string subPath in path.Split(pathSeparator))
                {
                    subPathAgg += subPath + pathSeparator;
                    // Find searches below the root recursively by key. Because keys are cumulative
                    // prefixes, "Folder\\" made by one view is found and reused as the parent for
                    // another view such as "Folder\\Other".
                    TreeNode[] nodes = treeView.Nodes.Find(subPathAgg, true);
                    // A missing segment is added under the previous segment, or under the root for
                    // the first one; an existing node becomes the parent for the next segment.
                    if (nodes.Length == 0)
                        if (lastNode == null)
                            lastNode = treeView.Nodes.Add(subPathAgg, subPath + "(" + count.ToString() + ")");
                        else
                            lastNode = lastNode.Nodes.Add(subPathAgg, subPath + "(" + count.ToString() + ")");
                    else
                        lastNode = nodes[0];
                }
                // Resetting lastNode makes the next path start again at the root.
                lastNode = null;
            }
        }










        /// <summary>
        /// Delegate type used to call SetValue again on the UI thread.
        /// </summary>
        private delegate void _SetValue(int type, string folder);
        /// <summary>
        /// Updates progress from any thread. type -2 closes the form, -1 switches to the marquee
        /// bar and shows the message box, and any other value is shown as a processed count with
        /// folder in brackets. Invoke blocks the calling export thread until the UI thread has
        /// applied the change.
        /// </summary>
        private void SetValue(int type, string folder)
        {
            try
            {
                if (progressBar1.InvokeRequired)
                {
                    _SetValue s = new _SetValue(SetValue);
                    this.Invoke(s, new object[] { type, folder });

                }
                else
                {
                    if (type == -2)
                    {
                        // Closing raises FormClosing; the export thread then goes on to show its
                        // final MessageBox after this call returns.
                        this.Close();
                    }
                    else if (type == -1)
                    {
                        // The fixed bar is hidden and the marquee bar shown, since the total
                        // number of documents is not known in advance.
                        progressBar1.Visible = false;
                        progressBar2.Visible = true;
                        lblMess.Visible = true;
                    }
                    else
                    {
                        if (type == 1)
                        {
                            // Examples: (1, "") gives "1 message processed."; (1, "Inbox") gives
                            // "1 message processed.[Inbox]"; (5, "Inbox") gives "5 messages
                            // processed.[Inbox]".
                            if (folder.Trim() == string.Empty) lblMess.Text = type.ToString() + " message processed.";
                            else lblMess.Text = type.ToString() + " message processed.[" + folder + "]";
                        }
                        else
                        {
                            lblMess.Text = type.ToString() + " messages processed.[" + folder + "]";
                        }
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Writes the documents of every selected view to mbox: in single mode one file at
        /// OutputFileName, in multiple mode one file per view under a folder tree built from the
        /// view keys. Contacts become messages with a vCard attachment; other documents become mail
        /// messages with their To, CC, BCC, From, Sender, date, subject, body and file attachments.
        /// </summary>
        private void ExportMBox()
        {
            Aspose.Email.Storage.Mbox.MboxStorageWriter writer = null;
            try
            {
                // In single mode one writer receives every view and is disposed after all views
                // are done, or in the outer catch. In multiple mode it is replaced per view.
                if (MBoxType == "single") writer = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(OutputFileName, false);
                // Switches the form to the marquee bar and message box before work starts.
                SetValue(-1, string.Empty);
                // The export opens its own session on this thread instead of using dbLOTUS from
                // OPENFILE.
                NotesSession s = new NotesSession();
                s.Initialize("");

                Domino.NotesDatabase db = s.GetDatabase("", GNSF, false);
                // Each view has its own try, so a view that fails to open or write is skipped and
                // the next one is processed.
                foreach (string keys in arr_Selected_Folders_Updated)
                {
                    try
                    {
                        string key = keys;
                        Domino.NotesView notesView = db.GetView(keys);
                        Domino.NotesViewNavigator viewNavigator = notesView.CreateViewNav();
                        Domino.NotesViewEntry viewEntry = viewNavigator.GetFirstDocument();
                        string view_name = notesView.Name;
                        // Only the second segment is kept: "Folder\\Sub" gives "Sub", and
                        // "A\\B\\C" gives "B". The result names the progress text and, in multiple
                        // mode, the .mbox file.
                        if (view_name.Contains("\\")) view_name = view_name.Split('\\')[1].Trim();
                        // In this export the contact mode is chosen per view: only a view whose
                        // short name equals "contacts", ignoring case, treats its documents as
                        // contacts.
                        if (view_name.ToLower() == "contacts") isContactMessage = true; else isContactMessage = false;
                        if (MBoxType == "multiple")
                        {
                            // Key "Folder\\Sub" gives the folder "<output>\\Folder\\Sub" and the
                            // file "<output>\\Folder\\Sub\\Sub.mbox"; CreateDirectory also creates
                            // missing parent folders.
                            FinalOutputLocation = OutputFileName + "\\" + key;
                            if (!System.IO.Directory.Exists(FinalOutputLocation))
                            {
                                System.IO.Directory.CreateDirectory(FinalOutputLocation);
                            }
                            writer = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(FinalOutputLocation + "\\" + view_name + ".mbox", false);
                        }
                        // kr counts the documents visited in this view, including skipped and
                        // failed ones.
                        int kr = 0;
                        while (viewEntry != null)
                        {
                            try
                            {

                                // Once kr reaches ten the loop leaves the view, so at most ten
                                // documents per view are read.
                                if (kr == 10) break;

                                NotesDocument notesDoc = viewEntry.Document;
                                Domino.NotesItem formItem = notesDoc.GetFirstItem("Form");
                                // A Person document met in a non-contacts view is skipped; the
                                // view goes on with its next document.
                                if (formItem != null && formItem.Text == "Person" && isContactMessage == false) { viewEntry = viewNavigator.GetNextDocument(viewEntry); kr = kr + 1; continue; }// person
                                // Both objects are created for every document; the branch below
                                // fills only one of them.
                                Aspose.Email.Mapi.MapiContact mapiContact = new Aspose.Email.Mapi.MapiContact();
                                Aspose.Email.MailMessage MailMessage = new Aspose.Email.MailMessage();
                                // The item list is read once here and scanned later for
                                // attachments.
                                object[] items = (object[])notesDoc.Items;
                                string subject = string.Empty;
                                // Contact branch: each field is copied in its own try, so a
                                // missing or unreadable item leaves only that property unset and
                                // the rest still fills in.
                                if (isContactMessage == true)
                                {
                                    try
                                    {
                                        try
                                        {
                                            Domino.NotesItem FullName = notesDoc.GetFirstItem("Full Name");
                                            if (FullName != null && FullName.Text != null)
                                                mapiContact.NameInfo.DisplayName = FullName.Text;
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem MobNumber = notesDoc.GetFirstItem("CellPhoneNumber");
                                            if (MobNumber != null && MobNumber.Text != null)
                                                mapiContact.Telephones.MobileTelephoneNumber = MobNumber.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OffCity = notesDoc.GetFirstItem("OfficeCity");
                                            if (OffCity != null && OffCity.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.City = OffCity.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem MailAddress = notesDoc.GetFirstItem("MailAddress");
                                            if (MailAddress != null && MailAddress.Text != null)
                                            {
                                                // The address becomes Email1 through the library's
                                                // cast, and its local part becomes subject:
                                                // "abc@host" gives "abc".
                                                mapiContact.ElectronicAddresses.Email1 = (Aspose.Email.Mapi.MapiContactElectronicAddress)MailAddress.Text;
                                                subject = MailAddress.Text.Split('@')[0];
                                            }
                                            // Without an address the full name is used, with
                                            // spaces turned into underscores: "First Last" gives
                                            // "First_Last".
                                            if (subject == string.Empty)
                                            {
                                                try
                                                {

                                                    Domino.NotesItem FullName = notesDoc.GetFirstItem("Full Name");
                                                    if (FullName != null && FullName.Text != null)
                                                        subject = FullName.Text.Replace(" ", "_").Trim();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem Title = notesDoc.GetFirstItem("Title");
                                            if (Title != null && Title.Text != null)
                                                mapiContact.ProfessionalInfo.Title = Title.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem CompName = notesDoc.GetFirstItem("CompanyName");
                                            if (CompName != null && CompName.Text != null)
                                                mapiContact.ProfessionalInfo.CompanyName = CompName.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OCountry = notesDoc.GetFirstItem("OfficeCountry");
                                            if (OCountry != null && OCountry.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.Country = OCountry.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OZip = notesDoc.GetFirstItem("OfficeZip");
                                            if (OZip != null && OZip.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.PostalCode = OZip.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Ostate = notesDoc.GetFirstItem("OfficeState");
                                            if (Ostate != null && Ostate.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince = Ostate.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OStreetAd = notesDoc.GetFirstItem("OfficeStreetAddress");
                                            if (OStreetAd != null && OStreetAd.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.Street = OStreetAd.Text.Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem Ofax = notesDoc.GetFirstItem("OfficeFaxPhoneNumber");
                                            if (Ofax != null && Ofax.Text != null)
                                                mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = Ofax.Text.Trim();
                                        }
                                        catch
                                        {
                                        }


                                        try
                                        {
                                            Domino.NotesItem OfficePH = notesDoc.GetFirstItem("OfficePhoneNumber");
                                            if (OfficePH != null && OfficePH.Text != null)
                                                mapiContact.Telephones.BusinessTelephoneNumber = OfficePH.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Dept = notesDoc.GetFirstItem("Department");
                                            if (Dept != null && Dept.Text != null)
                                                mapiContact.ProfessionalInfo.DepartmentName = Dept.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem City = notesDoc.GetFirstItem("City");
                                            if (City != null && City.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.City = City.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem CNTRY = notesDoc.GetFirstItem("Country");
                                            if (CNTRY != null && CNTRY.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.Country = CNTRY.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem ZP = notesDoc.GetFirstItem("Zip");
                                            if (ZP != null && ZP.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.PostalCode = ZP.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem ST = notesDoc.GetFirstItem("State");
                                            if (ST != null && ST.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince = ST.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem HStreetAd = notesDoc.GetFirstItem("StreetAddress");
                                            if (HStreetAd != null && HStreetAd.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.Street = HStreetAd.Text.Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem HFax = notesDoc.GetFirstItem("HomeFAXPhoneNumber");
                                            if (HFax != null && HFax.Text != null)
                                                mapiContact.ElectronicAddresses.HomeFax.FaxNumber = HFax.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem HPhNum = notesDoc.GetFirstItem("PhoneNumber");
                                            if (HPhNum != null && HPhNum.Text != null)
                                                mapiContact.Telephones.HomeTelephoneNumber = HPhNum.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Website = notesDoc.GetFirstItem("WebSite");
                                            if (Website != null && Website.Text != null)
                                                mapiContact.PersonalInfo.BusinessHomePage = Website.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        if (subject == string.Empty) subject = "Missing Email";
                                        // The contact goes into the written message as a vCard
                                        // attachment.
                                        System.IO.MemoryStream vCard = new System.IO.MemoryStream();
                                        // Rewinding to 0 lets the attachment read the saved
                                        // contact from its first byte.
                                        mapiContact.Save(vCard);
                                        vCard.Position = 0;
                                        MailMessage.Attachments.Add(new Aspose.Email.Attachment(vCard, "contact.vcf"));
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // Mail branch: fields are copied from Notes items, each inside
                                    // its own try.
                                    try
                                    {
                                        try
                                        {
                                            Domino.NotesItem SendTo = notesDoc.GetFirstItem("InetSendTo");
                                            if (SendTo != null && SendTo.Text != null)
                                                MailMessage.To = SendTo.Text;
                                        }
                                        catch
                                        {
                                        }
                                        // InetSendTo is preferred; the Notes SendTo item is used
                                        // only when InetSendTo is missing or blank.
                                        if (MailMessage.To == null || MailMessage.To.ToString().Trim() == string.Empty)
                                        {
                                            Domino.NotesItem SendTo = notesDoc.GetFirstItem("SendTo");
                                            if (SendTo != null && SendTo.Text != null)
                                                MailMessage.To = SendTo.Text;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        try
                                        {

                                            Domino.NotesItem CopyTo = notesDoc.GetFirstItem("InetCopyTo");
                                            // Notes name parts are stripped:
                                            // "CN=User/OU=Unit/O=Org" becomes "User/Unit/Org", and
                                            // ".;" sequences are removed.
                                            if (CopyTo != null && CopyTo.Text != string.Empty)
                                            {
                                                string cc = CopyTo.Text.Replace(".;", string.Empty);
                                                cc = cc.Replace("CN=", string.Empty).Replace("OU=", string.Empty).Replace("O=", string.Empty);
                                                MailMessage.CC = cc;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        // CopyTo is read only when InetCopyTo gave no CC.
                                        if (MailMessage.CC == null || MailMessage.CC.ToString().Trim() == string.Empty)
                                        {
                                            Domino.NotesItem CopyTo = notesDoc.GetFirstItem("CopyTo");
                                            if (CopyTo != null && CopyTo.Text != null)
                                            {
                                                string cc = CopyTo.Text.Replace(".;", string.Empty);
                                                cc = cc.Replace("CN=", string.Empty).Replace("OU=", string.Empty).Replace("O=", string.Empty);
                                                MailMessage.CC = cc;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        // BlindCopyTo is copied as is, without the name cleanup
                                        // used for CC.
                                        Domino.NotesItem BCC = notesDoc.GetFirstItem("BlindCopyTo");
                                        if (BCC != null && BCC.Text != null)
                                            MailMessage.Bcc = BCC.Text;
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        // INetFrom is tried only when reading From throws; a From
                                        // item that is simply missing leaves From unset.
                                        Domino.NotesItem From = notesDoc.GetFirstItem("From");
                                        if (From != null && From.Text != null)
                                            MailMessage.From = From.Text;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                            if (From != null && From.Text != null)
                                                MailMessage.From = From.Text;
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    try
                                    {
                                        Domino.NotesItem Sender = notesDoc.GetFirstItem("Sender");
                                        if (Sender != null && Sender.Text != null)
                                            MailMessage.Sender = Sender.Text;
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        // Convert.ToDateTime parses with the current culture; text
                                        // it cannot parse throws, and Date stays unset.
                                        Domino.NotesItem Date = notesDoc.GetFirstItem("PostedDate");
                                        if (Date != null && Date.Text != null)
                                            MailMessage.Date = Convert.ToDateTime(Date.Text);
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        Domino.NotesItem Subject = notesDoc.GetFirstItem("Subject");
                                        if (Subject != null && Subject.Text != null)
                                        {
                                            MailMessage.Subject = Subject.Text;
                                            subject = MailMessage.Subject;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    try
                                    {
                                        Domino.NotesItem Body = notesDoc.GetFirstItem("Body");
                                        if (Body != null && Body.Text != null)
                                            MailMessage.Body = Body.Text;
                                    }
                                    catch
                                    {
                                    }
                                    // Placeholder used when the document has no Subject item.
                                    if (subject == string.Empty) subject = "Subject Missing";
                                    // Attachments come from two item kinds: rich-text items
                                    // carrying embedded objects, and attachment items naming a
                                    // file.
                                    foreach (var ps in items)
                                    {
                                        try
                                        {
                                            Domino.NotesItem item = (Domino.NotesItem)ps;
                                            if (Domino.IT_TYPE.RICHTEXT == item.type)
                                            {
                                                // EmbeddedObjects is reached through dynamic, so the
                                                // member is resolved at run time on the rich-text
                                                // item.
                                                foreach (var embed in ((dynamic)item).EmbeddedObjects)
                                                {
                                                    try
                                                    {
                                                        // All exports share this temp folder, and it is
                                                        // deleted after each document is written.
                                                        string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted\\";
                                                        if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);

                                                        if (embed != null)
                                                        {
                                                            try
                                                            {
                                                                Domino.NotesEmbeddedObject embedObject = (Domino.NotesEmbeddedObject)notesDoc.GetAttachment(embed.Name);
                                                                // Only the file-name part of the embedded name is
                                                                // used; a name that resolves outside the temp folder
                                                                // throws, and the catch skips that attachment.
                                                                string attachmentPath = GetAttachmentPath(tempFolder, (string)embed.Name);
                                                                // An existing file means this name was already
                                                                // extracted for the current document, for example
                                                                // once from rich text and once as an attachment
                                                                // item; only the first copy is attached.
                                                                if (!System.IO.File.Exists(attachmentPath))
                                                                {
                                                                    try
                                                                    {
                                                                        embedObject.ExtractFile(attachmentPath);
                                                                        MailMessage.Attachments.Add(new Aspose.Email.Attachment(attachmentPath));
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            else if (Domino.IT_TYPE.ATTACHMENT == item.type)
                                            {
                                                try
                                                {
                                                    string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted\\";
                                                    if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);
                                                    // The first value of an attachment item is taken as
                                                    // the file name passed to GetAttachment.
                                                    string AttachmentName = ((object[])item.Values)[0].ToString();
                                                    string attachmentPath = GetAttachmentPath(tempFolder, AttachmentName);
                                                    if (!System.IO.File.Exists(attachmentPath))
                                                    {
                                                        try
                                                        {
                                                            notesDoc.GetAttachment(AttachmentName).ExtractFile(attachmentPath);
                                                            MailMessage.Attachments.Add(new Aspose.Email.Attachment(attachmentPath));
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                // The count is increased and shown before the write, so a document
                                // whose write fails is still counted.
                                SetValue(incrTotal = incrTotal + 1, view_name);
                                // In single mode this is the one shared writer; in multiple mode
                                // it is the writer opened for this view.
                                writer.WriteMessage(MailMessage);
                                try
                                {
                                    // The attachments are disposed before the folder holding their
                                    // files is deleted, and the deletion makes the next document's
                                    // File.Exists checks start from an empty folder.
                                    MailMessage.Attachments.Dispose();
                                    string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted";
                                    System.IO.Directory.Delete(tempFolder, true);
                                }
                                catch
                                {
                                }


                            }
                            catch
                            {
                            }
                            try
                            {
                                // Moving to the next document has its own try; if navigation
                                // throws, the view ends.
                                viewEntry = viewNavigator.GetNextDocument(viewEntry);
                            }
                            catch { break; }
                            kr = kr + 1;
                        }
                        // In multiple mode each view's file is closed before the next view opens a
                        // new writer.
                        if (MBoxType == "multiple") writer.Dispose();
                    }
                    catch { }
                }
                s = null;
                // Single mode closes its one mbox file after every selected view is processed.
                if (MBoxType == "single") writer.Dispose();
                // Closes the form, then tells the user the export is finished with Program.MESS.
                SetValue(-2, string.Empty);
                MessageBox.Show(Program.MESS);
            }
            catch
            {
                // A failure outside the per-view tries only closes a single-mode writer; no
                // message is shown.
                if (MBoxType == "single" && writer != null) writer.Dispose();
            }
        }

        /// <summary>
        /// Writes the selected views into a new Unicode PST at OutputFileName. Each view's key
        /// becomes a folder path; Person documents go to a Contacts folder, Appointment documents
        /// to a "Calander" appointments folder with duplicate occurrences skipped, and all others
        /// become messages with recipients, sender, date, body and attachments. The PST is disposed
        /// at the end or when an error escapes.
        /// </summary>
        private void ExportPSTFile()
        {
            Aspose.Email.Storage.Pst.PersonalStorage personalStorage = null;
            try
            {
                SetValue(-1, string.Empty);

                // A Unicode PST is created at the output path. It stays open for the whole export
                // and is disposed after every view is processed, or when the export fails.
                personalStorage = Aspose.Email.Storage.Pst.PersonalStorage.Create(OutputFileName, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
                // Contacts is created up front, so the lookup for each contact below finds an
                // existing folder.
                personalStorage.CreatePredefinedFolder("Contacts", Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
                NotesSession s = new NotesSession();
                s.Initialize("");

                Domino.NotesDatabase db = s.GetDatabase("", GNSF, false);
                foreach (string keys in arr_Selected_Folders_Updated)
                {
                    try
                    {
                        string key = keys;
                        // The original key, parentheses and $ included, is the name GetView needs;
                        // only the PST folder path is cleaned below.
                        Domino.NotesView notesView = db.GetView(keys);

                        Domino.NotesViewNavigator viewNavigator = notesView.CreateViewNav();
                        Domino.NotesViewEntry viewEntry = viewNavigator.GetFirstDocument();
                        string view_name = notesView.Name;
                        if (view_name.Contains("\\")) view_name = view_name.Split('\\')[1].Trim();
                        isContactMessage = false;
                        bool isAppointment = false;
                        Aspose.Email.Storage.Pst.FolderInfo curFolderInfo = null;
                        // "($Inbox)" becomes "Inbox"; "Work\\(Old)" becomes "Work\\(Old", which
                        // the loop below cleans segment by segment.
                        key = key.Replace("($", string.Empty).Replace(")", string.Empty);
                        string[] folder_name = key.Split('\\');
                        curFolderInfo = personalStorage.RootFolder;
                        foreach (string folder in folder_name)
                        {
                            string recurPath = folder;
                            // Each segment loses every "(", ")" and "$", so "(Old" becomes "Old".
                            recurPath = recurPath.Replace("(", string.Empty).Replace(")", string.Empty).Replace("$", string.Empty);
                            // An existing folder is reused and a missing one created, so views
                            // sharing a prefix share their parent folders.
                            Aspose.Email.Storage.Pst.FolderInfo childFolderInfo = curFolderInfo.GetSubFolder(recurPath);
                            if (childFolderInfo == null) curFolderInfo = curFolderInfo.AddSubFolder(recurPath);
                            else curFolderInfo = curFolderInfo.GetSubFolder(recurPath);
                        }
                        int kr = 0;
                        while (viewEntry != null)
                        {
                            try
                            {

                                // The same ten-document limit as in ExportMBox ends the view
                                // early.
                                if (kr == 10) break;

                                NotesDocument notesDoc = viewEntry.Document;
                                // If the Form item is missing, formItem.Text below throws; the
                                // catch skips the document and the loop still moves on.
                                Domino.NotesItem formItem = notesDoc.GetFirstItem("Form");
                                bool isTranscript = false;


                                object[] items1 = (object[])notesDoc.Items;

                                // A document counts as a transcript when any of its items has a
                                // name containing "Transcript" and the text "1"; this only changes
                                // which dates are read later.
                                foreach (var n in items1)
                                {
                                    try
                                    {
                                        Domino.NotesItem item = (Domino.NotesItem)n;
                                        if (item.Name.Contains("Transcript") && item.Text == "1") isTranscript = true;
                                    }
                                    catch
                                    {
                                    }
                                }

                                isAppointment = false;
                                isContactMessage = false;
                                // The Form item decides the kind of document in this export,
                                // compared ignoring case and surrounding spaces.
                                if (formItem.Text.ToLower().Trim() == "appointment") isAppointment = true;
                                if (formItem.Text.ToLower().Trim() == "person") isContactMessage = true;

                                if (isContactMessage == true)
                                {
                                    try
                                    {
                                        // Contacts go to the root-level Contacts folder, whatever
                                        // view they were found in.
                                        curFolderInfo = personalStorage.RootFolder.GetSubFolder("Contacts");
                                        if (curFolderInfo == null) curFolderInfo = personalStorage.CreatePredefinedFolder("Contacts", Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (isAppointment == true)
                                {
                                    try
                                    {
                                        // The appointments folder is created the first time an
                                        // appointment is met and found by name afterwards.
                                        curFolderInfo = personalStorage.RootFolder.GetSubFolder("Calander");
                                        if (curFolderInfo == null) curFolderInfo = personalStorage.CreatePredefinedFolder("Calander", Aspose.Email.Storage.Pst.StandardIpmFolder.Appointments);
                                        
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // The view's folder is rebuilt for each mail document, because
                                    // an earlier contact or appointment may have left
                                    // curFolderInfo pointing at Contacts or "Calander".
                                    try
                                    {  key = key.Replace("($", string.Empty).Replace(")", string.Empty);
                                        folder_name = key.Split('\\');
                                        curFolderInfo = personalStorage.RootFolder;
                                        foreach (string folder in folder_name)
                                        {
                                            string recurPath = folder;
                                            recurPath = recurPath.Replace("(", string.Empty).Replace(")", string.Empty).Replace("$", string.Empty);
                                            Aspose.Email.Storage.Pst.FolderInfo childFolderInfo = curFolderInfo.GetSubFolder(recurPath);
                                            if (childFolderInfo == null) curFolderInfo = curFolderInfo.AddSubFolder(recurPath);
                                            else curFolderInfo = curFolderInfo.GetSubFolder(recurPath);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                Aspose.Email.Mapi.MapiContact mapiContact = new Aspose.Email.Mapi.MapiContact();
                                Aspose.Email.MailMessage MailMessage = new Aspose.Email.MailMessage();
                                object[] items = (object[])notesDoc.Items;
                                // The contact mapping matches ExportMBox, except that no subject
                                // is derived, since the contact is stored as a contact item and
                                // not as a message.
                                if (isContactMessage == true)
                                {
                                    try
                                    {
                                        try
                                        {
                                            Domino.NotesItem FullName = notesDoc.GetFirstItem("Full Name");
                                            if (FullName != null && FullName.Text != null)
                                                mapiContact.NameInfo.DisplayName = FullName.Text;
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem MobNumber = notesDoc.GetFirstItem("CellPhoneNumber");
                                            if (MobNumber != null && MobNumber.Text != null)
                                                mapiContact.Telephones.MobileTelephoneNumber = MobNumber.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OffCity = notesDoc.GetFirstItem("OfficeCity");
                                            if (OffCity != null && OffCity.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.City = OffCity.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem MailAddress = notesDoc.GetFirstItem("MailAddress");
                                            if (MailAddress != null && MailAddress.Text != null)
                                                mapiContact.ElectronicAddresses.Email1 = (Aspose.Email.Mapi.MapiContactElectronicAddress)MailAddress.Text;
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem Title = notesDoc.GetFirstItem("Title");
                                            if (Title != null && Title.Text != null)
                                                mapiContact.ProfessionalInfo.Title = Title.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem CompName = notesDoc.GetFirstItem("CompanyName");
                                            if (CompName != null && CompName.Text != null)
                                                mapiContact.ProfessionalInfo.CompanyName = CompName.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OCountry = notesDoc.GetFirstItem("OfficeCountry");
                                            if (OCountry != null && OCountry.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.Country = OCountry.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OZip = notesDoc.GetFirstItem("OfficeZip");
                                            if (OZip != null && OZip.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.PostalCode = OZip.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Ostate = notesDoc.GetFirstItem("OfficeState");
                                            if (Ostate != null && Ostate.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince = Ostate.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OStreetAd = notesDoc.GetFirstItem("OfficeStreetAddress");
                                            if (OStreetAd != null && OStreetAd.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.Street = OStreetAd.Text.Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem Ofax = notesDoc.GetFirstItem("OfficeFaxPhoneNumber");
                                            if (Ofax != null && Ofax.Text != null)
                                                mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = Ofax.Text.Trim();
                                        }
                                        catch
                                        {
                                        }


                                        try
                                        {
                                            Domino.NotesItem OfficePH = notesDoc.GetFirstItem("OfficePhoneNumber");
                                            if (OfficePH != null && OfficePH.Text != null)
                                                mapiContact.Telephones.BusinessTelephoneNumber = OfficePH.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Dept = notesDoc.GetFirstItem("Department");
                                            if (Dept != null && Dept.Text != null)
                                                mapiContact.ProfessionalInfo.DepartmentName = Dept.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem City = notesDoc.GetFirstItem("City");
                                            if (City != null && City.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.City = City.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem CNTRY = notesDoc.GetFirstItem("Country");
                                            if (CNTRY != null && CNTRY.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.Country = CNTRY.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem ZP = notesDoc.GetFirstItem("Zip");
                                            if (ZP != null && ZP.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.PostalCode = ZP.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem ST = notesDoc.GetFirstItem("State");
                                            if (ST != null && ST.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince = ST.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem HStreetAd = notesDoc.GetFirstItem("StreetAddress");
                                            if (HStreetAd != null && HStreetAd.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.Street = HStreetAd.Text.Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem HFax = notesDoc.GetFirstItem("HomeFAXPhoneNumber");
                                            if (HFax != null && HFax.Text != null)
                                                mapiContact.ElectronicAddresses.HomeFax.FaxNumber = HFax.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem HPhNum = notesDoc.GetFirstItem("PhoneNumber");
                                            if (HPhNum != null && HPhNum.Text != null)
                                                mapiContact.Telephones.HomeTelephoneNumber = HPhNum.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Website = notesDoc.GetFirstItem("WebSite");
                                            if (Website != null && Website.Text != null)
                                                mapiContact.PersonalInfo.BusinessHomePage = Website.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (isAppointment == true)
                                {
                                    try
                                    {
                                        // One calendar object per document; it is filled and added
                                        // once per new occurrence.
                                        Aspose.Email.Mapi.MapiCalendar mapiCalendar = new Aspose.Email.Mapi.MapiCalendar();
                                        StringBuilder BodyBuilder = new StringBuilder();
                                        string StartTime = string.Empty;
                                        string EndTime = string.Empty;
                                        string Subject = string.Empty;
                                        string Body = string.Empty;
                                        try
                                        {
                                            // Start and end are kept as raw text, because they are
                                            // hashed and may hold several occurrences separated by
                                            // ";".
                                            Domino.NotesItem item = notesDoc.GetFirstItem("StartDateTime");
                                            if (item != null && item.Text != null) StartTime = item.Text.Trim();
                                        }
                                        catch { }

                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("EndDateTime");
                                            if (item != null && item.Text != null) EndTime = item.Text.Trim();
                                        }
                                        catch { }

                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("Subject");
                                            if (item != null && item.Text != null) Subject = item.Text.Trim();
                                        }
                                        catch { }

                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("Body");
                                            if (item != null && item.Text != null)
                                                Body = item.Text.Trim();
                                        }
                                        catch { }
                                        // A ";" in the start text marks a document with several
                                        // occurrences.
                                        bool isMultiple = false;
                                        if (StartTime.Trim().Contains(";")) isMultiple = true;

                                        if (isMultiple == false)
                                        {
                                            // With start "10:00", end "11:00" and subject "Review"
                                            // the hashed text is "10:00_11:00_Review"; when that
                                            // hash is already in arrDUP the appointment is not
                                            // written again.
                                            string combinedString = StartTime.Trim() + "_" + EndTime.Trim() + "_" + Subject.Trim();
                                            string HashString = GetMD5Hash(combinedString.Trim());
                                            if (!arrDUP.Contains(HashString))
                                            {
                                                arrDUP.Add(HashString);
                                                try
                                                {
                                                    if (StartTime != string.Empty)
                                                    {
                                                        mapiCalendar.StartDate = Convert.ToDateTime(StartTime);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    if (EndTime != string.Empty)
                                                    {
                                                        mapiCalendar.EndDate = Convert.ToDateTime(EndTime);
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                try
                                                {
                                                    if (Subject != string.Empty)
                                                    {
                                                        mapiCalendar.Subject = Subject;
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                try
                                                {
                                                    mapiCalendar.Body = Body;
                                                }
                                                catch
                                                {

                                                }
                                                try
                                                {
                                                    // The appointment is stored here, and counted only
                                                    // when adding it succeeds.
                                                    curFolderInfo.AddMapiMessageItem(mapiCalendar);
                                                    SetValue(incrTotal = incrTotal + 1, view_name);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }


                                        if (isMultiple == true)
                                        {
                                            // Start and end parts are paired by index; if the end
                                            // text has fewer parts, the index throws and the outer
                                            // catch stops the remaining occurrences of this
                                            // document.
                                            string[] startTimeMulti = StartTime.Split(';');
                                            string[] EndTimeMulti = EndTime.Split(';');
                                            for (int i = 0; i < startTimeMulti.Length; i++)
                                            {
                                                // The same mapiCalendar object is reused for every
                                                // occurrence. Each pass overwrites its dates before
                                                // it is added again, so a part with an empty or
                                                // unparsable time keeps the previous occurrence's
                                                // value.
                                                StartTime = startTimeMulti[i].Trim();
                                                EndTime = EndTimeMulti[i].Trim();
                                                string combinedString = StartTime.Trim() + "_" + EndTime.Trim() + "_" + Subject.Trim();
                                                string HashString = GetMD5Hash(combinedString.Trim());
                                                if (!arrDUP.Contains(HashString))
                                                {
                                                    arrDUP.Add(HashString);
                                                    try
                                                    {
                                                        if (StartTime != string.Empty)
                                                        {
                                                            mapiCalendar.StartDate = Convert.ToDateTime(StartTime);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    try
                                                    {
                                                        if (EndTime != string.Empty)
                                                        {
                                                            mapiCalendar.EndDate = Convert.ToDateTime(EndTime);
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    try
                                                    {
                                                        if (Subject != string.Empty)
                                                        {
                                                            mapiCalendar.Subject = Subject;
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    try
                                                    {
                                                        mapiCalendar.Body = Body;
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    try
                                                    {
                                                        curFolderInfo.AddMapiMessageItem(mapiCalendar);
                                                        SetValue(incrTotal = incrTotal + 1, view_name);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // Mail branch: the same item mapping as in ExportMBox, plus
                                    // the draft flag, a From header and more date fallbacks.
                                    try
                                    {
                                        try
                                        {
                                            try
                                            {
                                                Domino.NotesItem SendTo = notesDoc.GetFirstItem("InetSendTo");
                                                if (SendTo != null && SendTo.Text != null)
                                                    MailMessage.To = SendTo.Text;
                                            }
                                            catch
                                            {
                                            }
                                            if (MailMessage.To == null || MailMessage.To.ToString().Trim() == string.Empty)
                                            {
                                                Domino.NotesItem SendTo = notesDoc.GetFirstItem("SendTo");
                                                if (SendTo != null && SendTo.Text != null)
                                                    MailMessage.To = SendTo.Text;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            // Messages are marked as sent, not as drafts.
                                            MailMessage.IsDraft = false;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            try
                                            {
                                                Domino.NotesItem CopyTo = notesDoc.GetFirstItem("InetCopyTo");
                                                if (CopyTo != null && CopyTo.Text != string.Empty)
                                                {
                                                    string cc = CopyTo.Text.Replace(".;", string.Empty);
                                                    cc = cc.Replace("CN=", string.Empty).Replace("OU=", string.Empty).Replace("O=", string.Empty);
                                                    MailMessage.CC = cc;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            if (MailMessage.CC == null || MailMessage.CC.ToString().Trim() == string.Empty)
                                            {
                                                Domino.NotesItem CopyTo = notesDoc.GetFirstItem("CopyTo");
                                                if (CopyTo != null && CopyTo.Text != null)
                                                {
                                                    string cc = CopyTo.Text.Replace(".;", string.Empty);
                                                    cc = cc.Replace("CN=", string.Empty).Replace("OU=", string.Empty).Replace("O=", string.Empty);
                                                    MailMessage.CC = cc;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem BCC = notesDoc.GetFirstItem("BlindCopyTo");
                                            if (BCC != null && BCC.Text != null)
                                                MailMessage.Bcc = BCC.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Subject = notesDoc.GetFirstItem("Subject");
                                            if (Subject != null && Subject.Text != null)
                                                MailMessage.Subject = Subject.Text;
                                        }
                                        catch
                                        {
                                        }

                                        // isFromEmpty asks for the INetFrom fallback further down;
                                        // FromMatched records that a From header has already been
                                        // added.
                                        bool isFromEmpty = false;
                                        bool FromMatched = false;

                                        try
                                        {
                                            Domino.NotesItem From = notesDoc.GetFirstItem("From");
                                            try
                                            {
                                                if (From != null && From.Text != null)
                                                    MailMessage.From = From.Text;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                // With no usable From, isFromEmpty makes the block
                                                // further down read INetFrom instead.
                                                if (From == null || From.Text == null || From.Text.Trim() == string.Empty) isFromEmpty = true;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                if (FromMatched == false)
                                                {
                                                    // A From that has text sets FromMatched. Without "@"
                                                    // the Notes name is shortened for the header:
                                                    // "CN=User/O=Org" gives "User"; an address with "@"
                                                    // is kept whole. A null From makes From.Text throw
                                                    // here, and the catch skips the header.
                                                    if (From.Text.Trim() != string.Empty) FromMatched = true;
                                                    string fromName = From.Text.Trim();
                                                    if (!fromName.Contains("@"))
                                                    {
                                                        string notesName = From.Text.Trim().Replace("CN=", string.Empty);
                                                        fromName = notesName.Split('/')[0].Trim();
                                                    }
                                                    MailMessage.Headers.Add("From", fromName);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        catch
                                        {
                                            // Reached only when GetFirstItem("From") itself
                                            // throws; INetFrom then supplies both From and the
                                            // header.
                                            try
                                            {
                                                Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                                if (From != null && From.Text != null)
                                                    MailMessage.From = From.Text;
                                            }
                                            catch
                                            {
                                            }
                                            if (FromMatched == false)
                                            {
                                                try
                                                {
                                                    Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                                    string fromName = From.Text.Trim();
                                                    if (!fromName.Contains("@"))
                                                    {
                                                        string notesName = From.Text.Trim().Replace("CN=", string.Empty);
                                                        fromName = notesName.Split('/')[0].Trim();
                                                    }
                                                    if (fromName != string.Empty) FromMatched = true;
                                                    MailMessage.Headers.Add("From", fromName);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        try
                                        {
                                            // When From was missing or blank, INetFrom supplies
                                            // From, and the header is added unless one was added
                                            // already.
                                            if (isFromEmpty == true)
                                            {
                                                Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                                if (From != null && From.Text != null)
                                                    MailMessage.From = From.Text;
                                                if (FromMatched == false)
                                                {
                                                    try
                                                    {
                                                        string fromName = From.Text.Trim();
                                                        if (!fromName.Contains("@"))
                                                        {
                                                            string notesName = From.Text.Trim().Replace("CN=", string.Empty);
                                                            fromName = notesName.Split('/')[0].Trim();
                                                        }
                                                        MailMessage.Headers.Add("From", fromName.Trim());
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Sender = notesDoc.GetFirstItem("Sender");
                                            if (Sender != null && Sender.Text != null)
                                                MailMessage.Sender = Sender.Text;
                                        }
                                        catch
                                        {
                                        }

                                        // Transcripts take their date from StartDateTime, and from
                                        // EndDateTime only when reading or parsing the start
                                        // throws.
                                        if (isTranscript == true)
                                        {
                                            try
                                            {
                                                Domino.NotesItem Date = notesDoc.GetFirstItem("StartDateTime");
                                                if (Date != null && Date.Text != null)
                                                {
                                                    MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                }
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    Domino.NotesItem Date = notesDoc.GetFirstItem("EndDateTime");
                                                    if (Date != null && Date.Text != null)
                                                    {
                                                        MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Mail dates are tried in order: PostedDate, then
                                            // DeliveredDate with the current culture, then
                                            // DeliveredDate with en-US. Each fallback runs only
                                            // when the step before it throws, not when its item is
                                            // simply missing.
                                            try
                                            {
                                                try
                                                {
                                                    Domino.NotesItem Date = notesDoc.GetFirstItem("PostedDate");
                                                    if (Date != null && Date.Text != null)
                                                    {
                                                        MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                    }
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        Domino.NotesItem Date = notesDoc.GetFirstItem("DeliveredDate");
                                                        if (Date != null && Date.Text != null)
                                                            MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                    }
                                                    catch
                                                    {
                                                        try
                                                        {
                                                            Domino.NotesItem Date = notesDoc.GetFirstItem("DeliveredDate");
                                                            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                                                            MailMessage.Date = DateTime.Parse(Date.Text, provider);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }


                                        try
                                        {
                                            Domino.NotesItem Body = notesDoc.GetFirstItem("Body");
                                            if (Body != null && Body.Text != null)
                                                MailMessage.Body = Body.Text;
                                        }
                                        catch
                                        {
                                        }

                                        // Attachments are extracted and attached as in ExportMBox,
                                        // through the shared temp folder.
                                        foreach (var ps in items)
                                        {
                                            try
                                            {
                                                Domino.NotesItem item = (Domino.NotesItem)ps;
                                                if (Domino.IT_TYPE.RICHTEXT == item.type)
                                                {
                                                    foreach (var embed in ((dynamic)item).EmbeddedObjects)
                                                    {
                                                        try
                                                        {
                                                            string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted\\";
                                                            if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);

                                                            if (embed != null)
                                                            {
                                                                try
                                                                {
                                                                    Domino.NotesEmbeddedObject embedObject = (Domino.NotesEmbeddedObject)notesDoc.GetAttachment(embed.Name);

                                                                    string attachmentPath = GetAttachmentPath(tempFolder, (string)embed.Name);
                                                                    if (!System.IO.File.Exists(attachmentPath))
                                                                    {
                                                                        try
                                                                        {
                                                                            embedObject.ExtractFile(attachmentPath);
                                                                            MailMessage.Attachments.Add(new Aspose.Email.Attachment(attachmentPath));
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                else if (Domino.IT_TYPE.ATTACHMENT == item.type)
                                                {
                                                    try
                                                    {
                                                        string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted\\";
                                                        if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);
                                                        string AttachmentName = ((object[])item.Values)[0].ToString();
                                                        string attachmentPath = GetAttachmentPath(tempFolder, AttachmentName);
                                                        if (!System.IO.File.Exists(attachmentPath))
                                                        {
                                                            try
                                                            {
                                                                notesDoc.GetAttachment(AttachmentName).ExtractFile(attachmentPath);
                                                                MailMessage.Attachments.Add(new Aspose.Email.Attachment(attachmentPath));
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Contacts are stored here; appointments were stored in their own
                                // branch, and mail is converted below.
                                if (isContactMessage == true)
                                {
                                    try
                                    {
                                        // The contact is added to the folder curFolderInfo points
                                        // to, which the contact branch above set to Contacts.
                                        curFolderInfo.AddMapiMessageItem(mapiContact);
                                        SetValue(incrTotal = incrTotal + 1, view_name);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (isAppointment == true)
                                {
                                    // appointments were already stored in the calendar folder above
                                }
                                else
                                {
                                    try
                                    {
                                        // The message is converted to MAPI form before it goes
                                        // into the folder; the temp folder is cleaned only when
                                        // the add succeeds.
                                        Aspose.Email.Mapi.MapiMessage msg = Aspose.Email.Mapi.MapiMessage.FromMailMessage(MailMessage);
                                        curFolderInfo.AddMessage(msg);
                                        SetValue(incrTotal = incrTotal + 1, view_name);
                                        try
                                        {
                                            MailMessage.Attachments.Dispose();
                                            string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted";
                                            System.IO.Directory.Delete(tempFolder, true);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                // Moving to the next document has its own try; a navigation error
                                // ends the view.
                                viewEntry = viewNavigator.GetNextDocument(viewEntry);
                            }
                            catch { break; }
                            kr = kr + 1;
                        }
                    }
                    catch
                    {
                    }
                }
                // The PST file is finished and closed after all views are done, or in the outer
                // catch when an exception escapes.
                personalStorage.Dispose();
                try
                {
                    s = null;
                }
                catch
                {
                }
                // The form is closed and the finish message shown only after the PST has been
                // disposed above.
                SetValue(-2, string.Empty);
                MessageBox.Show(Program.MESS);
            }
            catch
            {
                // When an error escapes the per-view tries, the PST is still disposed, but no
                // message is shown.
                if (personalStorage != null) personalStorage.Dispose();
            }
        }


        /// <summary>
        /// Writes each document of the selected views to its own file under a folder per view, as
        /// .eml, .emlx or .msg depending on FileType. Contacts are saved as messages with a vCard
        /// attachment, appointments as messages with one .ics attachment per new occurrence, and
        /// mail with its recipients, sender, date, body and attachments. The file is named after
        /// the subject, cleaned of invalid characters and numbered when the name is taken.
        /// </summary>
        private void ExportEML()
        {

            try
            {              

                SetValue(-1, string.Empty);
                NotesSession s = new NotesSession();
                s.Initialize("");

                Domino.NotesDatabase db = s.GetDatabase("", GNSF, false);
                foreach (string keys in arr_Selected_Folders_Updated)
                {
                    try
                    {
                        string key = keys;

                        // Key "($Inbox)" gives "<output>\\($Inbox)", and a key with backslashes
                        // gives nested folders; CreateDirectory also creates missing parents.
                        FinalOutputLocation = OutputFileName + "\\" + key;
                        if (!System.IO.Directory.Exists(FinalOutputLocation))
                        {
                            System.IO.Directory.CreateDirectory(FinalOutputLocation);
                        }

                        Domino.NotesView notesView = db.GetView(keys);
                       

                        Domino.NotesViewNavigator viewNavigator = notesView.CreateViewNav();
                        Domino.NotesViewEntry viewEntry = viewNavigator.GetFirstDocument();
                        string view_name = notesView.Name;
                        // The short view name is used only in the progress text here.
                        if (view_name.Contains("\\")) view_name = view_name.Split('\\')[1].Trim();
                        isContactMessage = false;
                        bool isAppointment = false;
                        int kr = 0;
                        while (viewEntry != null)
                        {
                            try
                            {
                                // The same ten-document limit as the other exports ends the view
                                // early.
                                if (kr == 10) break;
                                NotesDocument notesDoc = viewEntry.Document;
                                Domino.NotesItem formItem = notesDoc.GetFirstItem("Form");
                                bool isTranscript = false;
                                object[] items1 = (object[])notesDoc.Items;
                                foreach (var n in items1)
                                {
                                    try
                                    {
                                        Domino.NotesItem item = (Domino.NotesItem)n;
                                        if (item.Name.Contains("Transcript") && item.Text == "1") isTranscript = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                                isAppointment = false;
                                isContactMessage = false;
                                // As in ExportPSTFile, the Form item decides between appointment,
                                // contact and mail.
                                if (formItem.Text.ToLower().Trim() == "appointment") isAppointment = true;
                                if (formItem.Text.ToLower().Trim() == "person") isContactMessage = true;

                                Aspose.Email.Mapi.MapiContact mapiContact = new Aspose.Email.Mapi.MapiContact();
                                Aspose.Email.MailMessage MailMessage = new Aspose.Email.MailMessage();
                                object[] items = (object[])notesDoc.Items;                                
                                string subject = string.Empty;
                                // Contact branch: same field mapping as the other exports; the
                                // file name comes from the full name.
                                if (isContactMessage == true)
                                {
                                    try
                                    {
                                        try
                                        {
                                            Domino.NotesItem FullName = notesDoc.GetFirstItem("Full Name");
                                            if (FullName != null && FullName.Text != null)
                                                mapiContact.NameInfo.DisplayName = FullName.Text;
                                            // Runs even when FullName is null or has no text. The
                                            // resulting exception is caught and subject stays
                                            // empty until the fallback below.
                                            subject = FullName.Text.Replace(" ", "_").Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem MobNumber = notesDoc.GetFirstItem("CellPhoneNumber");
                                            if (MobNumber != null && MobNumber.Text != null)
                                                mapiContact.Telephones.MobileTelephoneNumber = MobNumber.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OffCity = notesDoc.GetFirstItem("OfficeCity");
                                            if (OffCity != null && OffCity.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.City = OffCity.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem MailAddress = notesDoc.GetFirstItem("MailAddress");
                                            if (MailAddress != null && MailAddress.Text != null)
                                                mapiContact.ElectronicAddresses.Email1 = (Aspose.Email.Mapi.MapiContactElectronicAddress)MailAddress.Text;
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem Title = notesDoc.GetFirstItem("Title");
                                            if (Title != null && Title.Text != null)
                                                mapiContact.ProfessionalInfo.Title = Title.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem CompName = notesDoc.GetFirstItem("CompanyName");
                                            if (CompName != null && CompName.Text != null)
                                                mapiContact.ProfessionalInfo.CompanyName = CompName.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OCountry = notesDoc.GetFirstItem("OfficeCountry");
                                            if (OCountry != null && OCountry.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.Country = OCountry.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OZip = notesDoc.GetFirstItem("OfficeZip");
                                            if (OZip != null && OZip.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.PostalCode = OZip.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Ostate = notesDoc.GetFirstItem("OfficeState");
                                            if (Ostate != null && Ostate.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince = Ostate.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem OStreetAd = notesDoc.GetFirstItem("OfficeStreetAddress");
                                            if (OStreetAd != null && OStreetAd.Text != null)
                                                mapiContact.PhysicalAddresses.WorkAddress.Street = OStreetAd.Text.Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem Ofax = notesDoc.GetFirstItem("OfficeFaxPhoneNumber");
                                            if (Ofax != null && Ofax.Text != null)
                                                mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = Ofax.Text.Trim();
                                        }
                                        catch
                                        {
                                        }


                                        try
                                        {
                                            Domino.NotesItem OfficePH = notesDoc.GetFirstItem("OfficePhoneNumber");
                                            if (OfficePH != null && OfficePH.Text != null)
                                                mapiContact.Telephones.BusinessTelephoneNumber = OfficePH.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Dept = notesDoc.GetFirstItem("Department");
                                            if (Dept != null && Dept.Text != null)
                                                mapiContact.ProfessionalInfo.DepartmentName = Dept.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem City = notesDoc.GetFirstItem("City");
                                            if (City != null && City.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.City = City.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem CNTRY = notesDoc.GetFirstItem("Country");
                                            if (CNTRY != null && CNTRY.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.Country = CNTRY.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem ZP = notesDoc.GetFirstItem("Zip");
                                            if (ZP != null && ZP.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.PostalCode = ZP.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem ST = notesDoc.GetFirstItem("State");
                                            if (ST != null && ST.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince = ST.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem HStreetAd = notesDoc.GetFirstItem("StreetAddress");
                                            if (HStreetAd != null && HStreetAd.Text != null)
                                                mapiContact.PhysicalAddresses.HomeAddress.Street = HStreetAd.Text.Trim();
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            Domino.NotesItem HFax = notesDoc.GetFirstItem("HomeFAXPhoneNumber");
                                            if (HFax != null && HFax.Text != null)
                                                mapiContact.ElectronicAddresses.HomeFax.FaxNumber = HFax.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem HPhNum = notesDoc.GetFirstItem("PhoneNumber");
                                            if (HPhNum != null && HPhNum.Text != null)
                                                mapiContact.Telephones.HomeTelephoneNumber = HPhNum.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Website = notesDoc.GetFirstItem("WebSite");
                                            if (Website != null && Website.Text != null)
                                                mapiContact.PersonalInfo.BusinessHomePage = Website.Text.Trim();
                                        }
                                        catch
                                        {
                                        }
                                        // Placeholder file name when no full name could be read.
                                        if (subject == string.Empty) subject = "Missing Email";
                                        // The contact goes into the saved message as a vCard
                                        // attachment.
                                        System.IO.MemoryStream vCard = new System.IO.MemoryStream();
                                        // The contact is saved to a stream and rewound so the
                                        // attachment reads it from the start.
                                        mapiContact.Save(vCard);
                                        vCard.Position = 0;
                                        MailMessage.Attachments.Add(new Aspose.Email.Attachment(vCard, "contact.vcf"));
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (isAppointment == true)
                                {
                                    // Appointment branch: each new occurrence is saved as
                                    // iCalendar data and attached to the one message written
                                    // below.
                                    try
                                    {
                                        Aspose.Email.Mapi.MapiCalendar mapiCalendar = new Aspose.Email.Mapi.MapiCalendar();
                                        StringBuilder BodyBuilder = new StringBuilder();
                                        string StartTime = string.Empty;
                                        string EndTime = string.Empty;
                                        string Subject = string.Empty;
                                        string Body = string.Empty;
                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("StartDateTime");
                                            if (item != null && item.Text != null) StartTime = item.Text.Trim();
                                        }
                                        catch { }

                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("EndDateTime");
                                            if (item != null && item.Text != null) EndTime = item.Text.Trim();
                                        }
                                        catch { }

                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("Subject");
                                            if (item != null && item.Text != null) Subject = item.Text.Trim();
                                        }
                                        catch { }
                                        // The appointment's subject names its file.
                                        subject = Subject;

                                        try
                                        {
                                            Domino.NotesItem item = notesDoc.GetFirstItem("Body");
                                            if (item != null && item.Text != null)
                                                Body = item.Text.Trim();
                                        }
                                        catch { }
                                        bool isMultiple = false;
                                        if (StartTime.Trim().Contains(";")) isMultiple = true;                                                        

                                        // A single occurrence is attached only when its start, end
                                        // and subject hash is not yet in arrDUP.
                                        if (isMultiple == false)
                                        {
                                            string combinedString = StartTime.Trim() + "_" + EndTime.Trim() + "_" + Subject.Trim();
                                            string HashString = GetMD5Hash(combinedString.Trim());
                                            if (!arrDUP.Contains(HashString))
                                            {
                                                arrDUP.Add(HashString);
                                                try
                                                {
                                                    if (StartTime != string.Empty)
                                                    {
                                                        mapiCalendar.StartDate = Convert.ToDateTime(StartTime);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    if (EndTime != string.Empty)
                                                    {
                                                        mapiCalendar.EndDate = Convert.ToDateTime(EndTime);
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                try
                                                {
                                                    if (Subject != string.Empty)
                                                    {
                                                        mapiCalendar.Subject = Subject;
                                                    }
                                                }
                                                catch
                                                {

                                                }
                                                try
                                                {
                                                    mapiCalendar.Body = Body;
                                                }
                                                catch
                                                {

                                                }
                                                // The occurrence goes into the message saved further
                                                // down as an iCalendar attachment.
                                                try
                                                {
                                                    System.IO.MemoryStream ics = new System.IO.MemoryStream();
                                                    mapiCalendar.Save(ics);
                                                    ics.Position = 0;
                                                    MailMessage.Attachments.Add(new Aspose.Email.Attachment(ics, "appointment.ics"));
                                                    // Each attached occurrence is counted here, and the
                                                    // document is counted again after it is saved, so an
                                                    // appointment adds at least two to incrTotal.
                                                    SetValue(incrTotal = incrTotal + 1, view_name);
                                                }
                                                catch
                                                {
                                                }
                                            }

                                        }


                                        if (isMultiple == true)
                                        {
                                            string[] startTimeMulti = StartTime.Split(';');
                                            string[] EndTimeMulti = EndTime.Split(';');
                                            // All occurrences of one document go into the same
                                            // message, which is saved once below as a single file
                                            // with several .ics attachments.
                                            for (int i = 0; i < startTimeMulti.Length; i++)
                                            {
                                                StartTime = startTimeMulti[i].Trim();
                                                EndTime = EndTimeMulti[i].Trim();
                                                string combinedString = StartTime.Trim() + "_" + EndTime.Trim() + "_" + Subject.Trim();
                                                string HashString = GetMD5Hash(combinedString.Trim());
                                                // Occurrences already seen, in this document or
                                                // earlier, are left out of the message.
                                                if (!arrDUP.Contains(HashString))
                                                {
                                                    arrDUP.Add(HashString);
                                                    try
                                                    {
                                                        if (StartTime != string.Empty)
                                                        {
                                                            mapiCalendar.StartDate = Convert.ToDateTime(StartTime);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    try
                                                    {
                                                        if (EndTime != string.Empty)
                                                        {
                                                            mapiCalendar.EndDate = Convert.ToDateTime(EndTime);
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    try
                                                    {
                                                        if (Subject != string.Empty)
                                                        {
                                                            mapiCalendar.Subject = Subject;
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    try
                                                    {
                                                        mapiCalendar.Body = Body;
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    try
                                                    {
                                                        System.IO.MemoryStream ics = new System.IO.MemoryStream();
                                                        mapiCalendar.Save(ics);
                                                        ics.Position = 0;
                                                        MailMessage.Attachments.Add(new Aspose.Email.Attachment(ics, "appointment.ics"));
                                                        SetValue(incrTotal = incrTotal + 1, view_name);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // Mail branch: same mapping as ExportPSTFile, and the subject
                                    // also names the file.
                                    try
                                    {
                                        try
                                        {
                                            try
                                            {
                                                Domino.NotesItem SendTo = notesDoc.GetFirstItem("InetSendTo");

                                                if (SendTo != null && SendTo.Text != null)
                                                    MailMessage.To = SendTo.Text;
                                            }
                                            catch
                                            {
                                            }
                                            if (MailMessage.To == null || MailMessage.To.ToString().Trim() == string.Empty)
                                            {
                                                Domino.NotesItem SendTo = notesDoc.GetFirstItem("SendTo");
                                                if (SendTo != null && SendTo.Text != null)
                                                    MailMessage.To = SendTo.Text;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            MailMessage.IsDraft = false;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            try
                                            {

                                                Domino.NotesItem CopyTo = notesDoc.GetFirstItem("InetCopyTo");
                                                if (CopyTo != null && CopyTo.Text != string.Empty)
                                                {
                                                    string cc = CopyTo.Text.Replace(".;", string.Empty);
                                                    cc = cc.Replace("CN=", string.Empty).Replace("OU=", string.Empty).Replace("O=", string.Empty);
                                                    MailMessage.CC = cc;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            if (MailMessage.CC == null || MailMessage.CC.ToString().Trim() == string.Empty)
                                            {
                                                Domino.NotesItem CopyTo = notesDoc.GetFirstItem("CopyTo");
                                                if (CopyTo != null && CopyTo.Text != null)
                                                {
                                                    string cc = CopyTo.Text.Replace(".;", string.Empty);
                                                    cc = cc.Replace("CN=", string.Empty).Replace("OU=", string.Empty).Replace("O=", string.Empty);
                                                    MailMessage.CC = cc;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem BCC = notesDoc.GetFirstItem("BlindCopyTo");
                                            if (BCC != null && BCC.Text != null)
                                                MailMessage.Bcc = BCC.Text;
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Subject = notesDoc.GetFirstItem("Subject");
                                            if (Subject != null && Subject.Text != null)
                                            {
                                                MailMessage.Subject = Subject.Text;
                                                // The subject text becomes the file name after
                                                // cleaning below.
                                                subject = MailMessage.Subject;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        // Same meaning as in ExportPSTFile: isFromEmpty asks for
                                        // the INetFrom fallback, FromMatched means a From header
                                        // was added.
                                        bool isFromEmpty = false;
                                        bool FromMatched = false;
                                        try
                                        {
                                            Domino.NotesItem From = notesDoc.GetFirstItem("From");
                                            try
                                            {
                                                if (From != null && From.Text != null)
                                                    MailMessage.From = From.Text;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                if (From == null || From.Text == null || From.Text.Trim() == string.Empty) isFromEmpty = true;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                if (FromMatched == false)
                                                {
                                                    if (From.Text.Trim() != string.Empty) FromMatched = true;
                                                    string fromName = From.Text.Trim();
                                                    if (!fromName.Contains("@"))
                                                    {
                                                        string notesName = From.Text.Trim().Replace("CN=", string.Empty);
                                                        fromName = notesName.Split('/')[0].Trim();
                                                    }
                                                    MailMessage.Headers.Add("From", fromName);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                                if (From != null && From.Text != null)
                                                    MailMessage.From = From.Text;
                                            }
                                            catch
                                            {
                                            }
                                            if (FromMatched == false)
                                            {
                                                try
                                                {
                                                    Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                                    string fromName = From.Text.Trim();
                                                    if (!fromName.Contains("@"))
                                                    {
                                                        string notesName = From.Text.Trim().Replace("CN=", string.Empty);
                                                        fromName = notesName.Split('/')[0].Trim();
                                                    }
                                                    if (fromName != string.Empty) FromMatched = true;
                                                    MailMessage.Headers.Add("From", fromName);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        try
                                        {
                                            if (isFromEmpty == true)
                                            {
                                                Domino.NotesItem From = notesDoc.GetFirstItem("INetFrom");
                                                if (From != null && From.Text != null)
                                                    MailMessage.From = From.Text;
                                                if (FromMatched == false)
                                                {
                                                    try
                                                    {
                                                        string fromName = From.Text.Trim();
                                                        if (!fromName.Contains("@"))
                                                        {
                                                            string notesName = From.Text.Trim().Replace("CN=", string.Empty);
                                                            fromName = notesName.Split('/')[0].Trim();
                                                        }
                                                        MailMessage.Headers.Add("From", fromName.Trim());
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            Domino.NotesItem Sender = notesDoc.GetFirstItem("Sender");
                                            if (Sender != null && Sender.Text != null)
                                                MailMessage.Sender = Sender.Text;
                                        }
                                        catch
                                        {
                                        }
                                        // Dates follow the same order as in ExportPSTFile:
                                        // transcripts use StartDateTime then EndDateTime, mail
                                        // uses PostedDate then DeliveredDate.
                                        if (isTranscript == true)
                                        {
                                            try
                                            {
                                                Domino.NotesItem Date = notesDoc.GetFirstItem("StartDateTime");
                                                if (Date != null && Date.Text != null)
                                                {
                                                    MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                }
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    Domino.NotesItem Date = notesDoc.GetFirstItem("EndDateTime");
                                                    if (Date != null && Date.Text != null)
                                                    {
                                                        MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                try
                                                {
                                                    Domino.NotesItem Date = notesDoc.GetFirstItem("PostedDate");
                                                    if (Date != null && Date.Text != null)
                                                    {
                                                        MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                    }
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        Domino.NotesItem Date = notesDoc.GetFirstItem("DeliveredDate");
                                                        if (Date != null && Date.Text != null)
                                                            MailMessage.Date = Convert.ToDateTime(Date.Text);
                                                    }
                                                    catch
                                                    {
                                                        try
                                                        {
                                                            Domino.NotesItem Date = notesDoc.GetFirstItem("DeliveredDate");
                                                            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                                                            MailMessage.Date = DateTime.Parse(Date.Text, provider);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        try
                                        {
                                            Domino.NotesItem Body = notesDoc.GetFirstItem("Body");
                                            if (Body != null && Body.Text != null)
                                                MailMessage.Body = Body.Text;
                                        }
                                        catch
                                        {
                                        }
                                        // Placeholder file name when the mail has no Subject item.
                                        if (subject == string.Empty) subject = "Subject Missing";
                                        foreach (var ps in items)
                                        {
                                            try
                                            {
                                                Domino.NotesItem item = (Domino.NotesItem)ps;
                                                if (Domino.IT_TYPE.RICHTEXT == item.type)
                                                {
                                                    foreach (var embed in ((dynamic)item).EmbeddedObjects)
                                                    {
                                                        try
                                                        {
                                                            string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted\\";
                                                            if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);

                                                            if (embed != null)
                                                            {
                                                                try
                                                                {
                                                                    Domino.NotesEmbeddedObject embedObject = (Domino.NotesEmbeddedObject)notesDoc.GetAttachment(embed.Name);

                                                                    string attachmentPath = GetAttachmentPath(tempFolder, (string)embed.Name);
                                                                    if (!System.IO.File.Exists(attachmentPath))
                                                                    {
                                                                        try
                                                                        {
                                                                            embedObject.ExtractFile(attachmentPath);
                                                                            MailMessage.Attachments.Add(new Aspose.Email.Attachment(attachmentPath));
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                                else if (Domino.IT_TYPE.ATTACHMENT == item.type)
                                                {
                                                    try
                                                    {
                                                        string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted\\";
                                                        if (!System.IO.Directory.Exists(tempFolder)) System.IO.Directory.CreateDirectory(tempFolder);
                                                        string AttachmentName = ((object[])item.Values)[0].ToString();
                                                        string attachmentPath = GetAttachmentPath(tempFolder, AttachmentName);
                                                        if (!System.IO.File.Exists(attachmentPath))
                                                        {
                                                            try
                                                            {
                                                                notesDoc.GetAttachment(AttachmentName).ExtractFile(attachmentPath);
                                                                MailMessage.Attachments.Add(new Aspose.Email.Attachment(attachmentPath));
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                // fileSuffix is the number added when a file of the same name already
                                // exists: "Hi.eml" becomes "Hi1.eml", then "Hi2.eml", and so on.
                                int fileSuffix = 1;
                                // Invalid characters are replaced with underscores: "Re: plan?"
                                // becomes "Re_ plan_".
                                bool isValidName = IsValidFilename(subject);
                                if (isValidName == false) subject = GetSafeFilename(subject);
                                // Checked again after cleaning; "No_Subject" is used if the name
                                // is still rejected.
                                isValidName = IsValidFilename(subject);
                                if (isValidName == false) subject = "No_Subject";
                                string FileName = string.Empty;

                                // The first choice has no number, for example "<folder>\\Hi.eml".
                                if (FileType == "eml") FileName = FinalOutputLocation + "\\" + subject + ".eml";
                                else if (FileType == "emlx") FileName = FinalOutputLocation + "\\" + subject + ".emlx";
                                else if (FileType == "msg") FileName = FinalOutputLocation + "\\" + subject + ".msg";
                                while (true)
                                {
                                    try
                                    {
                                        if (System.IO.File.Exists(FileName) == false) break;
                                        if (FileType == "eml") FileName = FinalOutputLocation + "\\" + subject + fileSuffix.ToString() + ".eml";
                                        else if (FileType == "emlx") FileName = FinalOutputLocation + "\\" + subject + fileSuffix.ToString() + ".emlx";
                                        else if (FileType == "msg") FileName = FinalOutputLocation + "\\" + subject + fileSuffix.ToString() + ".msg";
                                        // fileSuffix only goes up, so the suffix keeps rising until a free
                                        // name is found.
                                        fileSuffix = fileSuffix + 1;
                                    }
                                    catch { break; }
                                }
                                // EMLx is written with the EML save options, so its content
                                // matches an .eml file and only the extension differs.
                                if (FileType == "eml") MailMessage.Save(FileName, Aspose.Email.SaveOptions.DefaultEml);
                                else if (FileType == "emlx") MailMessage.Save(FileName, Aspose.Email.SaveOptions.DefaultEml);
                                else if (FileType == "msg") MailMessage.Save(FileName, Aspose.Email.SaveOptions.DefaultMsg);
                                // The document is counted only after a successful save; when Save
                                // throws, the outer catch skips the count and the temp cleanup.
                                SetValue(incrTotal = incrTotal + 1, view_name);
                                try
                                {
                                    // The attachments are disposed first, then the temp folder
                                    // holding their files is deleted so the next document starts
                                    // from an empty folder.
                                    MailMessage.Attachments.Dispose();

                                    string tempFolder = System.IO.Path.GetTempPath() + "tempAttachments_to_be_deleted";
                                    System.IO.Directory.Delete(tempFolder, true);
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                // Moving to the next document has its own try; a navigation error
                                // ends the view.
                                viewEntry = viewNavigator.GetNextDocument(viewEntry);
                            }
                            catch { break; }
                            kr = kr + 1;
                        }


                       
                    }
                    catch
                    {
                    }
                }
                try
                {
                    s = null;
                }
                catch
                {
                }
                // Closes the form, then shows Program.MESS.
                SetValue(-2, string.Empty);
                MessageBox.Show(Program.MESS);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Returns false when testName contains any character from Path.GetInvalidFileNameChars.
        /// The characters are escaped into one regex character class, so one match is enough; an
        /// empty string has none and counts as valid.
        /// </summary>
        public static bool IsValidFilename(string testName)
        {
            System.Text.RegularExpressions.Regex containsABadCharacter = new System.Text.RegularExpressions.Regex("[" + System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars())) + "]");
            if (containsABadCharacter.IsMatch(testName)) { return false; };
            return true;
        }

        /// <summary>
        /// Splits at every invalid file-name character and joins the pieces with "_", so each bad
        /// character becomes one underscore: "a&lt;&gt;b" becomes "a__b", and a name without bad
        /// characters comes back unchanged.
        /// </summary>
        public string GetSafeFilename(string filename)
        {
            return string.Join("_", filename.Split(System.IO.Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Returns the full path for an attachment file inside folder, using only the file-name
        /// part of attachmentName: "dir\\file.txt" becomes "&lt;folder&gt;\\file.txt".
        /// </summary>
        private static string GetAttachmentPath(string folder, string attachmentName)
        {
            // The trailing separator is removed because GetDirectoryName, used for the comparison
            // below, returns paths without one.
            string baseDir = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, System.IO.Path.GetFileName(attachmentName)));
            // A name whose file part is empty, such as "" or a name ending in a separator,
            // combines to the folder itself, whose directory is its parent; the comparison then
            // fails and the exception makes the callers skip that attachment. The comparison
            // ignores case.
            if (!string.Equals(System.IO.Path.GetDirectoryName(fullPath), baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid attachment name.", "attachmentName");
            return fullPath;
        }

        /// <summary>
        /// Shows the MSG description and hides the mbox options, which only apply to mbox.
        /// </summary>
        private void rdMSG_Click(object sender, EventArgs e)
        {
            lblTypeOfNSF.Text = "*** MSG File Format option will extract MSG(s) Files from the NSF File";
            grpMBox.Visible = false;
        }

        /// <summary>
        /// Shows the EMLx description and hides the mbox options.
        /// </summary>
        private void rdEMLx_Click(object sender, EventArgs e)
        {
            lblTypeOfNSF.Text = "*** EMLx File Format option will extract EMLx(s) Files from the NSF File";
            grpMBox.Visible = false;
        }

        /// <summary>
        /// Shows the single or multiple mbox choice, which btnBrowse_Click and convertButton_Click
        /// read.
        /// </summary>
        private void rdMBox_Click(object sender, EventArgs e)
        {
            grpMBox.Visible = true;
            lblTypeOfNSF.Text = "*** MBOX File Format option will extract MBox(s) Files from the NSF File";
        }

        /// <summary>
        /// Shows the PST description and hides the mbox options.
        /// </summary>
        private void rdPST_Click(object sender, EventArgs e)
        {
            lblTypeOfNSF.Text = "*** Convert to PST option will convert NSF file format to PST file format.";
            grpMBox.Visible = false;
        }

        /// <summary>
        /// Shows the EML description and hides the mbox options.
        /// </summary>
        private void rdEML_Click(object sender, EventArgs e)
        {
            lblTypeOfNSF.Text = "*** EML File Format option will extract EML(s) Files from the NSF File";
            grpMBox.Visible = false;
        }

        /// <summary>
        /// Click handler that the designer attaches to the Selected Folders option; it rewrites the
        /// help text under the options.
        /// </summary>
        private void rdSelected_Click_1(object sender, EventArgs e)
        {
            lblSelectedOptions.Text = "*** Selected Folders means it will include the Selected folders and process NSF file" + System.Environment.NewLine + "while creating the PST file";
        }

        /// <summary>
        /// Click handler that the designer attaches to the Complete option; it rewrites the help
        /// text under the options.
        /// </summary>
        private void rdCompleted_Click_1(object sender, EventArgs e)
        {
            lblSelectedOptions.Text = "*** Complete PST File means it will include all the folders and process complete NSF file" + System.Environment.NewLine + "while creating the PST file";
        }

        /// <summary>
        /// Returns the MD5 of TextToHash as uppercase hex byte pairs joined by hyphens, 47
        /// characters for the 16 hash bytes. The exports use it as a compact key for arrDUP and
        /// always pass at least the two underscores of the combined text.
        /// </summary>
        public static string GetMD5Hash(string TextToHash)
        {
            //Checking for empty string value  
            if (TextToHash == null || TextToHash.Length == 0)
            {
                // Null or empty input gives an empty string without hashing.
                return string.Empty;
            }
            //Create MD5 Hash Object  
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //Convert the Input string to array of bytes.  
            byte[] textToHashBytes = System.Text.Encoding.Default.GetBytes(TextToHash);
            //Pass the array to ComputeHash method it will return the Hash value in array.  
            byte[] result = md5.ComputeHash(textToHashBytes);
            // BitConverter.ToString writes each byte as two hex digits separated by "-", so equal
            // input text gives equal strings for the arrDUP lookups.
            return BitConverter.ToString(result);
        }
    }
}
