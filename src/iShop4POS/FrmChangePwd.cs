/*
 * Provides a modal dialog in which the logged-in cashier changes their own password. On load, the
 * form fills its title and the cashier box from RetailGlobal. Pressing OK, or Enter through the
 * KeyDown handler, runs CheckAndUpdatePwd. That method validates the three password boxes,
 * encrypts the new password and passes it to RetailGlobal.Bll.ModifyOperPwd, showing each outcome
 * as a Language.GetString message. The dialog closes with OK only on success; Esc or Cancel closes
 * it through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 收银员改密码窗体
    /// </summary>
    public class FrmChangePwd :FrmBase
    {
        #region 控件
        /// <summary>
        /// Container passed to both ButtonEx constructors; Dispose releases it when the form is
        /// disposed.
        /// </summary>
        private IContainer components;
        private Label lblCashier;
        private Label lblOPwd;
        private Label lblNewPwd1;
        private Label lblNewPwd2;
        private TextBox txtCashier;
        private TextBox txtOPwd;
        private TextBox txtNewPwd1;
        private TextBox txtNewPwd2;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
        private Label lblTitle;
        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, where other managed objects must not be
            // touched, so components is released only on an explicit Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体布局
        /// <summary>
        /// Sets KeyPreview, which the Enter handling in FrmChangePwd_KeyDown depends on, and
        /// CancelButton, which makes Esc close the form. Also caps each password box at MaxLength
        /// 10 with masked input and disables txtCashier so it only displays the cashier.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmChangePwd));
            this.lblCashier = new Label();
            this.lblOPwd = new Label();
            this.lblNewPwd1 = new Label();
            this.lblNewPwd2 = new Label();
            this.txtCashier = new TextBox();
            this.txtOPwd = new TextBox();
            this.txtNewPwd1 = new TextBox();
            this.txtNewPwd2 = new TextBox();
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.lblTitle = new Label();
            this.SuspendLayout();
            // 
            // lblCashier
            // 
            this.lblCashier.AutoSize = true;
            this.lblCashier.Location = new Point(75, 46);
            this.lblCashier.Name = "lblCashier";
            this.lblCashier.Size = new Size(53, 12);
            this.lblCashier.TabIndex = 1;
            this.lblCashier.Text = "收银员：";
            this.lblCashier.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblOPwd
            // 
            this.lblOPwd.AutoSize = true;
            this.lblOPwd.Location = new Point(75, 75);
            this.lblOPwd.Name = "lblOPwd";
            this.lblOPwd.Size = new Size(53, 12);
            this.lblOPwd.TabIndex = 2;
            this.lblOPwd.Text = "原密码：";
            this.lblOPwd.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNewPwd1
            // 
            this.lblNewPwd1.AutoSize = true;
            this.lblNewPwd1.Location = new Point(75, 102);
            this.lblNewPwd1.Name = "lblNewPwd1";
            this.lblNewPwd1.Size = new Size(53, 12);
            this.lblNewPwd1.TabIndex = 3;
            this.lblNewPwd1.Text = "新密码：";
            this.lblNewPwd1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNewPwd2
            // 
            this.lblNewPwd2.AutoSize = true;
            this.lblNewPwd2.Location = new Point(51, 130);
            this.lblNewPwd2.Name = "lblNewPwd2";
            this.lblNewPwd2.Size = new Size(77, 12);
            this.lblNewPwd2.TabIndex = 4;
            this.lblNewPwd2.Text = "重复新密码：";
            this.lblNewPwd2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtCashier
            // 
            this.txtCashier.Enabled = false;
            this.txtCashier.Location = new Point(128, 42);
            this.txtCashier.Name = "txtCashier";
            this.txtCashier.Size = new Size(119, 21);
            this.txtCashier.TabIndex = 5;
            // 
            // txtOPwd
            // 
            this.txtOPwd.Location = new Point(128, 72);
            this.txtOPwd.MaxLength = 10;
            this.txtOPwd.Name = "txtOPwd";
            this.txtOPwd.Size = new Size(119, 21);
            this.txtOPwd.TabIndex = 6;
            this.txtOPwd.UseSystemPasswordChar = true;
            // 
            // txtNewPwd1
            // 
            this.txtNewPwd1.Location = new Point(128, 99);
            this.txtNewPwd1.MaxLength = 10;
            this.txtNewPwd1.Name = "txtNewPwd1";
            this.txtNewPwd1.Size = new Size(119, 21);
            this.txtNewPwd1.TabIndex = 7;
            this.txtNewPwd1.UseSystemPasswordChar = true;
            // 
            // txtNewPwd2
            // 
            this.txtNewPwd2.Location = new Point(128, 127);
            this.txtNewPwd2.MaxLength = 10;
            this.txtNewPwd2.Name = "txtNewPwd2";
            this.txtNewPwd2.Size = new Size(119, 21);
            this.txtNewPwd2.TabIndex = 8;
            this.txtNewPwd2.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = Color.Transparent;
            this.btnOK.Location = new Point(53, 163);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(88, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.Transparent;
            this.btnCancel.Location = new Point(162, 163);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.White;
            this.lblTitle.Font = new Font("宋体", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.Blue;
            this.lblTitle.Location = new Point(-5, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(337, 34);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "修改密码";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmChangePwd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(327, 197);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtNewPwd2);
            this.Controls.Add(this.txtNewPwd1);
            this.Controls.Add(this.txtOPwd);
            this.Controls.Add(this.txtCashier);
            this.Controls.Add(this.lblNewPwd2);
            this.Controls.Add(this.lblNewPwd1);
            this.Controls.Add(this.lblOPwd);
            this.Controls.Add(this.lblCashier);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmChangePwd";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FrmChangePwd_Load);
            this.KeyDown += new KeyEventHandler(this.FrmChangePwd_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public FrmChangePwd()
        {
            // Must run first because FrmChangePwd_Load writes into txtCashier, which exists only
            // after this call.
            InitializeComponent();
        }

        #region 窗体事件
        private void FrmChangePwd_Load(object sender, EventArgs e)
        {
            this.Text = RetailGlobal.AppTitle;
            this.txtCashier.Text = RetailGlobal.CashierNo;
        }

        /// <summary>
        /// 对交款员自身修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckAndUpdatePwd())
            {
                // Setting DialogResult closes the modal dialog, so the form stays open on every
                // failed check.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 修改密码合法性检查   
        /// </summary>
        /// <returns>成功返回true,失败返回false</returns>
        private bool CheckAndUpdatePwd()
        {
            // Trimming makes whitespace-only input count as blank, and surrounding spaces are
            // never part of the saved password. MaxLength caps each field at 10 characters.
            String sOldPwd = txtOPwd.Text.Trim();
            String sNewPwd1 = txtNewPwd1.Text.Trim();
            String sNewPwd2 = txtNewPwd2.Text.Trim();

            // The checks go in field order and stop at the first blank one, moving focus there so
            // the cashier can type into it at once.
            if (sOldPwd.Equals(""))
            {
                MessageBox.Show(Language.GetString("#0490"), RetailGlobal.AppTitle);
                this.txtOPwd.Focus();
                return false;
            }
            if (sNewPwd1.Equals(""))
            {
                MessageBox.Show(Language.GetString("#0491"), RetailGlobal.AppTitle);
                this.txtNewPwd1.Focus();
                return false;
            }
            if (sNewPwd2.Equals(""))
            {
                MessageBox.Show(Language.GetString("#0492"), RetailGlobal.AppTitle);
                this.txtNewPwd2.Focus();
                return false;
            }
            // Runs only after all three fields are non-blank, so an empty field is reported first.
            if (sNewPwd2 != sNewPwd1)
            {
                // On a mismatch no field is cleared and focus stays where it was, so both new
                // entries can be corrected.
                MessageBox.Show(Language.GetString("#0493"), RetailGlobal.AppTitle);
                return false;
            }
            // Only the new password goes through Gfunc.Encrypt; the old one is passed to
            // ModifyOperPwd as typed.
            sNewPwd1 = Gfunc.Encrypt(sNewPwd1);
            // The cashier comes from RetailGlobal.CashierNo, not from the disabled txtCashier box.
            int iRes = RetailGlobal.Bll.ModifyOperPwd(RetailGlobal.CashierNo, sOldPwd, sNewPwd1);
            // A result of -1 is handled as a wrong old password: that field is cleared and
            // refocused. 0 is a failed save, and any other value counts as success.
            if (iRes == -1)
            {
                MessageBox.Show(Language.GetString("#0494"), RetailGlobal.AppTitle);
                this.txtOPwd.Focus();
                // Focus is set before clearing, leaving the cursor in an empty old-password box
                // ready for a retry.
                this.txtOPwd.Text = "";
                return false;
            }
            else if (iRes == 0)
            {
                // On a failed save every field keeps its text, so the cashier can press OK again
                // unchanged.
                MessageBox.Show(Language.GetString("#0495"), RetailGlobal.AppTitle);
                return false;
            }
            else
            {
                // The success message is modal and shown before returning true, so the cashier
                // sees it before the dialog closes.
                MessageBox.Show(Language.GetString("#0496"), RetailGlobal.AppTitle);
                return true;
            }
        }

        /// <summary>
        /// 回车键触发按钮点击事件  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmChangePwd_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Enter first. Enter moves through the fields in order
            // and submits from the last field or anywhere else.
            if (e.KeyCode == Keys.Enter)
            {
                // txtCashier is disabled, so this branch runs only if the box somehow holds focus;
                // it then passes focus on to the old-password box.
                if (txtCashier.Focused == true)
                {
                    this.txtOPwd.Focus();
                    return;
                }
                else if (txtOPwd.Focused == true)
                {
                    this.txtNewPwd1.Focus();
                    return;
                }
                else if (txtNewPwd1.Focused == true)
                {
                    this.txtNewPwd2.Focus();
                    return;
                }
                // The null arguments are fine because btnOK_Click never reads them.
                this.btnOK_Click(null, null);
            }
        }

        #endregion
    }
}
