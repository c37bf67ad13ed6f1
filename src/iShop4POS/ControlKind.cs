/*
 * Declares the enumerations the POS code shares for control visual states, the sale screen's
 * operation mode, sale direction, payment and promotion sub-steps, permission codes, corner
 * rounding and text alignment. They hold no logic. Their numeric values are what other code
 * compares or casts, so renumbering a member changes what those values mean.
 */
using System.Drawing.Design;

namespace iShop4POS
{
    internal enum ControlState
    {
        Normal  = 0,
        Hover   = 1,
        Pressed = 2,
        Focused = 3,
    }
    
    public enum PosOpState
    {
        PLU = 0,
        PAY = 1,
        CHG = 2,
        LOOK= 3,
        CMD = 99,
        /// <summary>
        /// Every alias here equals PLU (0), so a check against any of them matches the item-entry
        /// state, and ToString on 0 may return any one of these names.
        /// </summary>
        NORMAL = PLU, Begin = PLU, NOR = PLU, NO = PLU, Idle = PLU, NOP = PLU, Reading = PLU, START = PLU, ADD = PLU, // 录入商品状态的其他写法
    }
    
    public enum PosSaleWay
    {
        /// <summary>
        /// Backed by the character code, so (char)PosSaleWay.Sale gives 'A' and
        /// (int)PosSaleWay.Sale gives 65.
        /// </summary>
        Sale    = 'A',
        Return  = 'B'
    }
    
    public enum SavPayState
    {
        Search    = 0,
        PayAmt    = 1,
        PayCancel = 2,
        BackAmt   = 3
    }
    
    ///<summary>
    /// ProMote
    ///</summary>
    public enum PromoteState
    {
        PLU = 0,
        NUM = 1,
        CAN = 2
    }
    
    public enum PosGrant
    {
        /// <summary>
        /// Values run from 1 to 24 with no zero member, so default(PosGrant) is not a named
        /// permission.
        /// </summary>
        Return       =  1, // 退货
        Present      =  2, // 赠送
        Discount     =  3, // 商品单价变更
        DiscountAll  =  4, // 单品折扣（打八折）
        ChangeItem   =  5, // 转商品
        DeleteAll    =  6, // 整单删除
        CashCount    =  7, // 现金盘点
        HangUp       =  8, // 挂起
        OpenDraw     =  9, // 开钱箱
        DeleteRow    = 10, // 行删除
        BillFjy      = 11, // 废交易
        BillQuery    = 12, // 小票查询
        PosSetting   = 13, // POS参数设置
        PosSysAdmin  = 14, // 系统授权
        VipQuery     = 15, // 会员查询
        DecSaleQnty  = 16, // 商品折扣录入
        ItemQuery    = 17, // 商品查询
        ChgStockNo   = 18, // 仓库切换
        ChgOperPwd   = 19, // 修改操作员密码
        LocalStockQuery = 20, // 查询本地仓库
        OtherStockQuery = 21, // 查询异店仓库
        BillTOT      = 22, // 跨月废单
        DecAccumPoints = 23, // 积分减免
        RePrint      = 24   // 补打小票
    }
    
    public enum RoundStyle
    {
        None   = 0,
        All    = 1,
        Left   = 2,
        Right  = 3,
        Top    = 4,
        Bottom = 5

    }

    /// <summary>
    /// Numbering starts at 1, so an unassigned TextAlign field holds 0, which matches no member.
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// 左对齐
        /// </summary>
        Left = 1,
        /// <summary>
        /// 居中
        /// </summary>
        Center = 2,
        /// <summary>
        /// 右对齐
        /// </summary>
        Right = 3,
    }
}
