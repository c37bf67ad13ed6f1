
namespace iShop4POS
{
    partial class FrmSalerList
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
            this.gvSalerList = new System.Windows.Forms.DataGridView();
            this.btn_Enter = new ButtonEx();
            this.btn_Cancel = new ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.gvSalerList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(-2, -3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(365, 35);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "营业员查询列表";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gvSalerList
            // 
            this.gvSalerList.AllowUserToAddRows = false;
            this.gvSalerList.AllowUserToDeleteRows = false;
            this.gvSalerList.AllowUserToOrderColumns = true;
            this.gvSalerList.AllowUserToResizeRows = false;
            this.gvSalerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSalerList.Location = new System.Drawing.Point(-2, 35);
            this.gvSalerList.Name = "gvSalerList";
            this.gvSalerList.RowTemplate.Height = 23;
            this.gvSalerList.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gvSalerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvSalerList.Size = new System.Drawing.Size(365, 193);
            this.gvSalerList.TabIndex = 2;
            this.gvSalerList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvSalerList_CellMouseDoubleClick);
            // 
            // btn_Enter
            // 
            this.btn_Enter.Location = new System.Drawing.Point(142, 235);
            this.btn_Enter.Name = "btn_Enter";
            this.btn_Enter.Size = new System.Drawing.Size(80, 23);
            this.btn_Enter.TabIndex = 3;
            this.btn_Enter.Text = "选择(Enter)";
            this.btn_Enter.UseVisualStyleBackColor = true;
            this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(257, 235);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(78, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "取消(Esc)";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // FrmSalerList
            // 
            this.AcceptButton = this.btn_Enter;
            this.CancelButton = this.btn_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 261);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Enter);
            this.Controls.Add(this.gvSalerList);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSalerList";
            this.Padding = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmSalerList_Load);
            this.Activated += new System.EventHandler(this.FrmSalerList_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSalerList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvSalerList)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView gvSalerList;
        private ButtonEx btn_Enter;
        private ButtonEx btn_Cancel;
    }
}
