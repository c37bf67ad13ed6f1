namespace iShop4POS
{
    partial class FrmHelpInfo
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblHelpInfo = new System.Windows.Forms.Label();
            this.btnOK = new iShop4POS.ButtonEx(this.components);
            this.lbProduct = new System.Windows.Forms.Label();
            this.lblHelpFunc = new System.Windows.Forms.Label();
            this.plTop = new System.Windows.Forms.Panel();
            this.plFunc = new System.Windows.Forms.Panel();
            this.lblVersionID = new System.Windows.Forms.Label();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.plTopBack = new System.Windows.Forms.Panel();
            this.plFuncBack = new System.Windows.Forms.Panel();
            this.btnMixSize = new iShop4POS.ButtonEx(this.components);
            this.plTop.SuspendLayout();
            this.plFunc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.plTopBack.SuspendLayout();
            this.plFuncBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHelpInfo
            // 
            this.lblHelpInfo.AutoSize = true;
            this.lblHelpInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHelpInfo.Location = new System.Drawing.Point(35, 12);
            this.lblHelpInfo.MinimumSize = new System.Drawing.Size(300, 0);
            this.lblHelpInfo.Name = "lblHelpInfo";
            this.lblHelpInfo.Size = new System.Drawing.Size(300, 12);
            this.lblHelpInfo.TabIndex = 4;
            this.lblHelpInfo.Text = "F1帮助信息";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(356, 396);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(106, 33);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbProduct
            // 
            this.lbProduct.AutoSize = true;
            this.lbProduct.BackColor = System.Drawing.Color.Transparent;
            this.lbProduct.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbProduct.Location = new System.Drawing.Point(314, 39);
            this.lbProduct.Name = "lbProduct";
            this.lbProduct.Size = new System.Drawing.Size(0, 19);
            this.lbProduct.TabIndex = 11;
            // 
            // lblHelpFunc
            // 
            this.lblHelpFunc.AutoSize = true;
            this.lblHelpFunc.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpFunc.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHelpFunc.Location = new System.Drawing.Point(35, 16);
            this.lblHelpFunc.Name = "lblHelpFunc";
            this.lblHelpFunc.Size = new System.Drawing.Size(65, 12);
            this.lblHelpFunc.TabIndex = 5;
            this.lblHelpFunc.Text = "快捷键显示";
            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(236)))));
            this.plTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plTop.Controls.Add(this.lblHelpInfo);
            this.plTop.Location = new System.Drawing.Point(3, 3);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(445, 74);
            this.plTop.TabIndex = 14;
            // 
            // plFunc
            // 
            this.plFunc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(236)))));
            this.plFunc.Controls.Add(this.lblHelpFunc);
            this.plFunc.Location = new System.Drawing.Point(3, 3);
            this.plFunc.Name = "plFunc";
            this.plFunc.Size = new System.Drawing.Size(445, 230);
            this.plFunc.TabIndex = 15;
            // 
            // lblVersionID
            // 
            this.lblVersionID.AutoSize = true;
            this.lblVersionID.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionID.ForeColor = System.Drawing.Color.Blue;
            this.lblVersionID.Location = new System.Drawing.Point(365, 36);
            this.lblVersionID.Name = "lblVersionID";
            this.lblVersionID.Size = new System.Drawing.Size(113, 12);
            this.lblVersionID.TabIndex = 17;
            this.lblVersionID.Text = "版本ID:V4 20120705";
            // 
            // picLog
            // 
            this.picLog.BackColor = System.Drawing.Color.Transparent;
            this.picLog.BackgroundImage = global::iShop4POS.Properties.Resources.login_title;
            this.picLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLog.Location = new System.Drawing.Point(5, 8);
            this.picLog.Name = "picLog";
            this.picLog.Size = new System.Drawing.Size(361, 55);
            this.picLog.TabIndex = 9;
            this.picLog.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Location = new System.Drawing.Point(-11, 395);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(189, 45);
            this.picLogo.TabIndex = 16;
            this.picLogo.TabStop = false;
            this.picLogo.Visible = false;
            // 
            // plTopBack
            // 
            this.plTopBack.BackColor = System.Drawing.Color.White;
            this.plTopBack.Controls.Add(this.plTop);
            this.plTopBack.Location = new System.Drawing.Point(18, 69);
            this.plTopBack.Name = "plTopBack";
            this.plTopBack.Size = new System.Drawing.Size(451, 80);
            this.plTopBack.TabIndex = 18;
            // 
            // plFuncBack
            // 
            this.plFuncBack.BackColor = System.Drawing.Color.White;
            this.plFuncBack.Controls.Add(this.plFunc);
            this.plFuncBack.Location = new System.Drawing.Point(18, 155);
            this.plFuncBack.Name = "plFuncBack";
            this.plFuncBack.Size = new System.Drawing.Size(451, 236);
            this.plFuncBack.TabIndex = 19;
            // 
            // btnMixSize
            // 
            this.btnMixSize.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMixSize.ForeColor = System.Drawing.Color.Transparent;
            this.btnMixSize.Location = new System.Drawing.Point(17, 396);
            this.btnMixSize.Name = "btnMixSize";
            this.btnMixSize.Size = new System.Drawing.Size(143, 33);
            this.btnMixSize.TabIndex = 20;
            this.btnMixSize.Text = "最小化销售窗口(F4)";
            this.btnMixSize.UseVisualStyleBackColor = true;
            this.btnMixSize.Click += new System.EventHandler(this.btnMixSize_Click);
            // 
            // FrmHelpInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(236)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(487, 436);
            this.ControlBox = false;
            this.Controls.Add(this.btnMixSize);
            this.Controls.Add(this.plFuncBack);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.plTopBack);
            this.Controls.Add(this.lblVersionID);
            this.Controls.Add(this.picLog);
            this.Controls.Add(this.lbProduct);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHelpInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmHelpInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmHelpInfo_KeyDown);
            this.plTop.ResumeLayout(false);
            this.plTop.PerformLayout();
            this.plFunc.ResumeLayout(false);
            this.plFunc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.plTopBack.ResumeLayout(false);
            this.plFuncBack.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHelpInfo;
        private ButtonEx btnOK;
        private System.Windows.Forms.PictureBox picLog;
        private System.Windows.Forms.Label lbProduct;
        private System.Windows.Forms.Label lblHelpFunc;
        private System.Windows.Forms.Panel plTop;
        private System.Windows.Forms.Panel plFunc;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lblVersionID;
        private System.Windows.Forms.Panel plTopBack;
        private System.Windows.Forms.Panel plFuncBack;
        private ButtonEx btnMixSize;
    }
}
