using BrightIdeasSoftware;
namespace dradaTor
{
    partial class SplitOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
       
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitOptions));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.fastObjectListView1 = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumn3 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumn1 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumn4 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.buttonCanel = new System.Windows.Forms.Button();
            this.SaveMailboxBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.toolStripStatusL1 = new System.Windows.Forms.Label();
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.panel_size = new System.Windows.Forms.Panel();
            this.pMode = new System.Windows.Forms.CheckBox();
            this.textFileSize = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.objectListView1 = new BrightIdeasSoftware.FastObjectListView();
            this.cExport = new BrightIdeasSoftware.OLVColumn();
            this.ExportDesc = new BrightIdeasSoftware.OLVColumn();
            this.panel_daterange = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.panel_email_id = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxSplitOption = new System.Windows.Forms.GroupBox();
            this.checkBoxCNAddress = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.fastObjectListView1)).BeginInit();
            this.panel_size.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectListView1)).BeginInit();
            this.panel_daterange.SuspendLayout();
            this.panel_email_id.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxSplitOption.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(9, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(706, 22);
            this.textBox1.TabIndex = 1;
            // 
            // fastObjectListView1
            // 
            this.fastObjectListView1.AllColumns.Add(this.olvColumn3);
            this.fastObjectListView1.AllColumns.Add(this.olvColumn1);
            this.fastObjectListView1.AllColumns.Add(this.olvColumn4);
            this.fastObjectListView1.AllowColumnReorder = true;
            this.fastObjectListView1.AllowDrop = true;
            this.fastObjectListView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fastObjectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn3,
            this.olvColumn1,
            this.olvColumn4});
            this.fastObjectListView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.fastObjectListView1.FullRowSelect = true;
            this.fastObjectListView1.GridLines = true;
            this.fastObjectListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.fastObjectListView1.HeaderWordWrap = true;
            this.fastObjectListView1.HideSelection = false;
            this.fastObjectListView1.IncludeColumnHeadersInCopy = true;
            this.fastObjectListView1.Location = new System.Drawing.Point(6, 22);
            this.fastObjectListView1.Name = "fastObjectListView1";
            this.fastObjectListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.fastObjectListView1.ShowGroups = false;
            this.fastObjectListView1.ShowImagesOnSubItems = true;
            this.fastObjectListView1.Size = new System.Drawing.Size(711, 114);
            this.fastObjectListView1.TabIndex = 6;
            this.fastObjectListView1.UseCompatibleStateImageBehavior = false;
            this.fastObjectListView1.UseExplorerTheme = true;
            this.fastObjectListView1.UseFiltering = true;
            this.fastObjectListView1.View = System.Windows.Forms.View.Details;
            this.fastObjectListView1.VirtualMode = true;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "folder_path";
            this.olvColumn3.CellPadding = null;
            this.olvColumn3.FillsFreeSpace = true;
            this.olvColumn3.Text = "Folder Path";
            this.olvColumn3.Width = 263;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "loaded_message_count";
            this.olvColumn1.CellPadding = null;
            this.olvColumn1.Text = "Folders Item";
            this.olvColumn1.Width = 120;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "saved_message_count";
            this.olvColumn4.CellPadding = null;
            this.olvColumn4.Text = "Saved Item";
            this.olvColumn4.Width = 120;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 548);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(882, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // buttonCanel
            // 
            this.buttonCanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.buttonCanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCanel.ForeColor = System.Drawing.Color.White;
            this.buttonCanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCanel.Location = new System.Drawing.Point(474, 509);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new System.Drawing.Size(85, 33);
            this.buttonCanel.TabIndex = 11;
            this.buttonCanel.Text = "Exit";
            this.buttonCanel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCanel.UseVisualStyleBackColor = false;
            this.buttonCanel.Click += new System.EventHandler(this.buttonCanel_Click);
            // 
            // SaveMailboxBtn
            // 
            this.SaveMailboxBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(181)))), ((int)(((byte)(73)))));
            this.SaveMailboxBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveMailboxBtn.ForeColor = System.Drawing.Color.White;
            this.SaveMailboxBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveMailboxBtn.Location = new System.Drawing.Point(297, 509);
            this.SaveMailboxBtn.Name = "SaveMailboxBtn";
            this.SaveMailboxBtn.Size = new System.Drawing.Size(171, 34);
            this.SaveMailboxBtn.TabIndex = 10;
            this.SaveMailboxBtn.Text = "Start Split Process Now";
            this.SaveMailboxBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SaveMailboxBtn.UseVisualStyleBackColor = false;
            this.SaveMailboxBtn.Click += new System.EventHandler(this.SaveMailboxBtn_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(92)))), ((int)(((byte)(115)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(724, 23);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(131, 30);
            this.button1.TabIndex = 2;
            this.button1.Text = "Browse";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 161);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(845, 11);
            this.progressBar1.TabIndex = 16;
            // 
            // toolStripStatusL1
            // 
            this.toolStripStatusL1.AutoSize = true;
            this.toolStripStatusL1.Location = new System.Drawing.Point(6, 139);
            this.toolStripStatusL1.Name = "toolStripStatusL1";
            this.toolStripStatusL1.Size = new System.Drawing.Size(42, 14);
            this.toolStripStatusL1.TabIndex = 30;
            this.toolStripStatusL1.Text = "-------";
            this.toolStripStatusL1.Click += new System.EventHandler(this.toolStripStatusL1_Click);
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = true;
            this.loadingCircle1.Color = System.Drawing.SystemColors.MenuHighlight;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new System.Drawing.Point(730, 31);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.Size = new System.Drawing.Size(117, 86);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 31;
            this.loadingCircle1.Text = "Loading Message";
            this.loadingCircle1.Visible = false;
            // 
            // panel_size
            // 
            this.panel_size.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_size.Controls.Add(this.pMode);
            this.panel_size.Controls.Add(this.textFileSize);
            this.panel_size.Controls.Add(this.label5);
            this.panel_size.Location = new System.Drawing.Point(486, 26);
            this.panel_size.Name = "panel_size";
            this.panel_size.Size = new System.Drawing.Size(371, 35);
            this.panel_size.TabIndex = 36;
            // 
            // pMode
            // 
            this.pMode.AutoSize = true;
            this.pMode.Checked = true;
            this.pMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pMode.Location = new System.Drawing.Point(14, 8);
            this.pMode.Name = "pMode";
            this.pMode.Size = new System.Drawing.Size(166, 18);
            this.pMode.TabIndex = 36;
            this.pMode.Text = "Split NSF File Size Limit";
            this.pMode.UseVisualStyleBackColor = true;
            this.pMode.CheckedChanged += new System.EventHandler(this.pMode_CheckedChanged);
            // 
            // textFileSize
            // 
            this.textFileSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textFileSize.FormattingEnabled = true;
            this.textFileSize.Items.AddRange(new object[] {
            "100-MB",
            "200-MB",
            "500-MB",
            "1-GB",
            "2-GB",
            "3-GB",
            "4-GB",
            "5-GB",
            "6-GB",
            "7-GB",
            "8-GB",
            "9-GB",
            "10-GB",
            "15-GB"});
            this.textFileSize.Location = new System.Drawing.Point(203, 6);
            this.textFileSize.Name = "textFileSize";
            this.textFileSize.Size = new System.Drawing.Size(158, 22);
            this.textFileSize.TabIndex = 35;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(226, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0, 14);
            this.label5.TabIndex = 33;
            // 
            // objectListView1
            // 
            this.objectListView1.AllowColumnReorder = true;
            this.objectListView1.AllowDrop = true;
            this.objectListView1.BackColor = System.Drawing.Color.White;
            this.objectListView1.CheckBoxes = true;
            this.objectListView1.CheckedAspectName = "exportcheck";
            this.objectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cExport,
            this.ExportDesc});
            this.objectListView1.Cursor = System.Windows.Forms.Cursors.Default;
            this.objectListView1.FullRowSelect = true;
            this.objectListView1.GridLines = true;
            this.objectListView1.HeaderWordWrap = true;
            this.objectListView1.HideSelection = false;
            this.objectListView1.IncludeColumnHeadersInCopy = true;
            this.objectListView1.Location = new System.Drawing.Point(5, 26);
            this.objectListView1.Margin = new System.Windows.Forms.Padding(10);
            this.objectListView1.Name = "objectListView1";
            this.objectListView1.RowHeight = 25;
            this.objectListView1.ShowGroups = false;
            this.objectListView1.ShowImagesOnSubItems = true;
            this.objectListView1.Size = new System.Drawing.Size(479, 191);
            this.objectListView1.TabIndex = 48;
            this.objectListView1.UseCompatibleStateImageBehavior = false;
            this.objectListView1.UseSubItemCheckBoxes = true;
            this.objectListView1.View = System.Windows.Forms.View.Details;
            this.objectListView1.VirtualMode = true;
            this.objectListView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.objectListView1_ItemChecked);
            this.objectListView1.SelectedIndexChanged += new System.EventHandler(this.objectListView1_SelectedIndexChanged);
            // 
            // cExport
            // 
            this.cExport.AspectName = "ExportOption";
            this.cExport.CellPadding = null;
            this.cExport.Groupable = false;
            this.cExport.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cExport.Text = "Export Option";
            this.cExport.Width = 124;
            // 
            // ExportDesc
            // 
            this.ExportDesc.AspectName = "ExportDesc";
            this.ExportDesc.CellPadding = null;
            this.ExportDesc.FillsFreeSpace = true;
            this.ExportDesc.Text = "Description";
            this.ExportDesc.Width = 357;
            // 
            // panel_daterange
            // 
            this.panel_daterange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_daterange.Controls.Add(this.label9);
            this.panel_daterange.Controls.Add(this.label8);
            this.panel_daterange.Controls.Add(this.label6);
            this.panel_daterange.Controls.Add(this.dateTimePickerEnd);
            this.panel_daterange.Controls.Add(this.dateTimePickerStart);
            this.panel_daterange.Location = new System.Drawing.Point(486, 67);
            this.panel_daterange.Name = "panel_daterange";
            this.panel_daterange.Size = new System.Drawing.Size(371, 95);
            this.panel_daterange.TabIndex = 49;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkViolet;
            this.label9.Location = new System.Drawing.Point(16, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 14);
            this.label9.TabIndex = 7;
            this.label9.Text = "End Date: ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkViolet;
            this.label8.Location = new System.Drawing.Point(16, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 14);
            this.label8.TabIndex = 6;
            this.label8.Text = "Start Date: ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(16, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(177, 14);
            this.label6.TabIndex = 5;
            this.label6.Text = "Please select Date Range :";
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Location = new System.Drawing.Point(107, 66);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(253, 22);
            this.dateTimePickerEnd.TabIndex = 1;
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Location = new System.Drawing.Point(107, 37);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(253, 22);
            this.dateTimePickerStart.TabIndex = 0;
            // 
            // panel_email_id
            // 
            this.panel_email_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_email_id.Controls.Add(this.textBox2);
            this.panel_email_id.Controls.Add(this.label10);
            this.panel_email_id.Location = new System.Drawing.Point(486, 165);
            this.panel_email_id.Name = "panel_email_id";
            this.panel_email_id.Size = new System.Drawing.Size(371, 52);
            this.panel_email_id.TabIndex = 50;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Location = new System.Drawing.Point(14, 24);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(346, 22);
            this.textBox2.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(12, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(146, 14);
            this.label10.TabIndex = 6;
            this.label10.Text = "Enter Email Address : ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 9F);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(861, 58);
            this.groupBox1.TabIndex = 51;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Please Select destination path where you want to save nsf files.";
            // 
            // groupBoxSplitOption
            // 
            this.groupBoxSplitOption.Controls.Add(this.checkBoxCNAddress);
            this.groupBoxSplitOption.Controls.Add(this.objectListView1);
            this.groupBoxSplitOption.Controls.Add(this.panel_size);
            this.groupBoxSplitOption.Controls.Add(this.panel_email_id);
            this.groupBoxSplitOption.Controls.Add(this.panel_daterange);
            this.groupBoxSplitOption.Font = new System.Drawing.Font("Verdana", 9F);
            this.groupBoxSplitOption.Location = new System.Drawing.Point(10, 73);
            this.groupBoxSplitOption.Name = "groupBoxSplitOption";
            this.groupBoxSplitOption.Size = new System.Drawing.Size(863, 248);
            this.groupBoxSplitOption.TabIndex = 52;
            this.groupBoxSplitOption.TabStop = false;
            this.groupBoxSplitOption.Text = "Please select any of one option to split NSF files.";
            // 
            // checkBoxCNAddress
            // 
            this.checkBoxCNAddress.AutoSize = true;
            this.checkBoxCNAddress.Location = new System.Drawing.Point(9, 224);
            this.checkBoxCNAddress.Name = "checkBoxCNAddress";
            this.checkBoxCNAddress.Size = new System.Drawing.Size(349, 18);
            this.checkBoxCNAddress.TabIndex = 51;
            this.checkBoxCNAddress.Text = "Checked for Translate CN Address to SMTP Address";
            this.checkBoxCNAddress.UseVisualStyleBackColor = true;
            this.checkBoxCNAddress.Visible = false;
            this.checkBoxCNAddress.CheckedChanged += new System.EventHandler(this.checkBoxCNAddress_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.loadingCircle1);
            this.groupBox3.Controls.Add(this.fastObjectListView1);
            this.groupBox3.Controls.Add(this.progressBar1);
            this.groupBox3.Controls.Add(this.toolStripStatusL1);
            this.groupBox3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(10, 324);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(860, 178);
            this.groupBox3.TabIndex = 53;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Progress Log :";
            // 
            // SplitOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(882, 570);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxSplitOption);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.SaveMailboxBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NSF Split Options";
            this.Load += new System.EventHandler(this.SaveMailbox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fastObjectListView1)).EndInit();
            this.panel_size.ResumeLayout(false);
            this.panel_size.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectListView1)).EndInit();
            this.panel_daterange.ResumeLayout(false);
            this.panel_daterange.PerformLayout();
            this.panel_email_id.ResumeLayout(false);
            this.panel_email_id.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxSplitOption.ResumeLayout(false);
            this.groupBoxSplitOption.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private FastObjectListView fastObjectListView1;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        private System.Windows.Forms.Button SaveMailboxBtn;
        private System.Windows.Forms.Button buttonCanel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private OLVColumn olvColumn1;
        private System.Windows.Forms.Label toolStripStatusL1;
        private MRG.Controls.UI.LoadingCircle loadingCircle1;
        private System.Windows.Forms.Panel panel_size;
        private System.Windows.Forms.Label label5;
        private FastObjectListView objectListView1;
        private OLVColumn cExport;
        private OLVColumn ExportDesc;
        private System.Windows.Forms.ComboBox textFileSize;
        private System.Windows.Forms.Panel panel_daterange;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxSplitOption;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox pMode;
        private System.Windows.Forms.CheckBox checkBoxCNAddress;
        private System.Windows.Forms.Panel panel_email_id;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label10;
    }
}
