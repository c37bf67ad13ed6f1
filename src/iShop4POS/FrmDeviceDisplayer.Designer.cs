using System.Collections.Generic;

namespace iShop4POS
{
    partial class FrmDeviceDisplayer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 字段：表列名与显示名
        /// </summary>
        private static readonly string[,] Fields = {
            { "dev_name", "设备名称" }, { "port_type", "端口类型" },
            { "baudrate", "波特率" }, { "parity", "校验位(n/e/o)" },
            { "databit", "数据位" }, { "stopbit", "停止位" },
            { "flag_dtr", "DTR(0/1)" }, { "flag_rts", "RTS(0/1)" },
            { "disp_lines", "显示行数" }, { "disp_lang", "显示语言(di/en/cn)" },
            { "disp_length", "显示长度" }, { "init_cmd", "初始化指令" },
            { "disp_cmd_10", "第一行指令10" }, { "disp_cmd_11", "第一行指令11" },
            { "disp_cmd_12", "第一行指令12" }, { "disp_cmd_20", "第二行指令20" },
            { "disp_cmd_21", "第二行指令21" }, { "disp_cmd_22", "第二行指令22" },
            { "disp_light", "指示灯(0/1)" }, { "disp_black", "清灯指令" },
            { "disp_price", "单价灯指令" }, { "disp_total", "总计灯指令" },
            { "disp_paid", "收款灯指令" }, { "disp_chge", "找零灯指令" },
            { "func_sound", "发声(0/1)" }, { "sound_cmd1", "发声指令1" },
            { "sound_cmd2", "发声指令2" }, { "sound_cmd3", "发声指令3" } };

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOk = new ButtonEx();
            this.btnCancel = new ButtonEx();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Blue;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(830, 35);
            this.lblTitle.Text = "客显设备";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(this.lblTitle);
            // 
            // 字段：两列排列，每项一个标签加一个文本框
            // 
            int rows = (Fields.GetLength(0) + 2) / 3;
            for (int i = 0; i < Fields.GetLength(0); i++)
            {
                int x = 10 + (i / rows) * 275;
                int y = 48 + (i % rows) * 30;
                System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
                lbl.Location = new System.Drawing.Point(x, y + 3);
                lbl.Size = new System.Drawing.Size(115, 20);
                lbl.Text = Fields[i, 1] + "：";
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
                txt.Location = new System.Drawing.Point(x + 120, y + 3);
                txt.Name = "txt_" + Fields[i, 0];
                txt.Size = new System.Drawing.Size(140, 21);
                txt.TabIndex = i;
                this.Controls.Add(lbl);
                this.Controls.Add(txt);
                this.fieldBoxes[Fields[i, 0]] = txt;
            }
            int btnY = 48 + rows * 30 + 10;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(630, btnY);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 100;
            this.btnOk.Text = "保存(Enter)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(730, btnY);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmDeviceDisplayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, btnY + 60);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDeviceDisplayer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "客显设备";
            this.Load += new System.EventHandler(this.FrmDeviceDisplayer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDeviceDisplayer_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox Field(string column)
        {
            return this.fieldBoxes[column];
        }

        private string FieldLabel(string column)
        {
            for (int i = 0; i < Fields.GetLength(0); i++)
            {
                if (Fields[i, 0] == column) return Fields[i, 1];
            }
            return column;
        }

        private System.Windows.Forms.Label lblTitle;
        private Dictionary<string, System.Windows.Forms.TextBox> fieldBoxes = new Dictionary<string, System.Windows.Forms.TextBox>();
        private ButtonEx btnOk;
        private ButtonEx btnCancel;
    }
}
