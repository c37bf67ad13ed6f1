/*
 * Edits one customer-display device row. The constructor stores the device name. Load either
 * fetches that row through RetailGlobal.Bll or builds a new one with fixed defaults, then copies
 * each property into a text box. btnOk_Click copies the boxes back and adds or updates the row.
 * _devName carries the add-or-edit choice and _displayer the working object from Load to save, so
 * Load must run first. Integer boxes go through IntField, which reports a bad value and aborts the
 * save by throwing FormatException.
 */
using System;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 客显设备：新增（名称为空）或修改 t_sys_pos_display 的一行
    /// </summary>
    public partial class FrmDeviceDisplayer : FrmBase
    {
        /// <summary>
        /// 修改时的设备名称；为空表示新增
        /// </summary>
        private string _devName;
        /// <summary>
        /// The same instance is filled in Load, edited in btnOk_Click and passed to the add or
        /// update call.
        /// </summary>
        private t_sys_pos_display _displayer;

        public FrmDeviceDisplayer(string devName)
        {
            InitializeComponent();
            // Null becomes empty, so later checks compare only against "" to detect add mode.
            _devName = devName ?? "";
        }

        #region 事件
        private void FrmDeviceDisplayer_Load(object sender, EventArgs e)
        {
            if (_devName != "")
            {
                _displayer = RetailGlobal.Bll.GetPosDisplay(_devName);
            }
            // A null lookup lands here too. Clearing _devName below sends btnOk_Click down the add
            // path, with its duplicate-name check, even when a name was passed in.
            if (_displayer == null)
            {
                // 新增：默认值同内置串口客显
                _devName = "";
                _displayer = new t_sys_pos_display();
                _displayer.dev_name = "";
                _displayer.port_type = "COM";
                _displayer.baudrate = 2400;
                _displayer.parity = "n";
                _displayer.databit = 8;
                _displayer.stopbit = 1;
                _displayer.disp_lines = 1;
                _displayer.disp_lang = "di";
                _displayer.disp_length = 8;
                lblTitle.Text = "新增客显设备";
            }
            else
            {
                // 名称是修改时的定位键，不可改
                Field("dev_name").ReadOnly = true;
                lblTitle.Text = "修改客显设备";
            }
            // Integers are shown via ToString so that IntField can parse each one back on save.
            t_sys_pos_display d = _displayer;
            Field("dev_name").Text = d.dev_name;
            Field("port_type").Text = d.port_type;
            Field("baudrate").Text = d.baudrate.ToString();
            Field("parity").Text = d.parity;
            Field("databit").Text = d.databit.ToString();
            Field("stopbit").Text = d.stopbit.ToString();
            Field("flag_dtr").Text = d.flag_dtr.ToString();
            Field("flag_rts").Text = d.flag_rts.ToString();
            Field("disp_lines").Text = d.disp_lines.ToString();
            Field("disp_lang").Text = d.disp_lang;
            Field("disp_length").Text = d.disp_length.ToString();
            Field("init_cmd").Text = d.init_cmd;
            Field("disp_cmd_10").Text = d.disp_cmd_10;
            Field("disp_cmd_11").Text = d.disp_cmd_11;
            Field("disp_cmd_12").Text = d.disp_cmd_12;
            Field("disp_cmd_20").Text = d.disp_cmd_20;
            Field("disp_cmd_21").Text = d.disp_cmd_21;
            Field("disp_cmd_22").Text = d.disp_cmd_22;
            Field("disp_light").Text = d.disp_light.ToString();
            Field("disp_black").Text = d.disp_black;
            Field("disp_price").Text = d.disp_price;
            Field("disp_total").Text = d.disp_total;
            Field("disp_paid").Text = d.disp_paid;
            Field("disp_chge").Text = d.disp_chge;
            Field("func_sound").Text = d.func_sound.ToString();
            Field("sound_cmd1").Text = d.sound_cmd1;
            Field("sound_cmd2").Text = d.sound_cmd2;
            Field("sound_cmd3").Text = d.sound_cmd3;
        }

        private void FrmDeviceDisplayer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter is marked handled and forwarded to the save button, and Esc to the cancel
                // button, so keys and clicks share one handler each.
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
            // A name of only spaces trims to empty and is rejected before anything is copied.
            string devName = Field("dev_name").Text.Trim();
            if (devName == "")
            {
                MessageBox.Show("设备名称不能为空。", RetailGlobal.AppTitle);
                Field("dev_name").Focus();
                return;
            }
            t_sys_pos_display d = _displayer;
            // The first bad integer stops the copy. Properties assigned before it stay on
            // _displayer, and all of them are copied again on the next try.
            try
            {
                d.dev_name = devName;
                d.port_type = Field("port_type").Text.Trim();
                d.baudrate = IntField("baudrate");
                d.parity = Field("parity").Text.Trim();
                d.databit = IntField("databit");
                d.stopbit = IntField("stopbit");
                d.flag_dtr = IntField("flag_dtr");
                d.flag_rts = IntField("flag_rts");
                d.disp_lines = IntField("disp_lines");
                d.disp_lang = Field("disp_lang").Text.Trim();
                d.disp_length = IntField("disp_length");
                d.init_cmd = Field("init_cmd").Text.Trim();
                d.disp_cmd_10 = Field("disp_cmd_10").Text.Trim();
                d.disp_cmd_11 = Field("disp_cmd_11").Text.Trim();
                d.disp_cmd_12 = Field("disp_cmd_12").Text.Trim();
                d.disp_cmd_20 = Field("disp_cmd_20").Text.Trim();
                d.disp_cmd_21 = Field("disp_cmd_21").Text.Trim();
                d.disp_cmd_22 = Field("disp_cmd_22").Text.Trim();
                d.disp_light = IntField("disp_light");
                d.disp_black = Field("disp_black").Text.Trim();
                d.disp_price = Field("disp_price").Text.Trim();
                d.disp_total = Field("disp_total").Text.Trim();
                d.disp_paid = Field("disp_paid").Text.Trim();
                d.disp_chge = Field("disp_chge").Text.Trim();
                d.func_sound = IntField("func_sound");
                d.sound_cmd1 = Field("sound_cmd1").Text.Trim();
                d.sound_cmd2 = Field("sound_cmd2").Text.Trim();
                d.sound_cmd3 = Field("sound_cmd3").Text.Trim();
            }
            catch (FormatException)
            {
                // IntField has already shown the message and focused the box, so returning just
                // keeps the dialog open.
                return;
            }
            try
            {
                if (_devName == "")
                {
                    // Only add mode checks for an existing row of that name; in edit mode the name
                    // box is read-only.
                    if (RetailGlobal.Bll.GetPosDisplay(devName) != null)
                    {
                        MessageBox.Show("设备名称已存在。", RetailGlobal.AppTitle);
                        return;
                    }
                    // 手工新增的设备不是内置设备（内置为 2）
                    d.dev_std = 0;
                    RetailGlobal.Bll.AddPosDisplayer(d);
                }
                else
                {
                    RetailGlobal.Bll.UpdatePosDisplayer(d);
                }
            }
            catch (Exception ex)
            {
                // A failed write shows its message and leaves the dialog open for another try.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // Reached only after a successful add or update.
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
            // The trimmed text goes to int.TryParse: " 2400 " gives 2400, while "", "2400.5" or a
            // value past int.MaxValue fails, and the throw ends the whole save.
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
