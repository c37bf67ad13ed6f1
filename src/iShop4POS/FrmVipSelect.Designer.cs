using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace iShop4POS
{
    partial class FrmVipSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView gvVipList;
        private System.Windows.Forms.BindingSource bindingVipList;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmVipSelect));
            this.lblTitle = new Label();
            this.gvVipList = new DataGridView();
            this.bindingVipList = new BindingSource(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            ((ISupportInitialize)(this.gvVipList)).BeginInit();
            ((ISupportInitialize)(this.bindingVipList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.Blue;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(591, 35);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "会员查询";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gvVipList
            // 
            this.gvVipList.AllowUserToAddRows = false;
            this.gvVipList.AllowUserToDeleteRows = false;
            this.gvVipList.AllowUserToOrderColumns = true;
            this.gvVipList.AllowUserToResizeRows = false;
            this.gvVipList.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvVipList.Location = new Point(1,36);
            this.gvVipList.Name = "gvVipList";
            this.gvVipList.RowTemplate.Height = 23;
            this.gvVipList.Size = new Size(590, 213);
            this.gvVipList.TabIndex = 1;
            this.gvVipList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gvVipList_CellMouseDoubleClick);
            this.gvVipList.KeyDown += new KeyEventHandler(this.gvVipList_KeyDown);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.ForeColor = Color.Transparent;
            this.btnOK.Location = new Point(366, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(101, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text="确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.Transparent;
            this.btnCancel.Location = new Point(490, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(101, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
                   
            // 
            // FrmVipSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(591, 287);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gvVipList);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;            
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name="FrmVipSelect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FrmVipSelect_Load);
            ((ISupportInitialize)(this.gvVipList)).EndInit();
            ((ISupportInitialize)(this.bindingVipList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
       
    }
}
