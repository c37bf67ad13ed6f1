/*
 * Shows a small modal menu of five member and stored-value card actions, reached by F2 to F6, by
 * Enter on the highlighted list item, or by double-clicking it. The form and its list box both
 * route key presses to the same handler, which matches the pressed key or the selected item's text
 * to an action. Each action first runs its own checks (cashier permission, live server connection,
 * study mode, card type), then opens its own modal form. If a check fails, a message is shown and
 * this menu stays open. After an action form closes, this menu closes with Cancel, except the
 * member query, which returns OK and exposes the chosen card number through CardNo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 会员功能选择窗体。
    /// </summary>
    public partial class FrmVipQueryChoose : FrmBase
    {
      
        private System.ComponentModel.Container components = null;

        private ListBox lbxDisplay;


        public FrmVipQueryChoose()
        {
            InitializeComponent();

            //--
            this.Text = RetailGlobal.AppTitle; 
        }

        private void FrmVipQueryChoose_Load(object sender, EventArgs e)
        {
            lbxDisplay.SelectionMode = SelectionMode.One;
            // The string must match the first item added in InitializeComponent exactly, because
            // Enter and double-click read SelectedItem and need an item to be selected.
            lbxDisplay.SelectedItem = "查询会员卡信息(F2)";
        }
        private void FrmVipQueryChoose_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is resolved by substring tests on the selected item's text, so the list
            // entries must keep these substrings. The tests run in order, and the first match
            // wins.
            if (e.KeyCode == Keys.F2 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("查询会员卡信息")))
                VipQuery();
            else if (e.KeyCode == Keys.F3 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("查询储值卡信息")))
                SaveVipQuery();
            else if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("会员冲减积分")))
                VipDec();
            else if (e.KeyCode == Keys.F5 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("储值卡充值")))
                SaveCardAdd();
            else if (e.KeyCode == Keys.F6 || (e.KeyCode == Keys.Enter && lbxDisplay.SelectedItem.ToString().Contains("发卡")))
                SaveCardMake();
            else if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
        }

        private void lbxDisplay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbxDisplay.SelectedItem.ToString().Contains("查询会员卡信息"))
                VipQuery();
            else if (lbxDisplay.SelectedItem.ToString().Contains("查询储值卡信息"))
                SaveVipQuery();
            else if (lbxDisplay.SelectedItem.ToString().Contains("会员冲减积分"))
                VipDec();
            else if (lbxDisplay.SelectedItem.ToString().Contains("储值卡充值"))
                SaveCardAdd();
            else if (lbxDisplay.SelectedItem.ToString().Contains("发卡"))
                SaveCardMake();
        }

        /// <summary>
        /// Stays empty unless the member query form returned OK.
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
        }
        private string _cardNo = "";
        private void VipQuery()
        {
            string message = "";
            string customer = RetailGlobal.CashierNo;
            // The cashier number and message are passed by reference; when the check fails, the
            // returned message is shown and the menu stays open.
            if (!Gfunc.PosCheckGrant(ref customer, PosGrant.VipQuery, ref message))
            {
                MessageBox.Show(message);
                return;
            }

            FrmVipQuery frm = new FrmVipQuery("vip");
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Copying the number before setting DialogResult lets the caller read CardNo once
                // the dialog has closed.
                _cardNo = frm.CardNo;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// 储值卡查询（2015-09-22新增加，储值卡数据需要实时在服务器上更新，所以用在线方式查询）
        /// </summary>
        private void SaveVipQuery()
        {
            // Stored-value balances are read online, so the query form is not opened without a
            // server connection.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrmVipQuery frm = new FrmVipQuery("sav");
            DialogResult dr = frm.ShowDialog();
            // The query form's result is ignored, and this menu always closes with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
        private void VipDec()
        {
            string message = "";
            string customer = RetailGlobal.CashierNo;
            // Checks run in a fixed order: permission first, then server connection, then study
            // mode. The first failure shows its message and stops.
            if (!Gfunc.PosCheckGrant(ref customer, PosGrant.DecAccumPoints, ref message))
            {
                MessageBox.Show(message);
                return;
            }

            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            if (RetailGlobal.IsStudyFlag == true)
            {
                // In study mode the function is blocked. Its name is inserted into the localized
                // message.
                MessageBox.Show(string.Format(Language.GetString("#813"), "会员冲减积分"), RetailGlobal.AppTitle);
                return;
            } 

            FrmVipDec frm = new FrmVipDec();
            frm.ShowDialog();
            this.DialogResult = DialogResult.Cancel;

        }
        private void SaveCardAdd()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle); 
                return;
            }

            if (RetailGlobal.IsStudyFlag == true)
            {
                MessageBox.Show(string.Format(Language.GetString("#813"), "储值卡充值"), RetailGlobal.AppTitle);
                return;
            } 

            // Needs the server connection and no study mode, but unlike the query and deduction
            // actions it makes no permission check.
            FrmSavCardAdd frm = new FrmSavCardAdd();
            frm.ShowDialog();
            this.DialogResult = DialogResult.Cancel;
        }
        private void SaveCardMake()
        {
            // 2015-11-30 发卡功能必须为IC卡（RetailGlobal.VipSavCardType="IC卡"） 
            if (RetailGlobal.VipSavCardType == "IC卡")
            {
                // Opens only when the configured card type equals this exact string.
                FrmSavCardMake frm = new FrmSavCardMake();
                frm.ShowDialog();
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // For any other card type, the menu stays open after this message.
                MessageBox.Show("发卡的卡类型必须为IC卡！\r\n请在后台[会员管理] - [卡类设置]中进行设置", RetailGlobal.AppTitle); 
                return;
            }
             
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code creates no components container, so this field remains null and
            // only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipQueryChoose));
            this.lbxDisplay = new System.Windows.Forms.ListBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbxDisplay
            // 
            this.lbxDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.lbxDisplay.Font = new System.Drawing.Font("隶书", 20.25F, System.Drawing.FontStyle.Bold);
            this.lbxDisplay.FormattingEnabled = true;
            this.lbxDisplay.ItemHeight = 27;
            this.lbxDisplay.Items.AddRange(new object[] {
            "查询会员卡信息(F2)",
            "查询储值卡信息(F3)",
            "会员冲减积分  (F4)",
            "储值卡充值    (F5)",
            "发卡          (F6)"});
            this.lbxDisplay.Location = new System.Drawing.Point(11, 50);
            this.lbxDisplay.Name = "lbxDisplay";
            this.lbxDisplay.Size = new System.Drawing.Size(278, 139);
            this.lbxDisplay.TabIndex = 11;
            this.lbxDisplay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbxDisplay_MouseDoubleClick);
            this.lbxDisplay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipQueryChoose_KeyDown);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(-2, -3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(306, 35);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "会员查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmVipQueryChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(301, 212);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lbxDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmVipQueryChoose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipQueryChoose";
            this.Load += new System.EventHandler(this.FrmVipQueryChoose_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipQueryChoose_KeyDown);
            this.ResumeLayout(false);

        }


        private System.Windows.Forms.Label lblTitle;
        #endregion
    }
}
