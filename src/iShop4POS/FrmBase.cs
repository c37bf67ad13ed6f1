/*
 * Adds nothing to Form; dialogs derive from it to share one base type.
 */
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 对话框窗口的基类；边框、位置、按键等由各对话框自己设定。
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
        }
    }
}
