namespace NsfToPstConvertor
{
    partial class ConvertForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("~MAPISP(internal)");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Common Views");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Drizzle");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Finder");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Calender");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Contacts");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Delete Items");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Drafts");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("EZ Anti-Spam");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Journal");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Junk E-Mail");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Notes");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Outbox");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Send Items");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Conflicts");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Local Failure");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Server Failure");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("SyncIssue", new System.Windows.Forms.TreeNode[] {
            treeNode15,
            treeNode16,
            treeNode17});
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Task");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("IPM_SUBTREE", new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14,
            treeNode18,
            treeNode19});
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Shortcuts");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Views");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Root-MailBox", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode20,
            treeNode21,
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Root-Public");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Select NSF File", new System.Windows.Forms.TreeNode[] {
            treeNode23,
            treeNode24});
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnConvertNow = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.treeViewLeftMenu = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.lblMess1 = new System.Windows.Forms.Label();
            this.grpMBox = new System.Windows.Forms.GroupBox();
            this.rdSingle = new System.Windows.Forms.RadioButton();
            this.rdMultiple = new System.Windows.Forms.RadioButton();
            this.lblSelectedOptions = new System.Windows.Forms.Label();
            this.lblTypeOfNSF = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdPST = new System.Windows.Forms.RadioButton();
            this.rdVCF = new System.Windows.Forms.RadioButton();
            this.rdMBox = new System.Windows.Forms.RadioButton();
            this.rdMSG = new System.Windows.Forms.RadioButton();
            this.rdEMLx = new System.Windows.Forms.RadioButton();
            this.rdEML = new System.Windows.Forms.RadioButton();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.rdSelected = new System.Windows.Forms.RadioButton();
            this.rdCompleted = new System.Windows.Forms.RadioButton();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.lblMess = new System.Windows.Forms.TextBox();
            this.grpMBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(290, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Select Output Location";
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.White;
            this.txtOutput.Location = new System.Drawing.Point(293, 270);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.Size = new System.Drawing.Size(483, 20);
            this.txtOutput.TabIndex = 12;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(675, 296);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(101, 30);
            this.btnBrowse.TabIndex = 13;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnConvertNow
            // 
            this.btnConvertNow.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertNow.Image")));
            this.btnConvertNow.Location = new System.Drawing.Point(488, 412);
            this.btnConvertNow.Name = "btnConvertNow";
            this.btnConvertNow.Size = new System.Drawing.Size(101, 30);
            this.btnConvertNow.TabIndex = 15;
            this.btnConvertNow.Text = "Convert Now";
            this.btnConvertNow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConvertNow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConvertNow.UseVisualStyleBackColor = true;
            this.btnConvertNow.Click += new System.EventHandler(this.convertButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Personal Storage File (*.pst)|*.pst";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(324, 384);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 13);
            this.progressBar1.TabIndex = 16;
            // 
            // treeViewLeftMenu
            // 
            this.treeViewLeftMenu.BackColor = System.Drawing.Color.White;
            this.treeViewLeftMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewLeftMenu.CheckBoxes = true;
            this.treeViewLeftMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewLeftMenu.ForeColor = System.Drawing.Color.Black;
            this.treeViewLeftMenu.FullRowSelect = true;
            this.treeViewLeftMenu.HideSelection = false;
            this.treeViewLeftMenu.HotTracking = true;
            this.treeViewLeftMenu.ImageIndex = 0;
            this.treeViewLeftMenu.ImageList = this.imageList1;
            this.treeViewLeftMenu.ImeMode = System.Windows.Forms.ImeMode.On;
            this.treeViewLeftMenu.Indent = 15;
            this.treeViewLeftMenu.Location = new System.Drawing.Point(8, 8);
            this.treeViewLeftMenu.Name = "treeViewLeftMenu";
            treeNode1.Name = "~MAPISP(internal)";
            treeNode1.Text = "~MAPISP(internal)";
            treeNode2.Name = "CommonViews";
            treeNode2.Text = "Common Views";
            treeNode3.Name = "Drizzle";
            treeNode3.Text = "Drizzle";
            treeNode4.Name = "Finder";
            treeNode4.Text = "Finder";
            treeNode5.Name = "Calender";
            treeNode5.Text = "Calender";
            treeNode6.Name = "Contacts";
            treeNode6.Text = "Contacts";
            treeNode7.Name = "DeleteItems";
            treeNode7.Text = "Delete Items";
            treeNode8.Name = "Drafts";
            treeNode8.Text = "Drafts";
            treeNode9.Name = "EZAnti-Spam";
            treeNode9.Text = "EZ Anti-Spam";
            treeNode10.Name = "Journal";
            treeNode10.Text = "Journal";
            treeNode11.Name = "JunkE-Mail";
            treeNode11.Text = "Junk E-Mail";
            treeNode12.Name = "Notes";
            treeNode12.Text = "Notes";
            treeNode13.Name = "Outbox";
            treeNode13.Text = "Outbox";
            treeNode14.Name = "SendItems";
            treeNode14.Text = "Send Items";
            treeNode15.Name = "Conflicts";
            treeNode15.Text = "Conflicts";
            treeNode16.Name = "LocalFailure";
            treeNode16.Text = "Local Failure";
            treeNode17.Name = "ServerFailure";
            treeNode17.Text = "Server Failure";
            treeNode18.Name = "SyncIssue";
            treeNode18.Text = "SyncIssue";
            treeNode19.Name = "Task";
            treeNode19.Text = "Task";
            treeNode20.Name = "IPM_SUBTREE";
            treeNode20.Text = "IPM_SUBTREE";
            treeNode21.Name = "Shortcuts";
            treeNode21.Text = "Shortcuts";
            treeNode22.Name = "Views";
            treeNode22.Text = "Views";
            treeNode23.Name = "RootMailBox";
            treeNode23.Text = "Root-MailBox";
            treeNode24.Name = "RootPublic";
            treeNode24.Text = "Root-Public";
            treeNode25.Name = "MainLabel";
            treeNode25.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            treeNode25.Text = "Select NSF File";
            this.treeViewLeftMenu.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode25});
            this.treeViewLeftMenu.RightToLeftLayout = true;
            this.treeViewLeftMenu.SelectedImageIndex = 0;
            this.treeViewLeftMenu.Size = new System.Drawing.Size(271, 445);
            this.treeViewLeftMenu.TabIndex = 17;
            this.treeViewLeftMenu.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewLeftMenu_AfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "browse.png");
            this.imageList1.Images.SetKeyName(1, "1454350782_contact-new.png");
            this.imageList1.Images.SetKeyName(2, "1454350808_calendar-clock.png");
            this.imageList1.Images.SetKeyName(3, "1454350864_tasks.png");
            this.imageList1.Images.SetKeyName(4, "journal.png");
            this.imageList1.Images.SetKeyName(5, "notes.png");
            this.imageList1.Images.SetKeyName(6, "rss.png");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PST File Format (*.pst)|*.pst";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(289, 384);
            this.progressBar2.MarqueeAnimationSpeed = 1;
            this.progressBar2.Maximum = 1;
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(487, 13);
            this.progressBar2.Step = 1;
            this.progressBar2.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar2.TabIndex = 48;
            this.progressBar2.Visible = false;
            // 
            // lblMess1
            // 
            this.lblMess1.AutoSize = true;
            this.lblMess1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMess1.ForeColor = System.Drawing.Color.Red;
            this.lblMess1.Location = new System.Drawing.Point(297, 327);
            this.lblMess1.Name = "lblMess1";
            this.lblMess1.Size = new System.Drawing.Size(0, 16);
            this.lblMess1.TabIndex = 51;
            // 
            // grpMBox
            // 
            this.grpMBox.Controls.Add(this.rdSingle);
            this.grpMBox.Controls.Add(this.rdMultiple);
            this.grpMBox.Location = new System.Drawing.Point(508, 221);
            this.grpMBox.Name = "grpMBox";
            this.grpMBox.Size = new System.Drawing.Size(283, 36);
            this.grpMBox.TabIndex = 57;
            this.grpMBox.TabStop = false;
            this.grpMBox.Text = "MBox Type";
            this.grpMBox.Visible = false;
            // 
            // rdSingle
            // 
            this.rdSingle.AutoSize = true;
            this.rdSingle.Location = new System.Drawing.Point(70, 9);
            this.rdSingle.Name = "rdSingle";
            this.rdSingle.Size = new System.Drawing.Size(54, 17);
            this.rdSingle.TabIndex = 1;
            this.rdSingle.Text = "Single";
            this.rdSingle.UseVisualStyleBackColor = true;
            // 
            // rdMultiple
            // 
            this.rdMultiple.AutoSize = true;
            this.rdMultiple.Checked = true;
            this.rdMultiple.Location = new System.Drawing.Point(182, 9);
            this.rdMultiple.Name = "rdMultiple";
            this.rdMultiple.Size = new System.Drawing.Size(61, 17);
            this.rdMultiple.TabIndex = 0;
            this.rdMultiple.TabStop = true;
            this.rdMultiple.Text = "Multiple";
            this.rdMultiple.UseVisualStyleBackColor = true;
            // 
            // lblSelectedOptions
            // 
            this.lblSelectedOptions.AutoSize = true;
            this.lblSelectedOptions.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedOptions.ForeColor = System.Drawing.Color.Brown;
            this.lblSelectedOptions.Location = new System.Drawing.Point(305, 188);
            this.lblSelectedOptions.Name = "lblSelectedOptions";
            this.lblSelectedOptions.Size = new System.Drawing.Size(439, 30);
            this.lblSelectedOptions.TabIndex = 56;
            this.lblSelectedOptions.Text = "*** Selected Folders means it will include all the folders which are checked in the treeview\r\nshown at the leftside of the form while exporting EML/EMLx/MSG/V-Card/MBox files.";
            // 
            // lblTypeOfNSF
            // 
            this.lblTypeOfNSF.AutoSize = true;
            this.lblTypeOfNSF.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeOfNSF.ForeColor = System.Drawing.Color.Brown;
            this.lblTypeOfNSF.Location = new System.Drawing.Point(305, 158);
            this.lblTypeOfNSF.Name = "lblTypeOfNSF";
            this.lblTypeOfNSF.Size = new System.Drawing.Size(441, 30);
            this.lblTypeOfNSF.TabIndex = 55;
            this.lblTypeOfNSF.Text = "*** EML File Format means it will export all the messages of the PST File into EML File \r\nFormat.";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdPST);
            this.groupBox2.Controls.Add(this.rdVCF);
            this.groupBox2.Controls.Add(this.rdMBox);
            this.groupBox2.Controls.Add(this.rdMSG);
            this.groupBox2.Controls.Add(this.rdEMLx);
            this.groupBox2.Controls.Add(this.rdEML);
            this.groupBox2.Location = new System.Drawing.Point(290, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(486, 93);
            this.groupBox2.TabIndex = 54;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export Type";
            // 
            // rdPST
            // 
            this.rdPST.AutoSize = true;
            this.rdPST.Checked = true;
            this.rdPST.Location = new System.Drawing.Point(34, 36);
            this.rdPST.Name = "rdPST";
            this.rdPST.Size = new System.Drawing.Size(98, 17);
            this.rdPST.TabIndex = 8;
            this.rdPST.TabStop = true;
            this.rdPST.Text = "Convert to PST";
            this.rdPST.UseVisualStyleBackColor = true;
            this.rdPST.Click += new System.EventHandler(this.rdPST_Click);
            // 
            // rdVCF
            // 
            this.rdVCF.AutoSize = true;
            this.rdVCF.Location = new System.Drawing.Point(322, -67);
            this.rdVCF.Name = "rdVCF";
            this.rdVCF.Size = new System.Drawing.Size(124, 17);
            this.rdVCF.TabIndex = 7;
            this.rdVCF.Text = "Export v-cards (*.vcf)";
            this.rdVCF.UseVisualStyleBackColor = true;
            // 
            // rdMBox
            // 
            this.rdMBox.AutoSize = true;
            this.rdMBox.Location = new System.Drawing.Point(333, 52);
            this.rdMBox.Name = "rdMBox";
            this.rdMBox.Size = new System.Drawing.Size(147, 17);
            this.rdMBox.TabIndex = 5;
            this.rdMBox.Text = "MBox File Format (*.mbox)";
            this.rdMBox.UseVisualStyleBackColor = true;
            this.rdMBox.Click += new System.EventHandler(this.rdMBox_Click);
            // 
            // rdMSG
            // 
            this.rdMSG.AutoSize = true;
            this.rdMSG.Location = new System.Drawing.Point(333, 19);
            this.rdMSG.Name = "rdMSG";
            this.rdMSG.Size = new System.Drawing.Size(138, 17);
            this.rdMSG.TabIndex = 4;
            this.rdMSG.Text = "MSG File Format (*.msg)";
            this.rdMSG.UseVisualStyleBackColor = true;
            this.rdMSG.Click += new System.EventHandler(this.rdMSG_Click);
            // 
            // rdEMLx
            // 
            this.rdEMLx.AutoSize = true;
            this.rdEMLx.Location = new System.Drawing.Point(153, 52);
            this.rdEMLx.Name = "rdEMLx";
            this.rdEMLx.Size = new System.Drawing.Size(146, 17);
            this.rdEMLx.TabIndex = 3;
            this.rdEMLx.Text = "EMLx File  Format (*.emlx)";
            this.rdEMLx.UseVisualStyleBackColor = true;
            this.rdEMLx.Click += new System.EventHandler(this.rdEMLx_Click);
            // 
            // rdEML
            // 
            this.rdEML.AutoSize = true;
            this.rdEML.Location = new System.Drawing.Point(153, 19);
            this.rdEML.Name = "rdEML";
            this.rdEML.Size = new System.Drawing.Size(136, 17);
            this.rdEML.TabIndex = 2;
            this.rdEML.Text = "EML File  Format (*.eml)";
            this.rdEML.UseVisualStyleBackColor = true;
            this.rdEML.Click += new System.EventHandler(this.rdEML_Click);
            // 
            // grpOther
            // 
            this.grpOther.Controls.Add(this.rdSelected);
            this.grpOther.Controls.Add(this.rdCompleted);
            this.grpOther.Location = new System.Drawing.Point(289, 108);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(487, 47);
            this.grpOther.TabIndex = 53;
            this.grpOther.TabStop = false;
            this.grpOther.Text = "Select Options";
            // 
            // rdSelected
            // 
            this.rdSelected.AutoSize = true;
            this.rdSelected.Checked = true;
            this.rdSelected.Location = new System.Drawing.Point(93, 18);
            this.rdSelected.Name = "rdSelected";
            this.rdSelected.Size = new System.Drawing.Size(104, 17);
            this.rdSelected.TabIndex = 1;
            this.rdSelected.TabStop = true;
            this.rdSelected.Text = "Selected Folders";
            this.rdSelected.UseVisualStyleBackColor = true;
            this.rdSelected.Click += new System.EventHandler(this.rdSelected_Click_1);
            // 
            // rdCompleted
            // 
            this.rdCompleted.AutoSize = true;
            this.rdCompleted.Location = new System.Drawing.Point(261, 18);
            this.rdCompleted.Name = "rdCompleted";
            this.rdCompleted.Size = new System.Drawing.Size(112, 17);
            this.rdCompleted.TabIndex = 0;
            this.rdCompleted.Text = "Complete PST File";
            this.rdCompleted.UseVisualStyleBackColor = true;
            this.rdCompleted.Click += new System.EventHandler(this.rdCompleted_Click_1);
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.Filter = "MBOX File Format (*.mbox)|*.mbox";
            // 
            // lblMess
            // 
            this.lblMess.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.lblMess.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMess.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMess.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblMess.Location = new System.Drawing.Point(290, 338);
            this.lblMess.Multiline = true;
            this.lblMess.Name = "lblMess";
            this.lblMess.Size = new System.Drawing.Size(510, 33);
            this.lblMess.TabIndex = 58;
            this.lblMess.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ConvertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(803, 465);
            this.Controls.Add(this.lblMess);
            this.Controls.Add(this.grpMBox);
            this.Controls.Add(this.lblSelectedOptions);
            this.Controls.Add(this.lblTypeOfNSF);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lblMess1);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.treeViewLeftMenu);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnConvertNow);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grpOther);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConvertForm_FormClosing);
            this.Load += new System.EventHandler(this.ConvertForm_Load);
            this.grpMBox.ResumeLayout(false);
            this.grpMBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpOther.ResumeLayout(false);
            this.grpOther.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnConvertNow;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TreeView treeViewLeftMenu;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label lblMess1;
        private System.Windows.Forms.GroupBox grpMBox;
        private System.Windows.Forms.RadioButton rdSingle;
        private System.Windows.Forms.RadioButton rdMultiple;
        private System.Windows.Forms.Label lblSelectedOptions;
        private System.Windows.Forms.Label lblTypeOfNSF;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdVCF;
        private System.Windows.Forms.RadioButton rdMBox;
        private System.Windows.Forms.RadioButton rdMSG;
        private System.Windows.Forms.RadioButton rdEMLx;
        private System.Windows.Forms.RadioButton rdEML;
        private System.Windows.Forms.GroupBox grpOther;
        private System.Windows.Forms.RadioButton rdSelected;
        private System.Windows.Forms.RadioButton rdCompleted;
        private System.Windows.Forms.RadioButton rdPST;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.Windows.Forms.TextBox lblMess;
    }
}
