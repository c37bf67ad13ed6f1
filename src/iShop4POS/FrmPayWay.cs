/*
 * A modal dialog for choosing a payment method and confirming an amount. On load it fills the
 * combo box with payment records from RetailGlobal.Bll, minus a fixed list of pay_way codes, and
 * preselects the one whose code matches the default passed to the constructor. Each selection
 * change recalculates the amount from the original PayAmt. Confirming pulls the code out of the
 * bracketed display text and parses the amount, exposing both through ReturnPayWay and ReturnMoney
 * and closing with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using iShop4POS.Commen;

namespace iShop4POS
{
    public class FrmPayWay : FrmBase
    {
        private IContainer components;
        private TextBoxEx txtAmount;
        private Label label2;
        private ComboBox cbPayWay;
        private Label label1;
        private Label lbTitle;
        private Button btnCancel;
        private Button btnOk;
        private decimal _payAmt;
        private decimal _returnMoney;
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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPayWay));
            txtAmount = new TextBoxEx(components);
            label2 = new Label();
            cbPayWay = new ComboBox();
            label1 = new Label();
            lbTitle = new Label();
            btnCancel = new Button();
            btnOk = new Button();
            SuspendLayout();

            // txtAmount
            txtAmount.Font = new Font("宋体", 11F, FontStyle.Bold, GraphicsUnit.Point, 134);
            txtAmount.ForeColor = Color.Blue;
            txtAmount.Location = new Point(88, 71);
            txtAmount.Name = "txtAmount";
            txtAmount.Size = new Size(212, 24);
            txtAmount.TabIndex = 10;
            txtAmount.TextAlign = HorizontalAlignment.Right;
            txtAmount.TextType = 2;
            txtAmount.KeyDown += txtAmount_KeyDown;
            txtAmount.KeyPress += txtAmount_KeyPress;

            // label2
            label2.AutoSize = true;
            label2.Location = new Point(2, 77);
            label2.Name = "label2";
            label2.Size = new Size(89, 12);
            label2.TabIndex = 15;
            label2.Text = "金    额(F2)：";

            // cbPayWay
            cbPayWay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPayWay.Font = new Font("宋体", 11F, FontStyle.Regular, GraphicsUnit.Point, 134);
            cbPayWay.FormattingEnabled = true;
            cbPayWay.Location = new Point(88, 40);
            cbPayWay.Name = "cbPayWay";
            cbPayWay.Size = new Size(212, 23);
            cbPayWay.TabIndex = 1;
            cbPayWay.SelectedIndexChanged += cbPayWay_SelectedIndexChanged;
            cbPayWay.KeyDown += FrmPayWay_KeyDown;

            // label1
            label1.AutoSize = true;
            label1.Location = new Point(3, 46);
            label1.Name = "label1";
            label1.Size = new Size(89, 12);
            label1.TabIndex = 13;
            label1.Text = "付款名称(F1)：";

            // lbTitle
            lbTitle.BackColor = Color.White;
            lbTitle.Dock = DockStyle.Top;
            lbTitle.Font = new Font("宋体", 10F, FontStyle.Bold);
            lbTitle.ForeColor = Color.Blue;
            lbTitle.Location = new Point(0, 0);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(312, 28);
            lbTitle.TabIndex = 12;
            lbTitle.Text = "请选择付款方式：";
            lbTitle.TextAlign = ContentAlignment.MiddleCenter;

            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnCancel.Location = new Point(203, 111);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(97, 29);
            btnCancel.TabIndex = 18;
            btnCancel.TabStop = false;
            btnCancel.Text = "取 消(ESC)";
            btnCancel.UseVisualStyleBackColor = true;

            // btnOk
            btnOk.BackColor = SystemColors.Control;
            btnOk.Font = new Font("宋体", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnOk.Location = new Point(100, 111);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(97, 29);
            btnOk.TabIndex = 17;
            btnOk.TabStop = false;
            btnOk.Text = "确 定(Enter)";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;

            // FrmPayWay
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(312, 152);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(txtAmount);
            Controls.Add(label2);
            Controls.Add(cbPayWay);
            Controls.Add(label1);
            Controls.Add(lbTitle);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "FrmPayWay";
            StartPosition = FormStartPosition.CenterScreen;
            Load += FrmPayWay_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        public string ReturnPayWay
        {
            get { return _returnText; }
        }
        public decimal PayAmt
        {
            get { return _payAmt; }
        }
        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }
        /// <summary>
        /// Holds the default pay_way code from construction until load. Load clears it, and a
        /// successful confirm sets it to the chosen code, so a cancel after load leaves
        /// ReturnPayWay empty.
        /// </summary>
        private string _returnText = "";

        public FrmPayWay(string defaultPayWay, decimal payAmt)
        {
            InitializeComponent();
            Text = RetailGlobal.AppTitle;
            // Shown with two decimals, so 12.5 appears as "12.50".
            txtAmount.Text = payAmt.ToString("0.00");
            _returnText = defaultPayWay;
            _payAmt = payAmt;
        }

        private void FrmPayWay_Load(object sender, EventArgs e)
        {
            try
            {
                cbPayWay.Items.Clear();
                int defInd = -1;
                int jj = 0;
                // Only rows with pay_flag '0' are loaded, and the listed pay_way codes are
                // excluded.
                List<MODEL.t_bd_payment_info> allPayInfos = RetailGlobal.Bll.GetPaymentInfo(" pay_flag = '0' and pay_way not in ('CHG','MOY','RPA','RTN','DJF','GZH','ORD','SHC') ");
                if (allPayInfos == null)
                {
                    allPayInfos = new List<MODEL.t_bd_payment_info>();
                }
                foreach (var paymentInfo in allPayInfos)
                {
                    cbPayWay.Items.Add(new ListItem($"[{paymentInfo.pay_way}]{paymentInfo.pay_name}",
                        paymentInfo.rate.ToString()));
                    // If several records share the default code, the last match wins because
                    // defInd is overwritten.
                    if (paymentInfo.pay_way.Equals(_returnText))
                    {
                        defInd = jj;
                    }
                    jj++;
                }
                cbPayWay.DisplayMember = "Key";
                cbPayWay.ValueMember = "Value";
                _returnText = "";
                // With an empty list the combo box gets no selection, and confirming then does
                // nothing.
                allPayInfos.Clear();
                if (cbPayWay.Items.Count > 0)
                {
                    if (defInd == -1)
                    {
                        cbPayWay.SelectedIndex = 0;
                    }
                    else
                    {
                        cbPayWay.SelectedIndex = defInd;
                    }
                }
                cbPayWay.Focus();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string allPay = (cbPayWay.SelectedItem as ListItem)?.Key ?? "";
            if (allPay.Length == 0)
            {
                return;
            }
            // The display text is "[code]name", so for "[AB]Name" the first Substring gives "[AB"
            // and the second gives "AB".
            int jis = allPay.IndexOf(']');
            allPay = allPay.Substring(0, jis);
            _returnText = allPay.Substring(1);
            if (string.IsNullOrEmpty(txtAmount.Text.Trim()))
            {
                MessageBox.Show("付款金额不能为空！");
                return;
            }
            // If parsing fails, _returnMoney becomes 0 and the dialog still closes with OK.
            decimal.TryParse(txtAmount.Text.Trim(), out _returnMoney);
            DialogResult = DialogResult.OK;
        }

        private void cbPayWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex during load also fires this handler. For example, PayAmt 100
            // with a selected item converting to 2 shows "50.00".
            txtAmount.Text = (PayAmt / System.Convert.ToDecimal(cbPayWay.SelectedItem.ToString())).ToString("0.00");
        }

        private void txtAmount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the amount box confirms in the same way as the OK button.
                btnOk_Click(null, null);
            }
        }

        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Wired only to the combo box's KeyDown. F1 and F2 match the shortcuts shown in the
        /// labels.
        /// </summary>
        private void FrmPayWay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    cbPayWay.Focus();
                    break;
                case Keys.F2:
                    txtAmount.Focus();
                    break;

                case Keys.Enter:
                    btnOk_Click(null, null);
                    break;
                default:
                    break;
            }
        }
    }
}
