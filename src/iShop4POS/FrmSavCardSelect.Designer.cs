namespace iShop4POS
{
    partial class FrmSavCardSelect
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
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.gvSavCardList = new System.Windows.Forms.DataGridView();
            this.lblTitle = new System.Windows.Forms.Label();
            this.bindingSavCardList = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvSavCardList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSavCardList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(443, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(304, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gvSavCardList
            // 
            this.gvSavCardList.AllowUserToAddRows = false;
            this.gvSavCardList.AllowUserToDeleteRows = false;
            this.gvSavCardList.AllowUserToOrderColumns = true;
            this.gvSavCardList.AllowUserToResizeRows = false;
            this.gvSavCardList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSavCardList.Location = new System.Drawing.Point(0, 35);
            this.gvSavCardList.Name = "gvSavCardList";
            this.gvSavCardList.RowTemplate.Height = 23;
            this.gvSavCardList.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.gvSavCardList.Size = new System.Drawing.Size(546, 213);
            this.gvSavCardList.TabIndex = 5;
            this.gvSavCardList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvSavCardList_CellMouseDoubleClick);
            this.gvSavCardList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvSavCardList_KeyDown);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(-5, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(557, 35);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "会员查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSavCardSelect
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(546, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gvSavCardList);
            this.Controls.Add(this.lblTitle);
            this.KeyPreview = true;
            this.Name = "FrmSavCardSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSavCardSelect";
            this.Load += new System.EventHandler(this.FrmSavCardSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvSavCardList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSavCardList)).EndInit();
            this.ResumeLayout(false);
        }

        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private System.Windows.Forms.DataGridView gvSavCardList;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.BindingSource bindingSavCardList;
    }
}
