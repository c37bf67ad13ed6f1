namespace iShop4POS
{
    partial class FrmAccount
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.gvAccount = new System.Windows.Forms.DataGridView();
            this.lblCash = new System.Windows.Forms.Label();
            this.txtCash = new System.Windows.Forms.TextBox();
            this.lblDiff = new System.Windows.Forms.Label();
            this.btnPrint = new ButtonEx();
            this.btnLogout = new ButtonEx();
            this.btnCancel = new ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(420, 35);
            this.lblTitle.Text = "收银对账";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 42);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(396, 20);
            // 
            // gvAccount
            // 
            this.gvAccount.AllowUserToAddRows = false;
            this.gvAccount.AllowUserToDeleteRows = false;
            this.gvAccount.AllowUserToResizeRows = false;
            this.gvAccount.ColumnCount = 2;
            this.gvAccount.Columns[0].HeaderText = "项目";
            this.gvAccount.Columns[0].Width = 250;
            this.gvAccount.Columns[1].HeaderText = "金额/次数";
            this.gvAccount.Columns[1].Width = 140;
            this.gvAccount.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gvAccount.Location = new System.Drawing.Point(12, 65);
            this.gvAccount.Name = "gvAccount";
            this.gvAccount.ReadOnly = true;
            this.gvAccount.RowHeadersVisible = false;
            this.gvAccount.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvAccount.Size = new System.Drawing.Size(396, 240);
            this.gvAccount.TabStop = false;
            // 
            // lblCash
            // 
            this.lblCash.Location = new System.Drawing.Point(12, 318);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(80, 20);
            this.lblCash.Text = "实点现金：";
            // 
            // txtCash
            // 
            this.txtCash.Location = new System.Drawing.Point(95, 315);
            this.txtCash.MaxLength = 12;
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(140, 21);
            this.txtCash.TabIndex = 0;
            this.txtCash.TextChanged += new System.EventHandler(this.txtCash_TextChanged);
            // 
            // lblDiff
            // 
            this.lblDiff.Location = new System.Drawing.Point(250, 318);
            this.lblDiff.Name = "lblDiff";
            this.lblDiff.Size = new System.Drawing.Size(158, 20);
            this.lblDiff.Text = "差额：";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(12, 350);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 28);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "打印(F5)";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.Location = new System.Drawing.Point(218, 350);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(90, 28);
            this.btnLogout.TabIndex = 2;
            this.btnLogout.Text = "交班(Enter)";
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(318, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "返回(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 410);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.gvAccount);
            this.Controls.Add(this.lblCash);
            this.Controls.Add(this.txtCash);
            this.Controls.Add(this.lblDiff);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnLogout);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAccount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "收银对账";
            this.Load += new System.EventHandler(this.FrmAccount_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAccount_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvAccount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.DataGridView gvAccount;
        private System.Windows.Forms.Label lblCash;
        private System.Windows.Forms.TextBox txtCash;
        private System.Windows.Forms.Label lblDiff;
        private ButtonEx btnPrint;
        private ButtonEx btnLogout;
        private ButtonEx btnCancel;
    }
}
