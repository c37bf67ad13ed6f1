namespace iShop4POS
{
    partial class FrmPromotion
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
            this.col_sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_plan_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_plan_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_rule_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new ButtonEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(540, 30);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "请选择促销活动（空格勾选）";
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
            this.col_sel,
            this.col_plan_no,
            this.col_plan_name,
            this.col_rule_name});
            this.gvList.Location = new System.Drawing.Point(10, 44);
            this.gvList.MultiSelect = false;
            this.gvList.Name = "gvList";
            this.gvList.RowHeadersVisible = false;
            this.gvList.RowTemplate.Height = 23;
            this.gvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvList.Size = new System.Drawing.Size(540, 214);
            this.gvList.TabIndex = 2;
            this.gvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvList_CellDoubleClick);
            // 
            // col_sel
            // 
            this.col_sel.DataPropertyName = "sel";
            this.col_sel.HeaderText = "选择";
            this.col_sel.Name = "col_sel";
            this.col_sel.ReadOnly = false;
            this.col_sel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_sel.Width = 45;
            // 
            // col_plan_no
            // 
            this.col_plan_no.DataPropertyName = "plan_no";
            this.col_plan_no.HeaderText = "活动单号";
            this.col_plan_no.Name = "col_plan_no";
            this.col_plan_no.ReadOnly = true;
            this.col_plan_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_plan_no.Width = 120;
            // 
            // col_plan_name
            // 
            this.col_plan_name.DataPropertyName = "plan_name";
            this.col_plan_name.HeaderText = "活动名称";
            this.col_plan_name.Name = "col_plan_name";
            this.col_plan_name.ReadOnly = true;
            this.col_plan_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_plan_name.Width = 200;
            // 
            // col_rule_name
            // 
            this.col_rule_name.DataPropertyName = "rule_name";
            this.col_rule_name.HeaderText = "活动规则";
            this.col_rule_name.Name = "col_rule_name";
            this.col_rule_name.ReadOnly = true;
            this.col_rule_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_rule_name.Width = 170;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(365, 266);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(460, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPromotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gvList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPromotion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请选择促销活动（空格勾选）";
            this.Load += new System.EventHandler(this.FrmPromotion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView gvList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_sel;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_plan_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_plan_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_rule_name;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
