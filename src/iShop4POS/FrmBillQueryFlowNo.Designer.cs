namespace iShop4POS
{
    partial class FrmBillQueryFlowNo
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
            this.lblFlowNo = new System.Windows.Forms.Label();
            this.txtFlowNo = new System.Windows.Forms.TextBox();
            this.btnQuery = new ButtonEx();
            this.gvSale = new System.Windows.Forms.DataGridView();
            this.gvPay = new System.Windows.Forms.DataGridView();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkRePrint = new System.Windows.Forms.CheckBox();
            this.btnOk = new ButtonEx();
            this.btnCancel = new ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.gvSale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPay)).BeginInit();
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
            this.lblTitle.Size = new System.Drawing.Size(500, 35);
            this.lblTitle.Text = "单据查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFlowNo
            // 
            this.lblFlowNo.Location = new System.Drawing.Point(12, 50);
            this.lblFlowNo.Name = "lblFlowNo";
            this.lblFlowNo.Size = new System.Drawing.Size(60, 20);
            this.lblFlowNo.Text = "小票号：";
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.Location = new System.Drawing.Point(75, 47);
            this.txtFlowNo.MaxLength = 30;
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new System.Drawing.Size(220, 21);
            this.txtFlowNo.TabIndex = 0;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(305, 44);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(80, 26);
            this.btnQuery.TabIndex = 1;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // gvSale
            // 
            this.gvSale.AllowUserToAddRows = false;
            this.gvSale.AllowUserToDeleteRows = false;
            this.gvSale.AllowUserToResizeRows = false;
            this.gvSale.ColumnCount = 4;
            this.gvSale.Columns[0].HeaderText = "商品编码";
            this.gvSale.Columns[0].Width = 160;
            this.gvSale.Columns[1].HeaderText = "售价";
            this.gvSale.Columns[1].Width = 90;
            this.gvSale.Columns[2].HeaderText = "数量";
            this.gvSale.Columns[2].Width = 90;
            this.gvSale.Columns[3].HeaderText = "金额";
            this.gvSale.Columns[3].Width = 110;
            this.gvSale.Location = new System.Drawing.Point(12, 80);
            this.gvSale.Name = "gvSale";
            this.gvSale.ReadOnly = true;
            this.gvSale.RowHeadersVisible = false;
            this.gvSale.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvSale.Size = new System.Drawing.Size(476, 170);
            this.gvSale.TabStop = false;
            // 
            // gvPay
            // 
            this.gvPay.AllowUserToAddRows = false;
            this.gvPay.AllowUserToDeleteRows = false;
            this.gvPay.AllowUserToResizeRows = false;
            this.gvPay.ColumnCount = 3;
            this.gvPay.Columns[0].HeaderText = "付款方式";
            this.gvPay.Columns[0].Width = 120;
            this.gvPay.Columns[1].HeaderText = "付款金额";
            this.gvPay.Columns[1].Width = 120;
            this.gvPay.Columns[2].HeaderText = "时间";
            this.gvPay.Columns[2].Width = 210;
            this.gvPay.Location = new System.Drawing.Point(12, 256);
            this.gvPay.Name = "gvPay";
            this.gvPay.ReadOnly = true;
            this.gvPay.RowHeadersVisible = false;
            this.gvPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvPay.Size = new System.Drawing.Size(476, 100);
            this.gvPay.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 362);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(476, 20);
            this.lblInfo.Text = "";
            // 
            // chkRePrint
            // 
            this.chkRePrint.Location = new System.Drawing.Point(12, 392);
            this.chkRePrint.Name = "chkRePrint";
            this.chkRePrint.Size = new System.Drawing.Size(150, 24);
            this.chkRePrint.TabIndex = 2;
            this.chkRePrint.Text = "重打小票";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(298, 390);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(398, 390);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmBillQueryFlowNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 450);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblFlowNo);
            this.Controls.Add(this.txtFlowNo);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.gvSale);
            this.Controls.Add(this.gvPay);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.chkRePrint);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBillQueryFlowNo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单据查询";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBillQueryFlowNo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblFlowNo;
        private System.Windows.Forms.TextBox txtFlowNo;
        private ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView gvSale;
        private System.Windows.Forms.DataGridView gvPay;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chkRePrint;
        private ButtonEx btnOk;
        private ButtonEx btnCancel;
    }
}
