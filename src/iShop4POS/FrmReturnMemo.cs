/*
 * Modal dialog that asks for a return reason and a refund method. On load the first method is
 * preselected and focus goes to the reason box. Because KeyPreview is on, Enter and Escape reach
 * the form first and click OK or Cancel. OK maps the combo index onto PayWays, keeps the trimmed
 * reason and closes with DialogResult.OK. Callers then read PayWay and ReturnMemo, which stay
 * "RMB" and empty if the dialog was cancelled.
 */
using System;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 退货原因与退款方式
    /// </summary>
    public partial class FrmReturnMemo : FrmBase
    {
        #region 属性
        private string _payWay = "RMB";
        /// <summary>
        /// 退款方式：RMB 现金，VIP 会员，SAV 储值卡
        /// </summary>
        public string PayWay { get { return _payWay; } }

        private string _returnMemo = "";
        /// <summary>
        /// 退货原因
        /// </summary>
        public string ReturnMemo { get { return _returnMemo; } }
        #endregion

        public FrmReturnMemo()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmReturnMemo_Load(object sender, EventArgs e)
        {
            combPayWay.SelectedIndex = 0;
            txtMemo.Focus();
        }

        private void FrmReturnMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marking the key handled keeps the focused control from also acting on Enter.
                e.Handled = true;
                btnOk.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // 下拉项的顺序与 PayWays 相同
            _payWay = PayWays[combPayWay.SelectedIndex < 0 ? 0 : combPayWay.SelectedIndex];
            _returnMemo = txtMemo.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private static readonly string[] PayWays = { "RMB", "VIP", "SAV" };
    }
}
