using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS;
using iShop4POS.MODEL;
using Xunit;

namespace iShop4POS.Tests
{
    /// <summary>
    /// Jobs on the sale screen, on a till filled by the data download from the stand-in.
    /// </summary>
    public class SaleTests : IDisposable
    {
        private readonly FrmMain _main;

        public SaleTests()
        {
            TestStore.Reset();
            TestStore.Download(true);
            Ui.Unanswered.Clear();
            _main = Ui.OpenMain("1001");
        }

        public void Dispose()
        {
            Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow").Clear();
            _main.Dispose();
        }

        private List<t_rm_saleflow> Lines
        {
            get { return Ui.Field<List<t_rm_saleflow>>(_main, "_listSaleFlow"); }
        }

        [Fact]
        public void ItemCodeAndEnter_AddsALine_CanRemovesIt()
        {
            t_rm_saleflow item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, FirstItem(), 1, false, RetailGlobal.VipPriceType);
            Ui.Type(_main, item.item_no, Keys.Enter);
            Assert.Empty(Ui.Unanswered);
            Assert.Single(Lines);
            Assert.Equal(item.item_no, Lines[0].item_no);
            Assert.Equal(item.sale_price, Lines[0].sale_price);
            Assert.Equal(item.sale_price, Ui.Call<decimal>(_main, "GetTotalAmt"));

            Ui.Type(_main, "u");      // "can" sits on the key u
            Assert.Empty(Lines);
        }

        private static string FirstItem()
        {
            return RetailGlobal.Bll.dbPosItem.GetSingle("select item_no from t_bd_item_info where measure_flag not in ('1','2') or measure_flag is null order by item_no limit 1").ToString().Trim();
        }
    }
}
