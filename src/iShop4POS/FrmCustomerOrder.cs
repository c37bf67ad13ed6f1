// 客户订货：录入客户资料、订金和提货日期
using System;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    public partial class FrmCustomerOrder : FrmBase
    {
        #region 字段

        /// <summary>
        /// 本单商品金额，订金不能超过它
        /// </summary>
        private decimal _saleAmt;

        /// <summary>
        /// Stays null until Confirm passes every check; btnCancel resets it to null.
        /// </summary>
        private t_rm_cusorder _cusOrder = null;

        /// <summary>
        /// 确定后的订货单（客户资料、订金、提货日期）
        /// </summary>
        public t_rm_cusorder CusOrder
        {
            get { return _cusOrder; }
        }

        #endregion

        /// <summary>
        /// amt is this sale's goods amount and the upper limit for the deposit.
        /// </summary>
        public FrmCustomerOrder(decimal amt)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _saleAmt = amt;
        }

        #region 事件

        private void FrmCustomerOrder_Load(object sender, EventArgs e)
        {
            lblSaleAmt.Text = _saleAmt.ToString("0.00");
            // The deposit is prefilled with the full goods amount, and the pickup date defaults to
            // tomorrow.
            txtOrdAmt.Text = _saleAmt.ToString("0.00");
            dtpOrdDate.Value = DateTime.Today.AddDays(1);
            txtCusNo.Focus();
        }

        /// <summary>
        /// Enter moves forward through the tab order, wrapping at the end. Only txtMemo or btnOK
        /// confirms, so a half-filled form is not submitted early.
        /// </summary>
        private void FrmCustomerOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // 逐项回车，备注或按钮上回车即确定
                    if (txtMemo.Focused || btnOK.Focused)
                    {
                        Confirm();
                    }
                    else
                    {
                        this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    }
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _cusOrder = null;
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 方法

        /// <summary>
        /// Fields are checked in order: name, phone, deposit, then date. The first failure focuses
        /// that field and returns. Customer number, address and memo may be blank.
        /// </summary>
        private void Confirm()
        {
            if (txtCusName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请输入客户名称！", RetailGlobal.AppTitle);
                txtCusName.Focus();
                return;
            }
            if (txtCusTel.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请输入客户电话！", RetailGlobal.AppTitle);
                txtCusTel.Focus();
                return;
            }
            decimal ordAmt;
            // Example with a goods amount of 100.00: "0", "120" or non-numeric text is rejected,
            // and "100" is accepted. The check uses the unrounded value, so 100.004 is rejected.
            if (!decimal.TryParse(txtOrdAmt.Text.Trim(), out ordAmt) || ordAmt <= 0 || ordAmt > _saleAmt)
            {
                MessageBox.Show(string.Format("订金金额须大于0且不超过商品金额{0}！", _saleAmt.ToString("0.00")), RetailGlobal.AppTitle);
                txtOrdAmt.Focus();
                txtOrdAmt.SelectAll();
                return;
            }
            if (dtpOrdDate.Value.Date < DateTime.Today)
            {
                MessageBox.Show("提货日期不能早于今天！", RetailGlobal.AppTitle);
                dtpOrdDate.Focus();
                return;
            }

            _cusOrder = new t_rm_cusorder();
            _cusOrder.CusNo = txtCusNo.Text.Trim();
            _cusOrder.CusName = txtCusName.Text.Trim();
            _cusOrder.CusTel = txtCusTel.Text.Trim();
            _cusOrder.CusAddr = txtCusAddr.Text.Trim();
            // Math.Round defaults to round-half-to-even, so 12.345 is stored as 12.34.
            _cusOrder.CusOrdAmt = Math.Round(ordAmt, 2);
            // The time part is dropped, keeping only the pickup day.
            _cusOrder.OrdDate = dtpOrdDate.Value.Date;
            _cusOrder.Memo = txtMemo.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
