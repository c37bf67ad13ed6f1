/*
 * Shows the gift choices for a promotion plan. On Load it builds a prompt sentence from the plan's
 * rule_condition keywords and its DicParm values, loads the gift rows for plan_no, and binds them
 * to a read-only grid. If no scope keyword or no threshold keyword matches, or no rows come back,
 * the form closes itself during Load. After the form closes, the caller reads SelectedRow. It
 * holds the grid's current row only if OK or Enter was used; Cancel, Esc and the self-close leave
 * it null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using iShop4POS.BLL;
using iShop4POS.MODEL;
using System.Data;

namespace iShop4POS
{
    public class FrmSend : FrmBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.DataGridView dvList;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        /// <summary>
        /// The row returned through SelectedRow. Only btnOk_Click sets it to a row, so it stays
        /// null on every other way of closing.
        /// </summary>
        private DataGridViewRow _selectedRow = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.dvList = new System.Windows.Forms.DataGridView();
            this.btnCancel = new iShop4POS.ButtonEx();
            this.btnOk = new iShop4POS.ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.Location = new System.Drawing.Point(3, 340);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(367, 49);
            this.lbInfo.TabIndex = 2;
            this.lbInfo.Text = "当前小票已买满100元,增加2元,可以赠送以上商品[只限一种]";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.White;
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.Blue;
            this.lbTitle.Location = new System.Drawing.Point(-11, -1);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(593, 35);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "促销提示：收银员请提醒顾客！";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dvList
            // 
            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvList.Location = new System.Drawing.Point(0, 35);
            this.dvList.MultiSelect = false;
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dvList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dvList.RowTemplate.Height = 23;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dvList.Size = new System.Drawing.Size(582, 302);
            this.dvList.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(483, 349);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 29);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(388, 349);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 29);
            this.btnOk.TabIndex = 7;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.ClientSize = new System.Drawing.Size(576, 391);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dvList);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "赠品窗口";
            this.Load += new System.EventHandler(this.FrmSpecAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.ResumeLayout(false);
        }

        public DataGridViewRow SelectedRow
        {
            get
            {
                return _selectedRow;
            }
        }

        /// <summary>
        /// Replaced by the constructor argument. Load reads rule_condition and plan_no from it, and
        /// GetDicPara reads DicParm.
        /// </summary>
        private t_rm_plan_master _master = new t_rm_plan_master();

        public FrmSend(t_rm_plan_master master)
        {
            InitializeComponent();
            // Set after InitializeComponent but before the form is shown, so the plan is ready
            // when the Load handler runs.
            _master = master;
        }

        private void FrmSpecAdd_Load(object sender, EventArgs e)
        {
            bool isOk = true;
            string sInfo = string.Empty;
            string sName = string.Empty;
            DataTable DT = null;

            // Each test is a case-insensitive substring check, and the first match wins in the
            // order ALL, CLS, BRAND, ITEM. For example, a condition containing both ALL and ITEM
            // takes the whole-receipt branch.
            if (_master.rule_condition.ToUpper().Contains("ALL"))
            {
                sInfo = "当前小票已买满";
            }
            else if (_master.rule_condition.ToUpper().Contains("CLS"))
            {
                // The CLS1 parameter is a class code, resolved to a display name for the prompt;
                // BRAND1 and ITEM1 below work the same way.
                sName = GetDicPara("CLS1"); sInfo = "当前类别[" + RetailGlobal.Bll.GetItemClsName(sName).Trim() + "]已买满";
            }
            else if (_master.rule_condition.ToUpper().Contains("BRAND"))
            {
                sName = GetDicPara("BRAND1"); sInfo = "当前品牌[" + RetailGlobal.Bll.GetItemBrandName(sName).Trim() + "]已买满";
            }
            else if (_master.rule_condition.ToUpper().Contains("ITEM"))
            {
                sName = GetDicPara("ITEM1"); sInfo = "当前商品[" + RetailGlobal.Bll.GetItemName(sName).Trim() + "]已买满";
            }
            else
            {
                // Without a scope keyword the text is still built, but the form will close before
                // the grid is filled.
                isOk = false;
            }

            // QTY is tested before AMT: QTY reads T1 as an item count, and AMT reads T2 as an
            // amount in yuan.
            if (_master.rule_condition.ToUpper().Contains("QTY"))
            {
                sName = GetDicPara("T1"); sInfo = sInfo + sName + "个商品，";
            }
            else if (_master.rule_condition.ToUpper().Contains("AMT"))
            {
                sName = GetDicPara("T2"); sInfo = sInfo + sName + "元，";
            }
            else
            {
                isOk = false;
            }

            // ADD reads T1 as the extra payment. For a condition with ALL, AMT and ADD, where T2
            // is 100 and T1 is 2, the sentence reads 当前小票已买满100元，如果顾客增加2元，可以赠送以上商品[只限一种]。
            if (_master.rule_condition.ToUpper().Contains("ADD"))
            {
                sName = GetDicPara("T1"); sInfo = sInfo + "如果顾客增加" + sName + "元，";
            }

            sInfo = sInfo + "可以赠送以上商品[只限一种]。";
            lbInfo.Text = sInfo;

            // The gift list for this plan; its column names must match the DataPropertyName values
            // set below.
            DT = RetailGlobal.Bll.GetSendBarcodeQty(_master.plan_no);
            if (DT.Rows.Count == 0) isOk = false;

            if (!isOk)
            {
                // Closing inside Load dismisses the dialog before the user can act, so the caller
                // sees a null SelectedRow, the same as a cancel.
                this.Close();
                return;
            }

            //包装列
            DataGridViewTextBoxColumn item_no = null;
            DataGridViewTextBoxColumn item_name = null;
            DataGridViewTextBoxColumn unit_no = null;
            DataGridViewTextBoxColumn item_subno = null;
            DataGridViewTextBoxColumn sale_price = null;
            DataGridViewTextBoxColumn real_qty = null;

            DataGridViewCellStyle cellStyle = null;

            // The six columns are built by hand and bound by DataPropertyName. Because
            // AutoGenerateColumns is turned off, other fields in DT do not appear.
            item_no = new DataGridViewTextBoxColumn();
            item_no.HeaderText = "货号";
            item_no.Name = "item_no";
            item_no.DataPropertyName = "item_no";
            item_no.ReadOnly = true;
            item_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_no.Width = 145;
            item_no.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.ForeColor = ForeColor;
            item_no.DefaultCellStyle = cellStyle;

            item_name = new DataGridViewTextBoxColumn();
            item_name.HeaderText = "品名";
            item_name.Name = "item_name";
            item_name.DataPropertyName = "item_name";
            item_name.ReadOnly = true;
            item_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_name.Width = 200;
            item_name.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.ForeColor = ForeColor;
            item_name.DefaultCellStyle = cellStyle;

            unit_no = new DataGridViewTextBoxColumn();
            unit_no.HeaderText = "单位";
            unit_no.Name = "unit_no";
            unit_no.DataPropertyName = "unit_no";
            unit_no.ReadOnly = true;
            unit_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            unit_no.Width = 80;
            unit_no.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.ForeColor = ForeColor;
            unit_no.DefaultCellStyle = cellStyle;

            item_subno = new DataGridViewTextBoxColumn();
            item_subno.HeaderText = "自编码";
            item_subno.Name = "item_subno";
            item_subno.DataPropertyName = "item_subno";
            item_subno.ReadOnly = true;
            item_subno.SortMode = DataGridViewColumnSortMode.NotSortable;
            item_subno.Width = 145;
            // Hidden but still bound, so the returned row still carries this value for the caller.
            item_subno.Visible = false;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.ForeColor = ForeColor;
            item_subno.DefaultCellStyle = cellStyle;

            sale_price = new DataGridViewTextBoxColumn();
            sale_price.HeaderText = "价格";
            sale_price.Name = "sale_price";
            sale_price.DataPropertyName = "sale_price";
            sale_price.ReadOnly = true;
            sale_price.SortMode = DataGridViewColumnSortMode.NotSortable;
            sale_price.Width = 70;
            sale_price.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.ForeColor = ForeColor;
            // N2 shows two decimals with group separators, so 3.5 displays as 3.50.
            cellStyle.Format = "N2";
            sale_price.DefaultCellStyle = cellStyle;

            real_qty = new DataGridViewTextBoxColumn();
            real_qty.HeaderText = "数量";
            real_qty.Name = "real_qty";
            real_qty.DataPropertyName = "real_qty";
            real_qty.ReadOnly = true;
            real_qty.SortMode = DataGridViewColumnSortMode.NotSortable;
            real_qty.Width = 70;
            real_qty.Resizable = DataGridViewTriState.False;
            cellStyle = new DataGridViewCellStyle();
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.ForeColor = ForeColor;
            cellStyle.Format = "N2";
            real_qty.DefaultCellStyle = cellStyle;

            dvList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            dvList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            dvList.RowHeadersVisible = false;

            // Clears any existing columns first, so only these six are shown.
            dvList.Columns.Clear();
            dvList.Columns.AddRange(new DataGridViewColumn[] { item_no, item_name, unit_no, item_subno, sale_price, real_qty });
            dvList.AutoGenerateColumns = false;
            dvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dvList.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Replaces the horizontal-only scroll bar set in InitializeComponent, so long gift
            // lists can scroll.
            dvList.ScrollBars = ScrollBars.Vertical;
            dvList.BackgroundColor = Color.White;
            dvList.Enabled = true;
            dvList.DataSource = DT;

        }

        /// <summary>
        /// Handles keys before the focused control sees them. Returning true consumes the key, so
        /// Enter, Esc and the arrows never reach the grid's own handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                // The arguments are unused by the handler, so nulls are passed.
                btnOk_Click(null, null);
                return true;
            }
            else if (keyData == Keys.Up)
            {
                // Moves to the item_no cell of the previous row, which also moves CurrentRow. On
                // the first row the key is consumed and nothing moves.
                if (dvList.CurrentRow.Index > 0)
                {
                    dvList.CurrentCell = dvList["item_no", dvList.CurrentRow.Index - 1];
                }
                return true;
            }
            else if (keyData == Keys.Down)
            {
                // With 3 rows and the current index at 2, 2 + 1 < 3 is false, so the selection
                // stays on the last row.
                if (dvList.CurrentRow.Index + 1 < dvList.Rows.Count)
                {
                    dvList.CurrentCell = dvList["item_no", dvList.CurrentRow.Index + 1];
                }

                return true;
            }
            else if (keyData == Keys.Escape)
            {
                // Leaves _selectedRow untouched; it is still null at this point.
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns the parameter's text trimmed via SIString.TryStr, or an empty string when the
        /// key is absent. A missing key therefore leaves an empty gap in the prompt instead of
        /// throwing.
        /// </summary>
        public string GetDicPara(string strNo)
        {
            if (_master.DicParm.ContainsKey(strNo))
            {
                return SIString.TryStr(_master.DicParm[strNo]).Trim();
            }
            else
            {
                return string.Empty;
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Takes whatever row is current; this is null if the grid has no current row.
            _selectedRow = dvList.CurrentRow;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Cleared explicitly, so the caller treats the dialog as declined.
            _selectedRow = null;
            this.Close();
        }
    }
}
