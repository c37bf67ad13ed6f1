namespace iShop4POS
{
    partial class FrmHungBill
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

        #region 窗体布局
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gvList = new System.Windows.Forms.DataGridView();
            this.col_flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_vip_cardid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new ButtonEx(this.components);
            this.btnDelete = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(10, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(500, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "挂单列表";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gvList
            // 
            this.gvList.AllowUserToAddRows = false;
            this.gvList.AllowUserToDeleteRows = false;
            this.gvList.AllowUserToResizeRows = false;
            this.gvList.AutoGenerateColumns = false;
            this.gvList.BackgroundColor = System.Drawing.Color.White;
            this.gvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_flow_no,
            this.col_sale_man,
            this.col_vip_cardid,
            this.col_qty,
            this.col_amt});
            this.gvList.Location = new System.Drawing.Point(10, 44);
            this.gvList.MultiSelect = false;
            this.gvList.Name = "gvList";
            this.gvList.ReadOnly = true;
            this.gvList.RowHeadersVisible = false;
            this.gvList.RowTemplate.Height = 23;
            this.gvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvList.Size = new System.Drawing.Size(500, 234);
            this.gvList.TabIndex = 2;
            this.gvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvList_CellDoubleClick);
            // 
            // col_flow_no
            // 
            this.col_flow_no.DataPropertyName = "flow_no";
            this.col_flow_no.HeaderText = "挂单号";
            this.col_flow_no.Name = "col_flow_no";
            this.col_flow_no.ReadOnly = true;
            this.col_flow_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_flow_no.Width = 130;
            // 
            // col_sale_man
            // 
            this.col_sale_man.DataPropertyName = "sale_man";
            this.col_sale_man.HeaderText = "营业员";
            this.col_sale_man.Name = "col_sale_man";
            this.col_sale_man.ReadOnly = true;
            this.col_sale_man.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_sale_man.Width = 80;
            // 
            // col_vip_cardid
            // 
            this.col_vip_cardid.DataPropertyName = "vip_cardid";
            this.col_vip_cardid.HeaderText = "会员卡号";
            this.col_vip_cardid.Name = "col_vip_cardid";
            this.col_vip_cardid.ReadOnly = true;
            this.col_vip_cardid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_vip_cardid.Width = 110;
            // 
            // col_qty
            // 
            this.col_qty.DataPropertyName = "qty";
            this.col_qty.HeaderText = "数量";
            this.col_qty.Name = "col_qty";
            this.col_qty.ReadOnly = true;
            this.col_qty.DefaultCellStyle.Format = "0.00";
            this.col_qty.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col_qty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_qty.Width = 80;
            // 
            // col_amt
            // 
            this.col_amt.DataPropertyName = "amt";
            this.col_amt.HeaderText = "金额";
            this.col_amt.Name = "col_amt";
            this.col_amt.ReadOnly = true;
            this.col_amt.DefaultCellStyle.Format = "0.00";
            this.col_amt.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col_amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_amt.Width = 95;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(230, 286);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(325, 286);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 25);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除(Del)";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(420, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmHungBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 340);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gvList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHungBill";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "挂单列表";
            this.Load += new System.EventHandler(this.FrmHungBill_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView gvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_vip_cardid;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_amt;
        private ButtonEx btnOK;
        private ButtonEx btnDelete;
        private ButtonEx btnCancel;
    }
}
