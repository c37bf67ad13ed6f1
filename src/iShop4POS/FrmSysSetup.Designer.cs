namespace iShop4POS
{
    partial class FrmSysSetup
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
            this.lblPosId = new System.Windows.Forms.Label();
            this.combPosId = new System.Windows.Forms.ComboBox();
            this.lblBranch = new System.Windows.Forms.Label();
            this.combBranch = new System.Windows.Forms.ComboBox();
            this.lblServerUrl = new System.Windows.Forms.Label();
            this.txtServerUrl = new System.Windows.Forms.TextBox();
            this.btnOk = new ButtonEx();
            this.btnCancel = new ButtonEx();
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
            this.lblTitle.Size = new System.Drawing.Size(400, 35);
            this.lblTitle.Text = "系统设置";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPosId
            // 
            this.lblPosId.Location = new System.Drawing.Point(15, 53);
            this.lblPosId.Name = "lblPosId";
            this.lblPosId.Size = new System.Drawing.Size(80, 20);
            this.lblPosId.Text = "收银机号：";
            // 
            // combPosId
            // 
            this.combPosId.Location = new System.Drawing.Point(100, 50);
            this.combPosId.MaxLength = 20;
            this.combPosId.Name = "combPosId";
            this.combPosId.Size = new System.Drawing.Size(280, 20);
            this.combPosId.TabIndex = 0;
            // 
            // lblBranch
            // 
            this.lblBranch.Location = new System.Drawing.Point(15, 88);
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.Size = new System.Drawing.Size(80, 20);
            this.lblBranch.Text = "门店编号：";
            // 
            // combBranch
            // 
            this.combBranch.Location = new System.Drawing.Point(100, 85);
            this.combBranch.MaxLength = 60;
            this.combBranch.Name = "combBranch";
            this.combBranch.Size = new System.Drawing.Size(280, 20);
            this.combBranch.TabIndex = 1;
            // 
            // lblServerUrl
            // 
            this.lblServerUrl.Location = new System.Drawing.Point(15, 123);
            this.lblServerUrl.Name = "lblServerUrl";
            this.lblServerUrl.Size = new System.Drawing.Size(80, 20);
            this.lblServerUrl.Text = "总部地址：";
            // 
            // txtServerUrl
            // 
            this.txtServerUrl.Location = new System.Drawing.Point(100, 120);
            this.txtServerUrl.MaxLength = 200;
            this.txtServerUrl.Name = "txtServerUrl";
            this.txtServerUrl.Size = new System.Drawing.Size(280, 21);
            this.txtServerUrl.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(190, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "保存(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(290, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSysSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblPosId);
            this.Controls.Add(this.combPosId);
            this.Controls.Add(this.lblBranch);
            this.Controls.Add(this.combBranch);
            this.Controls.Add(this.lblServerUrl);
            this.Controls.Add(this.txtServerUrl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSysSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.FrmSysSetup_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSysSetup_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblPosId;
        private System.Windows.Forms.ComboBox combPosId;
        private System.Windows.Forms.Label lblBranch;
        private System.Windows.Forms.ComboBox combBranch;
        private System.Windows.Forms.Label lblServerUrl;
        private System.Windows.Forms.TextBox txtServerUrl;
        private ButtonEx btnOk;
        private ButtonEx btnCancel;
    }
}
