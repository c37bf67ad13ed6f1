namespace iShop4POS
{
    partial class FrmReturnSelectPLU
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
            this.gvFlow = new System.Windows.Forms.DataGridView();
            this.colSel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colItemNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSrcQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAll = new ButtonEx();
            this.btnOk = new ButtonEx();
            this.btnCancel = new ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.gvFlow)).BeginInit();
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
            this.lblTitle.Size = new System.Drawing.Size(560, 35);
            this.lblTitle.Text = "选择退货商品";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // colSel .. colQty
            // 
            this.colSel.HeaderText = "退";
            this.colSel.Name = "colSel";
            this.colSel.Width = 40;
            this.colItemNo.HeaderText = "商品编码";
            this.colItemNo.Name = "colItemNo";
            this.colItemNo.ReadOnly = true;
            this.colItemNo.Width = 110;
            this.colItemName.HeaderText = "商品名称";
            this.colItemName.Name = "colItemName";
            this.colItemName.ReadOnly = true;
            this.colItemName.Width = 160;
            this.colPrice.HeaderText = "售价";
            this.colPrice.Name = "colPrice";
            this.colPrice.ReadOnly = true;
            this.colPrice.Width = 70;
            this.colSrcQty.HeaderText = "可退数量";
            this.colSrcQty.Name = "colSrcQty";
            this.colSrcQty.ReadOnly = true;
            this.colSrcQty.Width = 70;
            this.colQty.HeaderText = "退货数量";
            this.colQty.Name = "colQty";
            this.colQty.Width = 70;
            // 
            // gvFlow
            // 
            this.gvFlow.AllowUserToAddRows = false;
            this.gvFlow.AllowUserToDeleteRows = false;
            this.gvFlow.AllowUserToResizeRows = false;
            this.gvFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvFlow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.colSel, this.colItemNo, this.colItemName, this.colPrice, this.colSrcQty, this.colQty});
            this.gvFlow.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.gvFlow.Location = new System.Drawing.Point(0, 35);
            this.gvFlow.MultiSelect = false;
            this.gvFlow.Name = "gvFlow";
            this.gvFlow.RowHeadersVisible = false;
            this.gvFlow.RowTemplate.Height = 23;
            this.gvFlow.Size = new System.Drawing.Size(560, 260);
            this.gvFlow.TabIndex = 0;
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(15, 305);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(90, 28);
            this.btnAll.TabIndex = 1;
            this.btnAll.Text = "全选/全不选";
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(350, 305);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(455, 305);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmReturnSelectPLU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 365);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gvFlow);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReturnSelectPLU";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择退货商品";
            this.Load += new System.EventHandler(this.FrmReturnSelectPLU_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvFlow)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView gvFlow;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSrcQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;
        private ButtonEx btnAll;
        private ButtonEx btnOk;
        private ButtonEx btnCancel;
    }
}
