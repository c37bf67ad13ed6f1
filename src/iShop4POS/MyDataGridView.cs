/*
 * Sends Enter, Escape and F5 to the grid's KeyDown event instead of its built-in key handling;
 * every other key is handled as usual.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Data.OleDb;

namespace iShop4POS
{
    /// <summary>
    /// 重写DataGridView,回医DataGridView事件
    /// </summary>
    public sealed class MyDataGridView : DataGridView
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                case Keys.Escape:
                case Keys.F5:
                    this.OnKeyDown(new KeyEventArgs(keyData));
                    // Returning true marks the key as handled, so the base grid never acts on it.
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
