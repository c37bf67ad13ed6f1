/*
 * Holds the setup data for POS peripherals in the SQLite database reached through dbPosItem:
 * customer-display rows in t_sys_pos_display and function-key rows in t_rm_function. Display rows
 * are identified by dev_name. The insert writes every column, the update rewrites every column
 * except dev_name and dev_std on the rows with that name, and the delete removes them.
 * AddMostPosPrinter and AddMostPosDisplayer build fixed lists of device presets and insert a
 * preset only when the lookup by its dev_name returns null, so calling them again leaves existing
 * rows as they are. Function keys can be checked by id, inserted one at a time, or removed as a
 * whole table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SQLite;
using iShop4POS.MODEL;

namespace iShop4POS.DAL
{
    /// <summary>
    /// 数据层：pos机初始化
    /// </summary>
    public partial class PosDal:DalBase
    {
        #region 副显设备操作

        /// <summary>
        /// 增加一条显示器数据
        /// </summary>
        /// <param name="displayer"></param>
        /// <returns></returns>
        public bool AddPosDisplayer(t_sys_pos_display displayer)
        {
            // The statement names 29 columns, and the values list and the parameter list below
            // each hold 29 entries in the same order. A column added to t_sys_pos_display must be
            // added in all three places, or the statement will reference a parameter that has no
            // bound value.
            string sql = "insert into t_sys_pos_display(dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts," +
                "disp_lines,disp_lang,disp_length,init_cmd,disp_cmd_10,disp_cmd_11,disp_cmd_12,disp_cmd_20,disp_cmd_21,disp_cmd_22," +
                "disp_light,disp_black,disp_price,disp_total,disp_paid,disp_chge,func_sound,sound_cmd1,sound_cmd2,sound_cmd3) " +
                "values (@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@disp_lines,@disp_lang," +
                "@disp_length,@init_cmd,@disp_cmd_10,@disp_cmd_11,@disp_cmd_12,@disp_cmd_20,@disp_cmd_21,@disp_cmd_22,@disp_light,@disp_black,@disp_price," +
                "@disp_total,@disp_paid,@disp_chge,@func_sound,@sound_cmd1,@sound_cmd2,@sound_cmd3)";

            // The parameters are matched to the SQL by name, so their order in this call does not
            // affect binding. Each value is taken from the model as it is, with no conversion or
            // range check in this method.
            int nResult = dbPosItem.ExecuteSql(sql,new SQLiteParameter("@dev_name",displayer.dev_name ), 
                    new SQLiteParameter("@dev_std",displayer.dev_std ),
                    new SQLiteParameter("@port_type",displayer.port_type ),
                    new SQLiteParameter("@baudrate",displayer.baudrate ),
                    new SQLiteParameter("@parity",displayer.parity ),
                    new SQLiteParameter("@databit",displayer.databit ),
                    new SQLiteParameter("@stopbit",displayer.stopbit ),
                    new SQLiteParameter("@flag_dtr",displayer.flag_dtr ),
                    new SQLiteParameter("@flag_rts",displayer.flag_rts ),
                    new SQLiteParameter("@disp_lines",displayer.disp_lines ),
                    new SQLiteParameter("@disp_lang",displayer.disp_lang ),
                    new SQLiteParameter("@disp_length",displayer.disp_length ),
                    
                    new SQLiteParameter("@init_cmd",displayer.init_cmd ),
                    new SQLiteParameter("@disp_cmd_10",displayer.disp_cmd_10 ),
                    new SQLiteParameter("@disp_cmd_11",displayer.disp_cmd_11 ),
                    new SQLiteParameter("@disp_cmd_12",displayer.disp_cmd_12 ),
                    new SQLiteParameter("@disp_cmd_20",displayer.disp_cmd_20 ),
                    new SQLiteParameter("@disp_cmd_21",displayer.disp_cmd_21 ),
                    new SQLiteParameter("@disp_cmd_22",displayer.disp_cmd_22 ),
                    new SQLiteParameter("@disp_light",displayer.disp_light ),
                    new SQLiteParameter("@disp_black",displayer.disp_black ),
                    new SQLiteParameter("@disp_price",displayer.disp_price ),
                    new SQLiteParameter("@disp_total",displayer.disp_total ),
                    new SQLiteParameter("@disp_paid",displayer.disp_paid ),
                    new SQLiteParameter("@disp_chge",displayer.disp_chge ),
                    new SQLiteParameter("@func_sound",displayer.func_sound ),
                    new SQLiteParameter("@sound_cmd1",displayer.sound_cmd1 ),
                    new SQLiteParameter("@sound_cmd2",displayer.sound_cmd2 ),
                    new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3)
                    );

            // The method returns true only when ExecuteSql returns a positive count. There is no
            // try block here, so any exception from ExecuteSql reaches the caller instead of
            // producing false.
            return (nResult > 0);
        }

        /// <summary>
        /// 根据设备名称更新
        /// </summary>
        /// <param name="displayer"></param>
        public bool UpdatePosDisplayer(t_sys_pos_display displayer)
        {
            // dev_name appears only in the WHERE clause, so this update cannot rename a device.
            // dev_std is not in the SET list, so it keeps the value written at insert. If several
            // rows share a dev_name, every one of them receives the same values.
            string strSQL = "update t_sys_pos_display set port_type = @port_type," +
                "baudrate = @baudrate, parity = @parity, databit = @databit, stopbit = @stopbit," +
                "flag_dtr = @flag_dtr, flag_rts = @flag_rts,disp_lines = @disp_lines, disp_lang = @disp_lang, " +
                "disp_length = @disp_length," +
                "init_cmd = @init_cmd, disp_cmd_10 = @disp_cmd_10, disp_cmd_11 = @disp_cmd_11, disp_cmd_12 = @disp_cmd_12," +
                "disp_cmd_20 = @disp_cmd_20, disp_cmd_21 = @disp_cmd_21, disp_cmd_22 = @disp_cmd_22," +
                "disp_light = @disp_light, disp_black = @disp_black, disp_price = @disp_price,disp_total = @disp_total, " +
                "disp_paid = @disp_paid, disp_chge = @disp_chge," +
                "func_sound = @func_sound, sound_cmd1 = @sound_cmd1," +
                "sound_cmd2 = @sound_cmd2, sound_cmd3 = @sound_cmd3 where dev_name = @dev_name";

            // The count returned by ExecuteSql is discarded. The parameter list matches the SET
            // and WHERE names one to one, 28 entries in all.
            dbPosItem.ExecuteSql(strSQL,
                    new SQLiteParameter("@dev_name", displayer.dev_name),
                    new SQLiteParameter("@port_type", displayer.port_type),
                    new SQLiteParameter("@baudrate", displayer.baudrate),
                    new SQLiteParameter("@parity", displayer.parity),
                    new SQLiteParameter("@databit", displayer.databit),
                    new SQLiteParameter("@stopbit", displayer.stopbit),
                    new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                    new SQLiteParameter("@flag_rts", displayer.flag_rts),
                    new SQLiteParameter("@disp_lines", displayer.disp_lines),
                    new SQLiteParameter("@disp_lang", displayer.disp_lang),
                    new SQLiteParameter("@disp_length", displayer.disp_length),

                    new SQLiteParameter("@init_cmd", displayer.init_cmd),
                    new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                    new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                    new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                    new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                    new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                    new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                    new SQLiteParameter("@disp_light", displayer.disp_light),
                    new SQLiteParameter("@disp_black", displayer.disp_black),
                    new SQLiteParameter("@disp_price", displayer.disp_price),
                    new SQLiteParameter("@disp_total", displayer.disp_total),
                    new SQLiteParameter("@disp_paid", displayer.disp_paid),
                    new SQLiteParameter("@disp_chge", displayer.disp_chge),
                    new SQLiteParameter("@func_sound", displayer.func_sound),
                    new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                    new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                    new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3)
                    );
            // The result is true whenever ExecuteSql does not throw, even when no row has this
            // dev_name. Callers cannot use this return value to find out whether a device row was
            // actually changed.
            return true;
        }

        /// <summary>
        /// 删除一条显示器数据
        /// </summary>
        /// <param name="displayer"></param>
        /// <returns></returns>
        public bool DelPosDisplayer(t_sys_pos_display displayer)
        {
            // The row is matched by name only. The other properties of displayer are not read.
            string sql = "delete from t_sys_pos_display where dev_name = @dev_name";
            // Because ToString is called on dev_name, a null dev_name throws
            // NullReferenceException before any SQL runs.
            int i = dbPosItem.ExecuteSql(sql, new SQLiteParameter("@dev_name", displayer.dev_name.ToString()));
            // Success requires exactly one affected row. With zero rows (no such name) the method
            // returns false. With two or more rows sharing the name, all of them are deleted and
            // the method still returns false.
            if (i != 1)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region 初始化设备功能

        /// <summary>
        /// 初始化打印设备
        /// </summary>
        /// <returns></returns>
        public bool AddMostPosPrinter()
        {
            // Presets are built first and written afterwards. Any exception from a lookup or an
            // insert during the loop ends the method through the catch below.
            try
            {
                // Twelve printer presets are collected here, and they are written in the order
                // they are added.
                List<t_sys_pos_printer> listPrintNo = new List<t_sys_pos_printer>();

                // A new object is created before each preset block. The list stores references, so
                // reusing one instance would leave every list entry pointing at the last preset's
                // values.
                t_sys_pos_printer printerNo = new t_sys_pos_printer();
                // Every printer preset uses port_type COM, parity n, 8 data bits, 1 stop bit,
                // flag_dtr 0 and flag_rts 1. Only baudrate, printer_type and the three command
                // strings differ between presets.
                printerNo.dev_name = "TP POS58热敏";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                // Command fields hold comma-separated text as stored in the table, and
                // string.Empty means the preset has no such command. Presets that share a command
                // value use the same text exactly.
                printerNo.printer_init = string.Empty;
                printerNo.printer_big = "27,14,d,27,20";
                printerNo.printer_cut = string.Empty;
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "Epson TM300兼容针打";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 2;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                // This printer_big text also appears in several later presets, while others use
                // the shorter form seen in the first preset. Editing one copy does not change the
                // others.
                printerNo.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printerNo.printer_cut = "27,105";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "Epson TM88III";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printerNo.printer_cut = "29,86,66";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "EPSON TM-U200";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printerNo.printer_cut = "29,86,1";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "RP-POS58NS-P热敏并口";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = string.Empty;
                printerNo.printer_big = "27,14,d,27,20";
                printerNo.printer_cut = string.Empty;
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "北洋BTP-2001CP热敏";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "27,14,d,27,20";
                printerNo.printer_cut = "29,86,66";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "北洋BTP-2002CP热敏";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = string.Empty;
                printerNo.printer_big = "27,14,d,27,20";
                printerNo.printer_cut = "29,86,66";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "北洋BTP-R350";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                // This is the only printer preset with a baudrate other than 9600.
                printerNo.baudrate = 38400;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "28,87,1,d,28,87,0";
                printerNo.printer_cut = string.Empty;
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "IBM 4614(SureOne)系列";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                // printer_type is 2 for three presets here and 1 for the other nine.
                printerNo.printer_type = 2;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "27,87,49,27,104,49,d,27,87,48,27,104,48";
                printerNo.printer_cut = "27,100,49";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "思普瑞特SP-POS58热敏";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = string.Empty;
                printerNo.printer_big = "27,14,d,27,20";
                printerNo.printer_cut = string.Empty;
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "思普瑞特SP-POS76Ⅱ针打";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 1;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printerNo.printer_cut = "29,86,1";
                listPrintNo.Add(printerNo);

                printerNo = new t_sys_pos_printer();
                printerNo.dev_name = "思普瑞特SP-POS88Ⅲ热敏";
                printerNo.dev_std = 2;
                printerNo.port_type = "COM";
                printerNo.baudrate = 9600;
                printerNo.parity = "n";
                printerNo.databit = 8;
                printerNo.stopbit = 1;
                printerNo.flag_dtr = 0;
                printerNo.flag_rts = 1;
                printerNo.printer_type = 2;
                printerNo.printer_delay = 0;
                printerNo.printer_init = "27,64";
                printerNo.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printerNo.printer_cut = "27,105";
                listPrintNo.Add(printerNo);

                // Each preset is checked and possibly inserted on its own. A failure part way
                // through does not undo inserts already made, because this method opens no
                // transaction.
                foreach (t_sys_pos_printer printNo in listPrintNo)
                {
                    // Existence is decided by dev_name alone. A row that already has this name
                    // keeps its stored settings even if the preset above now holds different
                    // values, so changed presets do not reach databases that already contain them.
                    if (GetPosPrinter(printNo.dev_name) == null)
                    {
                        // Every preset already sets dev_std to 2, so this line only has an effect
                        // if a preset is edited to another value, which would then be overwritten
                        // before the insert.
                        printNo.dev_std = 2;
                        // The bool returned by AddPosPrinter is not checked. A false insert does
                        // not stop the loop or change this method's result.
                        AddPosPrinter(printNo);
                    }
                }

                // Reaching the end always yields true. Failure is reported only through the
                // exception thrown below.
                return true;
            }
            catch (Exception e)
            {
                // Only the message of the caught exception is carried over. Callers receive a
                // plain Exception, without the original exception type, inner exception or stack
                // trace.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 初始化副显设备
        /// </summary>
        /// <returns></returns>
        public bool AddMostPosDisplayer()
        {
            try
            {
                // Six display presets are collected here and then inserted through
                // AddPosDisplayer, which binds all 29 columns.
                List<t_sys_pos_display> listPosDisp = new List<t_sys_pos_display>();

                // As with the printers, a fresh object is created before each preset so that the
                // list entries stay distinct.
                t_sys_pos_display display = new t_sys_pos_display();
                // The first two presets do not assign init_cmd, and no preset assigns func_sound
                // or sound_cmd1 to sound_cmd3. Those properties reach AddPosDisplayer with
                // whatever default value t_sys_pos_display gives them.
                display.dev_name = "PD－VFD8CV";
                display.dev_std = 2;
                display.port_type = "COM";
                display.baudrate = 2400;
                display.parity = "n";
                display.databit = 8;
                display.stopbit = 1;
                display.flag_dtr = 0;
                display.flag_rts = 0;
                // Across these presets disp_lang is one of three short codes, and each preset
                // pairs it with its own disp_lines and disp_length values. For example, this
                // preset uses 1 line with length 8, while the next one uses 2 lines with length
                // 20.
                display.disp_lang = "di";
                display.disp_lines = 1;
                display.disp_length = 8;
                // Command fields left as string.Empty are stored as empty text, not omitted, so
                // the update and insert statements always see a value for them.
                display.disp_cmd_10 = string.Empty;
                display.disp_cmd_11 = "27,81,65,d,13";
                display.disp_cmd_12 = string.Empty;
                display.disp_cmd_20 = string.Empty;
                display.disp_cmd_21 = string.Empty;
                display.disp_cmd_22 = string.Empty;
                // disp_light is 1 for four presets and 0 for the other two. The five fields that
                // follow are filled for some presets and left empty for others.
                display.disp_light = 1;
                display.disp_black = "27,115,48";
                display.disp_price = "27,115,49";
                display.disp_total = "27,115,50";
                display.disp_paid = "27,115,51";
                display.disp_chge = "27,115,52";
                listPosDisp.Add(display);

                display = new t_sys_pos_display();
                display.dev_name = "HP-PD220VFD-NQ";
                display.dev_std = 2;
                display.port_type = "COM";
                display.baudrate = 9600;
                display.parity = "n";
                display.databit = 8;
                display.stopbit = 1;
                display.flag_dtr = 0;
                display.flag_rts = 0;
                display.disp_lang = "en";
                display.disp_lines = 2;
                display.disp_length = 20;
                display.disp_cmd_10 = string.Empty;
                // This two-line preset fills both disp_cmd_11 and disp_cmd_21. The one-line
                // presets fill only disp_cmd_11 among the six disp_cmd fields.
                display.disp_cmd_11 = "27,76,65,d,13";
                display.disp_cmd_12 = string.Empty;
                display.disp_cmd_20 = string.Empty;
                display.disp_cmd_21 = "27,81,66,d,13";
                display.disp_cmd_22 = string.Empty;
                display.disp_light = 1;
                display.disp_black = string.Empty;
                display.disp_price = string.Empty;
                display.disp_total = string.Empty;
                display.disp_paid = string.Empty;
                display.disp_chge = string.Empty;
                listPosDisp.Add(display);

                display = new t_sys_pos_display();
                display.dev_name = "IBM POS300/4614 P80";
                display.dev_std = 2;
                // From this preset onward init_cmd is assigned explicitly, either as string.Empty
                // or as comma-separated text.
                display.init_cmd = string.Empty;
                display.port_type = "COM";
                display.baudrate = 9600;
                display.parity = "n";
                display.databit = 8;
                display.stopbit = 1;
                display.flag_dtr = 0;
                display.flag_rts = 0;
                display.disp_lang = "en";
                display.disp_lines = 2;
                display.disp_length = 20;
                display.disp_cmd_10 = string.Empty;
                display.disp_cmd_11 = string.Empty;
                display.disp_cmd_12 = string.Empty;
                display.disp_cmd_20 = string.Empty;
                display.disp_cmd_21 = string.Empty;
                display.disp_cmd_22 = string.Empty;
                // This preset leaves every command field empty and sets disp_light to 0. It stores
                // port settings only.
                display.disp_light = 0;
                display.disp_black = string.Empty;
                display.disp_price = string.Empty;
                display.disp_total = string.Empty;
                display.disp_paid = string.Empty;
                display.disp_chge = string.Empty;
                listPosDisp.Add(display);

                display = new t_sys_pos_display();
                display.dev_name = "甘雨GY-1008L";
                display.dev_std = 2;
                display.init_cmd = "27,64";
                display.port_type = "COM";
                display.baudrate = 2400;
                display.parity = "n";
                display.databit = 8;
                display.stopbit = 1;
                display.flag_dtr = 0;
                display.flag_rts = 0;
                display.disp_lang = "di";
                display.disp_lines = 1;
                display.disp_length = 8;
                display.disp_cmd_10 = string.Empty;
                display.disp_cmd_11 = "27,81,d,13";
                display.disp_cmd_12 = string.Empty;
                display.disp_cmd_20 = string.Empty;
                display.disp_cmd_21 = string.Empty;
                display.disp_cmd_22 = string.Empty;
                display.disp_light = 1;
                // Properties are set by name, so the order of these assignments has no effect.
                // Here disp_price is assigned before disp_black, and the values differ from the
                // first preset's pairing of the same fields.
                display.disp_price = "27,115,48";
                display.disp_black = "27,115,50";
                display.disp_total = "27,115,51";
                display.disp_paid = "27,115,52";
                display.disp_chge = "27,115,53";
                listPosDisp.Add(display);

                display = new t_sys_pos_display();
                display.dev_name = "Posiflex PD-100";
                display.dev_std = 2;
                display.init_cmd = "21,20,02";
                display.port_type = "COM";
                display.baudrate = 2400;
                display.parity = "n";
                display.databit = 8;
                display.stopbit = 1;
                display.flag_dtr = 0;
                display.flag_rts = 0;
                display.disp_lang = "di";
                display.disp_lines = 1;
                display.disp_length = 8;
                display.disp_cmd_10 = string.Empty;
                display.disp_cmd_11 = "21,02,d,13";
                display.disp_cmd_12 = string.Empty;
                display.disp_cmd_20 = string.Empty;
                display.disp_cmd_21 = string.Empty;
                display.disp_cmd_22 = string.Empty;
                display.disp_light = 1;
                display.disp_price = string.Empty;
                display.disp_black = string.Empty;
                // disp_total is the only one of the five fields after disp_light that this preset
                // fills.
                display.disp_total = "21,01,48,01";
                display.disp_paid = string.Empty;
                display.disp_chge = string.Empty;
                listPosDisp.Add(display);

                display = new t_sys_pos_display();
                display.dev_name = "PD8000A";
                display.dev_std = 2;
                display.init_cmd = "31,17";
                display.port_type = "COM";
                display.baudrate = 2400;
                display.parity = "n";
                display.databit = 8;
                display.stopbit = 1;
                display.flag_dtr = 0;
                display.flag_rts = 0;
                // This preset combines two display lines with a length of 8, which differs from
                // the other two-line preset.
                display.disp_lang = "cn";
                display.disp_lines = 2;
                display.disp_length = 8;
                display.disp_cmd_10 = string.Empty;
                display.disp_cmd_11 = "31,";
                display.disp_cmd_12 = string.Empty;
                display.disp_cmd_20 = string.Empty;
                display.disp_cmd_21 = string.Empty;
                display.disp_cmd_22 = string.Empty;
                display.disp_light = 0;
                display.disp_price = string.Empty;
                display.disp_black = string.Empty;
                display.disp_total = string.Empty;
                display.disp_paid = string.Empty;
                display.disp_chge = string.Empty;
                listPosDisp.Add(display);

                // The same insert-if-missing loop as for printers. Inserts already made stay in
                // place if a later one throws.
                foreach (t_sys_pos_display disp in listPosDisp)
                {
                    // GetPosDisplay is looked up by dev_name only, so existing rows are never
                    // refreshed from these presets.
                    if (GetPosDisplay(disp.dev_name) == null)
                    {
                        // This reassignment matches the value each preset already sets and only
                        // matters if a preset is edited.
                        disp.dev_std = 2;
                        // The result of AddPosDisplayer is ignored. A zero-row insert neither
                        // stops the loop nor changes the true result.
                        AddPosDisplayer(disp);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                    // As in the printer method, only the message text survives; the exception type
                    // and stack trace are lost.
                    throw new Exception(e.Message);
            }
        }

        #endregion

        #region pos机功能键

        /// <summary>
        /// 判断功能键是否已经存在
        /// </summary>
        /// <param name="custFunc"></param>
        /// <returns></returns>
        public bool isExistPosFuncKey(string custFunc)
        {
            object obj = null;
            // The query reads a single func_id value for an exact match on the given id.
            string strSql = "select func_id from t_rm_function where func_id = @funcId ";
            try
            {
                // A SQLiteException raised here is caught below. Any other exception type passes
                // through unchanged.
                obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@funcId", custFunc));

                // The method returns false when nothing is returned, when a database NULL comes
                // back, or when the value equals an empty string. For example, if custFunc is ""
                // and a row with an empty func_id exists, obj is "" and the method reports false
                // even though a row matched.
                if (obj == null || obj == System.DBNull.Value || obj.Equals(string.Empty))
                {
                    return false;
                }
                return true;
            }
            catch (SQLiteException ex)
            {
                // Only the message of the SQLiteException is kept in the new Exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 删除所有pos机功能
        /// </summary>
        /// <returns></returns>
        public bool DeletePosfuncKey()
        {
            // With no WHERE clause, every function-key row is removed, whatever its func_id.
            string strSql = " delete from t_rm_function ";

            // The method returns false when the table was already empty, because no row was
            // deleted. A false result therefore does not mean that rows remain.
            return (dbPosItem.ExecuteSql(strSql) > 0);
        }

        /// <summary>
        /// 增加pos机功能键
        /// </summary>
        /// <param name="funckey"></param>
        /// <returns></returns>
        public bool AddPosfuncKey(t_rm_function funckey)
        {
            // The method does not call isExistPosFuncKey itself. What a repeated func_id does here
            // depends on the table's own constraints, so callers that need uniqueness check first
            // or clear the table with DeletePosfuncKey.
            string strSql = " insert into t_rm_function(func_id,func_name,func_udname,pos_key )" +
                               @" values (@func_id,@func_name,@func_udname,@pos_key) ";

            // The four values are passed from the model as they are, with no check for empty or
            // null ids.
            int nResult = dbPosItem.ExecuteSql(strSql,
                  new SQLiteParameter("@func_id", funckey.func_id),
                   new SQLiteParameter("@func_name", funckey.func_name),
                   new SQLiteParameter("@func_udname", funckey.func_udname),
                   new SQLiteParameter("@pos_key", funckey.pos_key)
                   );

            // The method returns true only for a positive count from ExecuteSql. Exceptions are
            // not caught here and reach the caller.
            return (nResult > 0);
        }

        #endregion
    }
}
