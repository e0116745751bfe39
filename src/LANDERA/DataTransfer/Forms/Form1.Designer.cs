namespace LANDERA.DataTransfer.Forms
{
    partial class Form1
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mn_Main = new System.Windows.Forms.MenuStrip();
            this.mi_File = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_End = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_About = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_Header = new System.Windows.Forms.Panel();
            this.tb_Password = new System.Windows.Forms.TextBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.tb_User = new System.Windows.Forms.TextBox();
            this.lbl_User = new System.Windows.Forms.Label();
            this.pnl_footer = new System.Windows.Forms.Panel();
            this.llbl_Webshop = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_del_row = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Send = new System.Windows.Forms.Button();
            this.pnl_Center = new System.Windows.Forms.Panel();
            this.dg_Data = new System.Windows.Forms.DataGridView();
            this.dc_retoure = new System.Windows.Forms.DataGridViewImageColumn();
            this.dc_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dc_itemno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dc_itemdesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ss_TransferStatus = new System.Windows.Forms.StatusStrip();
            this.ts_TransferStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.mn_Main.SuspendLayout();
            this.pnl_Header.SuspendLayout();
            this.pnl_footer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnl_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Data)).BeginInit();
            this.ss_TransferStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // mn_Main
            // 
            this.mn_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_File,
            this.mi_Language,
            this.mi_About});
            this.mn_Main.Location = new System.Drawing.Point(0, 0);
            this.mn_Main.Name = "mn_Main";
            this.mn_Main.Size = new System.Drawing.Size(784, 24);
            this.mn_Main.TabIndex = 0;
            this.mn_Main.Text = "menuStrip1";
            // 
            // mi_File
            // 
            this.mi_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_End});
            this.mi_File.Name = "mi_File";
            this.mi_File.Size = new System.Drawing.Size(46, 20);
            this.mi_File.Text = "Datei";
            // 
            // mi_End
            // 
            this.mi_End.Name = "mi_End";
            this.mi_End.Size = new System.Drawing.Size(120, 22);
            this.mi_End.Text = "Beenden";
            this.mi_End.Click += new System.EventHandler(this.mi_End_Click);
            // 
            // mi_Language
            // 
            this.mi_Language.Name = "mi_Language";
            this.mi_Language.Size = new System.Drawing.Size(61, 20);
            this.mi_Language.Text = "Sprache";
            // 
            // mi_About
            // 
            this.mi_About.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_Info});
            this.mi_About.Name = "mi_About";
            this.mi_About.Size = new System.Drawing.Size(24, 20);
            this.mi_About.Text = "?";
            // 
            // mi_Info
            // 
            this.mi_Info.Name = "mi_Info";
            this.mi_Info.Size = new System.Drawing.Size(95, 22);
            this.mi_Info.Text = "Info";
            this.mi_Info.Click += new System.EventHandler(this.mi_Info_Click);
            // 
            // pnl_Header
            // 
            this.pnl_Header.Controls.Add(this.tb_Password);
            this.pnl_Header.Controls.Add(this.lbl_Password);
            this.pnl_Header.Controls.Add(this.tb_User);
            this.pnl_Header.Controls.Add(this.lbl_User);
            this.pnl_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Header.Location = new System.Drawing.Point(0, 24);
            this.pnl_Header.Name = "pnl_Header";
            this.pnl_Header.Size = new System.Drawing.Size(784, 45);
            this.pnl_Header.TabIndex = 1;
            // 
            // tb_Password
            // 
            this.tb_Password.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.tb_Password.Location = new System.Drawing.Point(474, 9);
            this.tb_Password.Name = "tb_Password";
            this.tb_Password.PasswordChar = '*';
            this.tb_Password.Size = new System.Drawing.Size(203, 23);
            this.tb_Password.TabIndex = 3;
            // 
            // lbl_Password
            // 
            this.lbl_Password.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lbl_Password.Location = new System.Drawing.Point(356, 13);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(69, 17);
            this.lbl_Password.TabIndex = 2;
            this.lbl_Password.Text = "Passwort:";
            // 
            // tb_User
            // 
            this.tb_User.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tb_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.tb_User.Location = new System.Drawing.Point(120, 9);
            this.tb_User.Name = "tb_User";
            this.tb_User.Size = new System.Drawing.Size(203, 23);
            this.tb_User.TabIndex = 1;
            // 
            // lbl_User
            // 
            this.lbl_User.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbl_User.AutoSize = true;
            this.lbl_User.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lbl_User.Location = new System.Drawing.Point(12, 13);
            this.lbl_User.Name = "lbl_User";
            this.lbl_User.Size = new System.Drawing.Size(69, 17);
            this.lbl_User.TabIndex = 0;
            this.lbl_User.Text = "Benutzer:";
            // 
            // pnl_footer
            // 
            this.pnl_footer.Controls.Add(this.llbl_Webshop);
            this.pnl_footer.Controls.Add(this.panel1);
            this.pnl_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_footer.Location = new System.Drawing.Point(0, 500);
            this.pnl_footer.Name = "pnl_footer";
            this.pnl_footer.Size = new System.Drawing.Size(784, 61);
            this.pnl_footer.TabIndex = 2;
            // 
            // llbl_Webshop
            // 
            this.llbl_Webshop.AutoSize = true;
            this.llbl_Webshop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llbl_Webshop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.llbl_Webshop.ForeColor = System.Drawing.Color.Black;
            this.llbl_Webshop.LinkColor = System.Drawing.Color.Black;
            this.llbl_Webshop.Location = new System.Drawing.Point(0, 0);
            this.llbl_Webshop.Name = "llbl_Webshop";
            this.llbl_Webshop.Padding = new System.Windows.Forms.Padding(5, 5, 5, 15);
            this.llbl_Webshop.Size = new System.Drawing.Size(64, 37);
            this.llbl_Webshop.TabIndex = 3;
            this.llbl_Webshop.TabStop = true;
            this.llbl_Webshop.Text = "ABCDE";
            this.llbl_Webshop.VisitedLinkColor = System.Drawing.Color.Black;
            this.llbl_Webshop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbl_Webshop_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_del_row);
            this.panel1.Controls.Add(this.btn_Cancel);
            this.panel1.Controls.Add(this.btn_Send);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(414, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5, 5, 10, 5);
            this.panel1.Size = new System.Drawing.Size(370, 61);
            this.panel1.TabIndex = 2;
            // 
            // btn_del_row
            // 
            this.btn_del_row.Enabled = false;
            this.btn_del_row.Location = new System.Drawing.Point(125, 5);
            this.btn_del_row.Name = "btn_del_row";
            this.btn_del_row.Size = new System.Drawing.Size(115, 51);
            this.btn_del_row.TabIndex = 4;
            this.btn_del_row.Text = "Delete Row";
            this.btn_del_row.UseVisualStyleBackColor = true;
            this.btn_del_row.Click += new System.EventHandler(this.btn_del_row_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_Cancel.Enabled = false;
            this.btn_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.btn_Cancel.Location = new System.Drawing.Point(245, 5);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(115, 51);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Verwerfen";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Send
            // 
            this.btn_Send.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_Send.Enabled = false;
            this.btn_Send.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.btn_Send.Location = new System.Drawing.Point(5, 5);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new System.Drawing.Size(115, 51);
            this.btn_Send.TabIndex = 3;
            this.btn_Send.Text = "Senden";
            this.btn_Send.UseVisualStyleBackColor = true;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // pnl_Center
            // 
            this.pnl_Center.Controls.Add(this.dg_Data);
            this.pnl_Center.Controls.Add(this.ss_TransferStatus);
            this.pnl_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Center.Location = new System.Drawing.Point(0, 69);
            this.pnl_Center.Name = "pnl_Center";
            this.pnl_Center.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnl_Center.Size = new System.Drawing.Size(784, 431);
            this.pnl_Center.TabIndex = 3;
            // 
            // dg_Data
            // 
            this.dg_Data.AllowUserToAddRows = false;
            this.dg_Data.AllowUserToDeleteRows = false;
            this.dg_Data.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dg_Data.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_Data.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_Data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg_Data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dc_retoure,
            this.dc_amount,
            this.dc_itemno,
            this.dc_itemdesc});
            this.dg_Data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Data.Location = new System.Drawing.Point(10, 0);
            this.dg_Data.Name = "dg_Data";
            this.dg_Data.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dg_Data.RowHeadersVisible = false;
            this.dg_Data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_Data.Size = new System.Drawing.Size(764, 409);
            this.dg_Data.TabIndex = 0;
            this.dg_Data.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dg_Data_CellContentClick);
            // 
            // dc_retoure
            // 
            this.dc_retoure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dc_retoure.DataPropertyName = "dc_retoure";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(5);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.dc_retoure.DefaultCellStyle = dataGridViewCellStyle3;
            this.dc_retoure.HeaderText = "";
            this.dc_retoure.MinimumWidth = 40;
            this.dc_retoure.Name = "dc_retoure";
            this.dc_retoure.ReadOnly = true;
            this.dc_retoure.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dc_retoure.Width = 40;
            // 
            // dc_amount
            // 
            this.dc_amount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dc_amount.DataPropertyName = "dc_amount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dc_amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.dc_amount.HeaderText = "Amount";
            this.dc_amount.Name = "dc_amount";
            this.dc_amount.ReadOnly = true;
            this.dc_amount.Width = 116;
            // 
            // dc_itemno
            // 
            this.dc_itemno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dc_itemno.DataPropertyName = "dc_itemno";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.dc_itemno.DefaultCellStyle = dataGridViewCellStyle5;
            this.dc_itemno.HeaderText = "Item number";
            this.dc_itemno.Name = "dc_itemno";
            this.dc_itemno.ReadOnly = true;
            this.dc_itemno.Width = 155;
            // 
            // dc_itemdesc
            // 
            this.dc_itemdesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dc_itemdesc.DataPropertyName = "dc_itemdesc";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dc_itemdesc.DefaultCellStyle = dataGridViewCellStyle6;
            this.dc_itemdesc.HeaderText = "Item description";
            this.dc_itemdesc.Name = "dc_itemdesc";
            this.dc_itemdesc.ReadOnly = true;
            // 
            // ss_TransferStatus
            // 
            this.ss_TransferStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_TransferStatus});
            this.ss_TransferStatus.Location = new System.Drawing.Point(10, 409);
            this.ss_TransferStatus.Name = "ss_TransferStatus";
            this.ss_TransferStatus.Size = new System.Drawing.Size(764, 22);
            this.ss_TransferStatus.TabIndex = 1;
            this.ss_TransferStatus.Text = "statusStrip1";
            // 
            // ts_TransferStatus
            // 
            this.ts_TransferStatus.Name = "ts_TransferStatus";
            this.ts_TransferStatus.Size = new System.Drawing.Size(156, 17);
            this.ts_TransferStatus.Text = "Warte auf Geräteverbindung";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.pnl_Center);
            this.Controls.Add(this.pnl_footer);
            this.Controls.Add(this.pnl_Header);
            this.Controls.Add(this.mn_Main);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mn_Main;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nortazo Data Transfer 4";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.mn_Main.ResumeLayout(false);
            this.mn_Main.PerformLayout();
            this.pnl_Header.ResumeLayout(false);
            this.pnl_Header.PerformLayout();
            this.pnl_footer.ResumeLayout(false);
            this.pnl_footer.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnl_Center.ResumeLayout(false);
            this.pnl_Center.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg_Data)).EndInit();
            this.ss_TransferStatus.ResumeLayout(false);
            this.ss_TransferStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mn_Main;
        private System.Windows.Forms.ToolStripMenuItem mi_File;
        private System.Windows.Forms.ToolStripMenuItem mi_End;
        private System.Windows.Forms.ToolStripMenuItem mi_Language;
        private System.Windows.Forms.ToolStripMenuItem mi_About;
        private System.Windows.Forms.ToolStripMenuItem mi_Info;
        private System.Windows.Forms.Panel pnl_Header;
        private System.Windows.Forms.TextBox tb_Password;
        private System.Windows.Forms.Label lbl_Password;
        private System.Windows.Forms.TextBox tb_User;
        private System.Windows.Forms.Label lbl_User;
        private System.Windows.Forms.Panel pnl_footer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Panel pnl_Center;
        private System.Windows.Forms.DataGridView dg_Data;
        private System.Windows.Forms.StatusStrip ss_TransferStatus;
        private System.Windows.Forms.ToolStripStatusLabel ts_TransferStatus;
        private System.Windows.Forms.LinkLabel llbl_Webshop;
        private System.Windows.Forms.Button btn_del_row;
        private System.Windows.Forms.DataGridViewImageColumn dc_retoure;
        private System.Windows.Forms.DataGridViewTextBoxColumn dc_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn dc_itemno;
        private System.Windows.Forms.DataGridViewTextBoxColumn dc_itemdesc;
    }
}
