/*
 * Carries one item's number, sale quantity, price and money, plus pay-way and sell-way strings and
 * a pay count, as simple mutable properties.
 */
namespace iShop4POS.MODEL
{
    public class TempModel
    {
        private string _itemNo = "";
        public string Item_NO
        {
            get { return _itemNo; }
            set { _itemNo = value; }
        }
        /// <summary>
        /// Numbers start at 0 and strings empty, so a fresh instance has no nulls; Sale_Money is
        /// stored as given, not computed from Sale_Qty and Sale_Price.
        /// </summary>
        private decimal _saleQty = 0;
        public decimal Sale_Qty
        {
            get { return _saleQty; }
            set { _saleQty = value; }
        }

        private decimal _salePrice = 0;
        public decimal Sale_Price
        {
            get { return _salePrice; }
            set { _salePrice = value; }
        }
        private decimal _saleMoney = 0;
        public decimal Sale_Money
        {
            get { return _saleMoney; }
            set { _saleMoney = value; }
        }

        private string _payWay = "";
        public string PayWay
        {
            get { return _payWay; }
            set { _payWay = value; }
        }

        private string _sellWay = "";
        public string SellWay
        {
            get { return _sellWay; }
            set { _sellWay = value; }
        }

        /// <summary>
        /// An int with no lower bound check.
        /// </summary>
        private int _payCount = 0;
        public int PayCount
        {
            get { return _payCount; }
            set { _payCount = value; }
        }


    }
}
