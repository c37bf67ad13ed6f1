namespace iShop4POS
{
    partial class FrmCustomerOrder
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
            this.lblSaleAmt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCusNo = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtCusName = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtCusTel = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtCusAddr = new TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtOrdAmt = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.dtpOrdDate = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMemo = new TextBoxEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(384, 35);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "客户订货";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "商品金额：";
            // 
            // lblSaleAmt
            // 
            this.lblSaleAmt.AutoSize = true;
            this.lblSaleAmt.ForeColor = System.Drawing.Color.Red;
            this.lblSaleAmt.Location = new System.Drawing.Point(100, 50);
            this.lblSaleAmt.Name = "lblSaleAmt";
            this.lblSaleAmt.Size = new System.Drawing.Size(0, 12);
            this.lblSaleAmt.TabIndex = 2;
            this.lblSaleAmt.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "客户编号：";
            // 
            // txtCusNo
            // 
            this.txtCusNo.Location = new System.Drawing.Point(100, 75);
            this.txtCusNo.Name = "txtCusNo";
            this.txtCusNo.Size = new System.Drawing.Size(250, 21);
            this.txtCusNo.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "客户名称：";
            // 
            // txtCusName
            // 
            this.txtCusName.Location = new System.Drawing.Point(100, 104);
            this.txtCusName.Name = "txtCusName";
            this.txtCusName.Size = new System.Drawing.Size(250, 21);
            this.txtCusName.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "客户电话：";
            // 
            // txtCusTel
            // 
            this.txtCusTel.Location = new System.Drawing.Point(100, 133);
            this.txtCusTel.Name = "txtCusTel";
            this.txtCusTel.Size = new System.Drawing.Size(250, 21);
            this.txtCusTel.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 166);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "客户地址：";
            // 
            // txtCusAddr
            // 
            this.txtCusAddr.Location = new System.Drawing.Point(100, 162);
            this.txtCusAddr.Name = "txtCusAddr";
            this.txtCusAddr.Size = new System.Drawing.Size(250, 21);
            this.txtCusAddr.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 195);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "订金金额：";
            // 
            // txtOrdAmt
            // 
            this.txtOrdAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtOrdAmt.Location = new System.Drawing.Point(100, 191);
            this.txtOrdAmt.Name = "txtOrdAmt";
            this.txtOrdAmt.Size = new System.Drawing.Size(250, 21);
            this.txtOrdAmt.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 224);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "提货日期：";
            // 
            // dtpOrdDate
            // 
            this.dtpOrdDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOrdDate.CustomFormat = "yyyy-MM-dd";
            this.dtpOrdDate.Location = new System.Drawing.Point(100, 220);
            this.dtpOrdDate.Name = "dtpOrdDate";
            this.dtpOrdDate.Size = new System.Drawing.Size(250, 21);
            this.dtpOrdDate.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 253);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "备    注：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(100, 249);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(250, 21);
            this.txtMemo.TabIndex = 16;
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Location = new System.Drawing.Point(150, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 23);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Location = new System.Drawing.Point(260, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmCustomerOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 330);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dtpOrdDate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOrdAmt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCusAddr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtCusTel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCusName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCusNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSaleAmt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomerOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmCustomerOrder";
            this.Load += new System.EventHandler(this.FrmCustomerOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCustomerOrder_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSaleAmt;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtCusNo;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtCusName;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCusTel;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtCusAddr;
        private System.Windows.Forms.Label label6;
        private TextBoxEx txtOrdAmt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dtpOrdDate;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtMemo;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
