/*
 * Adds or edits one receipt-printer row with the same flow as the display form. Load fetches the
 * row named in the constructor or builds a defaulted new one and copies it into text boxes.
 * btnOk_Click copies the boxes back and calls AddPosPrinter or UpdatePosPrinter. The boxes are
 * built in a loop and reached by column name through Field, a dictionary lookup that throws
 * KeyNotFoundException for a name not in the Fields table. _devName holds the add-or-edit choice
 * and _printer the working object between Load and save.
 */
using System;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 小票打印机设备：新增（名称为空）或修改 t_sys_pos_printer 的一行
    /// </summary>
    public partial class FrmDevicePrinter : FrmBase
    {
        /// <summary>
        /// 修改时的设备名称；为空表示新增
        /// </summary>
        private string _devName;
        /// <summary>
        /// Shared by Load and btnOk_Click; both the add and the update receive this same instance.
        /// </summary>
        private t_sys_pos_printer _printer;

        public FrmDevicePrinter(string devName)
        {
            InitializeComponent();
            // Null becomes empty, which marks add mode.
            _devName = devName ?? "";
        }

        #region 事件
        private void FrmDevicePrinter_Load(object sender, EventArgs e)
        {
            if (_devName != "")
            {
                _printer = RetailGlobal.Bll.GetPosPrinter(_devName);
            }
            // A name that finds no row falls back to add mode, and _devName is cleared so that
            // saving runs the duplicate check and an add.
            if (_printer == null)
            {
                // 新增：默认值同内置串口打印机
                _devName = "";
                _printer = new t_sys_pos_printer();
                _printer.dev_name = "";
                _printer.port_type = "COM";
                // New rows default to a serial port at 9600 baud, parity "n", 8 data bits, 1 stop
                // bit, flag_rts 1, printer_type 1 and empty command strings.
                _printer.baudrate = 9600;
                _printer.parity = "n";
                _printer.databit = 8;
                _printer.stopbit = 1;
                _printer.flag_rts = 1;
                _printer.printer_type = 1;
                _printer.printer_hz = "";
                _printer.printer_init = "";
                _printer.printer_big = "";
                _printer.printer_cut = "";
                lblTitle.Text = "新增小票打印机";
            }
            else
            {
                // 名称是修改时的定位键，不可改
                Field("dev_name").ReadOnly = true;
                lblTitle.Text = "修改小票打印机";
            }
            Field("dev_name").Text = _printer.dev_name;
            Field("port_type").Text = _printer.port_type;
            Field("baudrate").Text = _printer.baudrate.ToString();
            Field("parity").Text = _printer.parity;
            Field("databit").Text = _printer.databit.ToString();
            Field("stopbit").Text = _printer.stopbit.ToString();
            Field("flag_dtr").Text = _printer.flag_dtr.ToString();
            Field("flag_rts").Text = _printer.flag_rts.ToString();
            Field("printer_hz").Text = _printer.printer_hz;
            Field("printer_type").Text = _printer.printer_type.ToString();
            Field("printer_delay").Text = _printer.printer_delay.ToString();
            Field("printer_init").Text = _printer.printer_init;
            Field("printer_big").Text = _printer.printer_big;
            Field("printer_cut").Text = _printer.printer_cut;
        }

        private void FrmDevicePrinter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is marked handled and clicks save; Esc clicks cancel.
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
            // Trimming first means a blank name is rejected before anything is copied.
            string devName = Field("dev_name").Text.Trim();
            if (devName == "")
            {
                MessageBox.Show("设备名称不能为空。", RetailGlobal.AppTitle);
                Field("dev_name").Focus();
                return;
            }
            // A bad integer stops the copy at that field. Properties already assigned stay on
            // _printer and are overwritten on the next try.
            try
            {
                _printer.dev_name = devName;
                _printer.port_type = Field("port_type").Text.Trim();
                _printer.baudrate = IntField("baudrate");
                _printer.parity = Field("parity").Text.Trim();
                _printer.databit = IntField("databit");
                _printer.stopbit = IntField("stopbit");
                _printer.flag_dtr = IntField("flag_dtr");
                _printer.flag_rts = IntField("flag_rts");
                _printer.printer_hz = Field("printer_hz").Text.Trim();
                _printer.printer_type = IntField("printer_type");
                _printer.printer_delay = IntField("printer_delay");
                _printer.printer_init = Field("printer_init").Text.Trim();
                _printer.printer_big = Field("printer_big").Text.Trim();
                _printer.printer_cut = Field("printer_cut").Text.Trim();
            }
            catch (FormatException)
            {
                return;
            }
            try
            {
                if (_devName == "")
                {
                    // Only add mode checks for an existing row with the same name; edit mode
                    // cannot change the read-only name.
                    if (RetailGlobal.Bll.GetPosPrinter(devName) != null)
                    {
                        MessageBox.Show("设备名称已存在。", RetailGlobal.AppTitle);
                        return;
                    }
                    // 手工新增的设备不是内置设备（内置为 2）
                    _printer.dev_std = 0;
                    RetailGlobal.Bll.AddPosPrinter(_printer);
                }
                else
                {
                    RetailGlobal.Bll.UpdatePosPrinter(_printer);
                }
            }
            catch (Exception ex)
            {
                // Errors from the write leave the dialog open with the message shown.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // Only a completed add or update returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// 取整数字段；不是整数时提示并抛 FormatException
        /// </summary>
        private int IntField(string column)
        {
            int value;
            // On failure, FieldLabel maps the column to its display text from Fields (e.g.
            // baudrate to "波特率"), or returns the column name if it is not listed.
            if (!int.TryParse(Field(column).Text.Trim(), out value))
            {
                MessageBox.Show(FieldLabel(column) + "须为整数。", RetailGlobal.AppTitle);
                Field(column).Focus();
                throw new FormatException();
            }
            return value;
        }
    }
}
