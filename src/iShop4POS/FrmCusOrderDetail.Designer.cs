namespace iShop4POS
{
    partial class FrmCusOrderDetail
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFlowNo = new TextBoxEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.lblCusName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCusTel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOrdAmt = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblOrdDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.gvItems = new System.Windows.Forms.DataGridView();
            this.btnTake = new ButtonEx(this.components);
            this.btnReturn = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Location = new System.Drawing.Point(-2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(564, 35);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "客户订单提货/退订金";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "订单号：";
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.TextChanged += new System.EventHandler(this.txtFlowNo_TextChanged);
            this.txtFlowNo.Location = new System.Drawing.Point(70, 46);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new System.Drawing.Size(200, 21);
            this.txtFlowNo.TabIndex = 2;
            // 
            // btnQuery
            // 
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.btnQuery.Location = new System.Drawing.Point(280, 45);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(100, 23);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询(Enter)";
            this.btnQuery.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "客户：";
            // 
            // lblCusName
            // 
            this.lblCusName.AutoSize = true;
            this.lblCusName.Location = new System.Drawing.Point(70, 80);
            this.lblCusName.Name = "lblCusName";
            this.lblCusName.Size = new System.Drawing.Size(0, 12);
            this.lblCusName.TabIndex = 5;
            this.lblCusName.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(280, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "电话：";
            // 
            // lblCusTel
            // 
            this.lblCusTel.AutoSize = true;
            this.lblCusTel.Location = new System.Drawing.Point(338, 80);
            this.lblCusTel.Name = "lblCusTel";
            this.lblCusTel.Size = new System.Drawing.Size(0, 12);
            this.lblCusTel.TabIndex = 7;
            this.lblCusTel.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "订金：";
            // 
            // lblOrdAmt
            // 
            this.lblOrdAmt.AutoSize = true;
            this.lblOrdAmt.ForeColor = System.Drawing.Color.Red;
            this.lblOrdAmt.Location = new System.Drawing.Point(70, 104);
            this.lblOrdAmt.Name = "lblOrdAmt";
            this.lblOrdAmt.Size = new System.Drawing.Size(0, 12);
            this.lblOrdAmt.TabIndex = 9;
            this.lblOrdAmt.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(280, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "提货日：";
            // 
            // lblOrdDate
            // 
            this.lblOrdDate.AutoSize = true;
            this.lblOrdDate.Location = new System.Drawing.Point(338, 104);
            this.lblOrdDate.Name = "lblOrdDate";
            this.lblOrdDate.Size = new System.Drawing.Size(0, 12);
            this.lblOrdDate.TabIndex = 11;
            this.lblOrdDate.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "状态：";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(70, 128);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 13;
            this.lblStatus.Text = "";
            // 
            // gvItems
            // 
            this.gvItems.AllowUserToAddRows = false;
            this.gvItems.AllowUserToDeleteRows = false;
            this.gvItems.AllowUserToResizeRows = false;
            this.gvItems.ReadOnly = true;
            this.gvItems.RowHeadersVisible = false;
            this.gvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvItems.BackgroundColor = System.Drawing.Color.White;
            this.gvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvItems.Location = new System.Drawing.Point(0, 150);
            this.gvItems.Name = "gvItems";
            this.gvItems.Size = new System.Drawing.Size(560, 200);
            this.gvItems.TabIndex = 14;
            // 
            // btnTake
            // 
            this.btnTake.Click += new System.EventHandler(this.btnTake_Click);
            this.btnTake.Location = new System.Drawing.Point(210, 362);
            this.btnTake.Name = "btnTake";
            this.btnTake.Size = new System.Drawing.Size(100, 23);
            this.btnTake.TabIndex = 15;
            this.btnTake.Text = "提货(F1)";
            this.btnTake.UseVisualStyleBackColor = true;
            // 
            // btnReturn
            // 
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            this.btnReturn.Location = new System.Drawing.Point(320, 362);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(110, 23);
            this.btnReturn.TabIndex = 16;
            this.btnReturn.Text = "退订金(F2)";
            this.btnReturn.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Location = new System.Drawing.Point(440, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmCusOrderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnTake);
            this.Controls.Add(this.gvItems);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblOrdDate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblOrdAmt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblCusTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblCusName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtFlowNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCusOrderDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCusOrderDetail";
            this.Load += new System.EventHandler(this.FrmCusOrderDetail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCusOrderDetail_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtFlowNo;
        private ButtonEx btnQuery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCusName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCusTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblOrdAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblOrdDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.DataGridView gvItems;
        private ButtonEx btnTake;
        private ButtonEx btnReturn;
        private ButtonEx btnCancel;
    }
}
