/*
 * Asks for the serial number of one item and accepts it only after
 * RetailGlobal.ServerBll.IsExistItemSn answers for that item number and the trimmed input. The
 * constructor keeps the item number and fills the title. Enter and Esc reach the form first and
 * are turned into clicks on OK and Cancel. OK either rejects the number, asks the cashier about
 * the server's message, or stores the number and sets DialogResult to OK, which closes the modal
 * dialog. Callers should read ItemSn only after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 输入商品序列号（向总部校验）
    /// </summary>
    public partial class FrmSnFlag : FrmBase
    {
        private string _itemNo;
        /// <summary>
        /// Stays empty unless OK accepts a number, so a caller that reads it after Cancel gets an
        /// empty string.
        /// </summary>
        private string _itemSn = string.Empty;
        /// <summary>
        /// 输入的序列号
        /// </summary>
        public string ItemSn { get { return _itemSn; } }

        public FrmSnFlag(string itemNo, string itemName)
        {
            InitializeComponent();
            _itemNo = itemNo;
            // For item "1001" named "Pen" the title reads 请输入商品[1001]Pen的序列号.
            lblTitle.Text = string.Format("请输入商品[{0}]{1}的序列号", itemNo, itemName);
        }

        #region 事件
        private void FrmSnFlag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks the key as consumed so the focused control does not also act on it after
                // the button click.
                e.SuppressKeyPress = true;
                btnOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                btnCancel.PerformClick();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sn = txtSn.Text.Trim();
            // An empty or whitespace-only entry does nothing except return focus to the box.
            if (sn.Length == 0)
            {
                txtSn.Focus();
                return;
            }
            string mess = string.Empty;
            // 总部确认序列号有效即通过；断网时由收银员确认是否继续使用
            if (!RetailGlobal.ServerBll.IsExistItemSn(_itemNo, sn, ref mess))
            {
                // A false result with no message counts as a plain rejection, and the cashier must
                // retype the number.
                if (string.IsNullOrEmpty(mess))
                {
                    MessageBox.Show(string.Format("序列号[{0}]无效，请重新输入！", sn), RetailGlobal.AppTitle);
                    txtSn.SelectAll();
                    txtSn.Focus();
                    return;
                }
                // A false result with a message lets the cashier keep the number by answering Yes;
                // any other answer returns to the input.
                if (MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    txtSn.SelectAll();
                    txtSn.Focus();
                    return;
                }
            }
            _itemSn = sn;
            // Setting DialogResult closes the modal form, so _itemSn must be set before this line.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
