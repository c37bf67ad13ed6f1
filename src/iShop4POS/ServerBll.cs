/*
 * Wraps the back-office web services for the POS client. Most public methods create a new
 * PosService or DownloadService proxy, point it at the address from GetWebUrl (ServerUrl plus a
 * service path held in RetailGlobal), make one remote call and return the result. ServerUrl must
 * be set first, because until then GetWebUrl throws and every remote call fails. TestConnection,
 * GetServerTime and GetDicSerTime catch every error, store the message in RetailGlobal.ErrMsg and
 * return false or null. IsExistItemSn reports failure through its ref message, and the other
 * methods rethrow to the caller. GetListVipCard and GetSingleVipCard check the server with
 * TestConnection and fall back to the local RetailGlobal.Bll when it cannot be reached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 连接服务器业务处理类
    /// </summary>
    public class ServerBll
    {
        #region 成员变量

        /// <summary>
        /// Starts as an empty string, so GetWebUrl throws on every call until ServerUrl is
        /// assigned; the value becomes the prefix of every service address.
        /// </summary>
        private string _serverUrl = string.Empty;

        #endregion

        #region 公共基本方法

        /// <summary>
        /// 连接服务器数据库地址
        /// </summary>
        public string ServerUrl
        {
            set
            {
                // Stored as given with no validation; an empty value is only caught later, at call
                // time, by GetWebUrl.
                _serverUrl = value;
            }
            get
            {
                return _serverUrl;
            }
        }

        /// <summary>
        /// 测试后台正常连接
        /// </summary>
        public bool TestConnection()
        {
            // Success means only that the remote TestConnection call returned without an
            // exception. An empty ServerUrl, a bad address or a timeout all end in the catch,
            // which leaves the message in RetailGlobal.ErrMsg and returns false. GetListVipCard
            // and GetSingleVipCard use this as their online check, which costs one extra round
            // trip.
            try
            {
                iShop4POS.WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);
                posServer.TestConnection();

                return true;
            }
            catch (Exception ex)
            {
                iShop4POS.RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + ex.Message;

                return false;
            }
        }

        /// <summary>
        /// 获取后台服务器当前时间
        /// </summary> 
        public DateTime? GetServerTime()
        {
            // Any failure returns null instead of throwing, with the reason left in
            // RetailGlobal.ErrMsg, so callers must check HasValue before using the time.
            try
            {
                iShop4POS.WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);
                DateTime serverTime = posServer.GetServerTime();
                return serverTime;
            }
            catch (Exception ex)
            {
                iShop4POS.RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + ex.Message;

                return null;
            }

        }

        /// <summary>
        /// 获取后台服务器当前时间,返回Dictonary
        /// </summary> 
        public Dictionary<string, DateTime> GetDicSerTime()
        {
            Dictionary<string, DateTime> dic = null;
            try
            {
                // The dictionary is built inside the try, so a failure partway through never
                // reaches the caller as a partly filled result; null is returned instead.
                dic = new Dictionary<string, DateTime>();

                iShop4POS.WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);
                DataTable dt = posServer.GetDicSerTime();
                // The first column of each row becomes the key and the second is parsed as a
                // DateTime. An empty table gives an empty dictionary. A repeated key makes Add
                // throw, and so does a cell Convert.ToDateTime cannot parse; either case lands in
                // the catch and returns null.
                foreach (DataRow dr in dt.Rows)
                {
                    dic.Add(dr[0].ToString(), Convert.ToDateTime(dr[1].ToString()));
                }
                return dic;
            }
            catch (Exception ex)
            {
                iShop4POS.RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + ex.Message;

                return null;
            }

        }

        /// <summary>
        /// 取得后台POS机列表
        /// </summary>
        /// <returns>POS机列表</returns>
        public DataTable GetPosList()
        {
            // Each call builds its own proxy and disposes it in finally, whether or not the call
            // succeeds. Errors, including the empty-address exception from GetWebUrl, go back to
            // the caller rather than into ErrMsg.
            WebServicePosInfo.PosService poiServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                poiServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return poiServer.GetPosList();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                poiServer.Dispose();
            }
        }

        /// <summary>
        /// 取得后台机构表列表
        /// </summary>
        public DataTable GetBranchList()
        {
            // The branch table comes straight from the service with no local caching, so every
            // call costs one round trip and throws when offline.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetBranchList();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 得到同机构下其他POS的MAC地址
        /// </summary>
        public string GetOtherPosMac(string posId, string posMac)
        {
            // posId and posMac are forwarded unchanged; the returned string is whatever the
            // service produces and is not interpreted here.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetOtherPosMac(posId, posMac);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 更新pos机Mac地址
        /// </summary>
        public bool UpdatePosMac(string branchNo, string posId, string posMac)
        {
            // The boolean is the service's own answer. A false return means the service reported
            // no update, while a network failure throws instead, so callers must handle both
            // outcomes.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.UpdatePosMac(branchNo, posId, posMac);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 获取版本表文件名
        /// </summary>
        /// <returns>版本表文件名</returns>
        public string GetPosVersion(string fileName)
        {
            // fileName goes to the service as given; no path or extension handling is done
            // locally.
            WebServicePosInfo.PosService poiServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                poiServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return poiServer.GetPosVersion(fileName);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                poiServer.Dispose();
            }
        }

        /// <summary>
        /// 取得POS机的MAC地址
        /// </summary>
        /// <returns>Pos机的MAC地址</returns>
        public DataTable GetMacAddr(string branchNo, string posId, string macAddr)
        {
            // All three keys are forwarded unchanged, and the table is returned as the service
            // builds it.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetMacAddr(branchNo, posId, macAddr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// Pos机上班
        /// </summary>
        /// <returns>正常返回true</returns>
        public bool PosLogin(string branchNo, string posId, string operId)
        {
            // A failed login on the server can come back as false, while a connection failure
            // throws, so the two cases reach the caller by different routes.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.PosLogin(branchNo, posId, operId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 检查Pos机的有效性
        /// </summary>
        /// <returns>==0 存在  ==1 不存在 ==2 注册超过数量</returns>
        public long CheckPosInfo(string branchNo, string posId, string posMac, ref string retMsg)
        {
            // The long code and retMsg come from the service. retMsg is passed by ref straight
            // through to the proxy, so any message the service sets becomes visible to the caller.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.CheckPosInfo(branchNo, posId, posMac, ref retMsg);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {

                posServer.Dispose();
            }
        }
        /// <summary>
        /// 更新商品标志
        /// </summary>
        /// <returns>true 成功，false :不成功</returns>
        public bool UpdateItemFlag()
        {
            // Uses the download service rather than the POS service, so its address is built from
            // RetailGlobal.WebDownloadServicePath.
            WebServiceDownload.DownloadService iserver = new iShop4POS.WebServiceDownload.DownloadService();

            try
            {
                iserver.Url = this.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                // Two seconds, so an unreachable server makes this throw quickly instead of
                // waiting out the proxy's default timeout.
                iserver.Timeout = 2000;
                return iserver.UpdateItemFlag();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                iserver.Dispose();
            }
        }

        /// <summary>
        /// 检查下载数据库和POS数据库的操作是否一致
        /// </summary>
        /// <param name="branchNo">机构</param>
        /// <returns>true 一致，false 不一致</returns>
        public bool CheckDataSame(string branchNo)
        {
            // Compares a check record on the server (a count and an average) with the one read
            // from the local database through RetailGlobal.Bll.
            WebServiceDownload.DownloadService iserver = new iShop4POS.WebServiceDownload.DownloadService();
            iShop4POS.WebServiceDownload.t_sys_chk_value srvCheckValue;
            iShop4POS.MODEL.t_sys_chk_value posCheckValue;
            try
            {
                iserver.Url = this.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                // Five seconds, longer than the two used by UpdateItemFlag; a timeout throws out
                // of this method.
                iserver.Timeout = 5000;
                srvCheckValue = iserver.GetCheckValue(branchNo);
                // A missing server record or a missing local record counts as consistent; the
                // method returns false only when both exist and differ.
                if (srvCheckValue != null)
                {
                    posCheckValue = RetailGlobal.Bll.GetCheckValue();
                    if (posCheckValue != null)
                    {
                        // The counts must match exactly, and the averages are compared as strings
                        // rounded to four decimals. For example, 12.34567 and 12.34571 both format
                        // as "12.3457" and count as equal, while 12.3456 and 12.3457 differ.
                        if ((posCheckValue.chkCount != srvCheckValue.chkCount) || posCheckValue.chkAvg.ToString("0.0000") != srvCheckValue.chkAvg.ToString("0.0000"))
                        {
                            return false;
                        }
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                iserver.Dispose();
            }
        }

        /// <summary>
        /// 检查店内资料是否修改
        /// </summary>
        /// <returns>true</returns>
        public bool CheckDataModified(string branchNo, string posId)
        {
            WebServiceDownload.DownloadService iserver = new iShop4POS.WebServiceDownload.DownloadService();

            try
            {
                iserver.Url = this.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                iserver.Timeout = 2000;
                return true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                iserver.Dispose();
            }
        }
        
        /// <summary>
        /// 取得小票的销售商品明细
        /// </summary>
        /// <returns>的销售商品明细集</returns>
        public DataTable GetListSaleFlow(string storeNo, string flowNo)
        {
            // Takes the same store and flow number pair as GetListPayFlow, so a caller rebuilding
            // a ticket passes identical arguments to both.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetListSaleFlow(storeNo, flowNo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得小票的付款方式明细
        /// </summary>
        /// <returns>退货的付款方式明细集</returns>
        public DataTable GetListPayFlow(string storeNo, string flowNo)
        {
            // Returns the payment lines for the ticket identified by storeNo and flowNo; failures
            // throw rather than giving an empty table.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetListPayFlow(storeNo, flowNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得最大或者最小流水号
        /// </summary>
        /// <returns>流水号</returns>
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string where)
        {
            // bMaxOrMin picks which end of the range is wanted, and the where string is passed to
            // the service untouched, so its syntax is whatever the service accepts.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetHistoryFlowNo(bMaxOrMin, branchNo, where);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得流水单销售金额
        /// </summary>
        /// <returns>销售金额</returns>
        public decimal GetBillSaleAmt(string branchNo, string flowNo)
        {
            // Because failures throw instead of returning zero, a zero result is a real value from
            // the server.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetBillSaleAmt(branchNo, flowNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得小票的商品的当日销售
        /// </summary>
        /// <returns>当日销售</returns>
        public decimal GetItemDaysum(string branchNo, string itemNo)
        {
            // The daily figure is read live from the server each time; nothing is cached, and an
            // offline call throws.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);
                return posServer.GetItemDaysum(branchNo, itemNo);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得会员得会员ID
        /// </summary>
        /// <param name="strInput">其他查找条件</param>
        /// <returns>会员ID</returns>
        public string GetVipIDByOther(string strInput, bool isSav)
        {
            // strInput and isSav are forwarded as given; the same pair is also accepted by
            // GetVipListByOther and CheckVipExistByOther.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipIDByOther(strInput, isSav);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得会员列表
        /// </summary>
        /// <returns>会员列表</returns>
        public DataTable GetVipListByOther(string strInput, bool isSav)
        {
            // Returns every match for strInput from the service, while GetVipIDByOther returns a
            // single ID for the same input.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipListByOther(strInput, isSav);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 根据会员类型号获取会员类型名
        /// </summary>
        /// <returns>会员类型名</returns>
        public DataTable GetVipTypeInfo(string strType)
        {
            // strType is sent as is, and the result is a table rather than a single name, so
            // callers read the name from its rows.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipTypeInfo(strType);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得优惠券的会员卡信息
        /// </summary>
        /// <returns>会员卡列表</returns>
        public DataTable GetVipCardInfo(string cardNo)
        {
            // The card number goes to the service unchanged; the returned table's layout is
            // defined by the service.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipCardInfo(cardNo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得会员信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>会员信息数据集</returns>
        public WebServicePosInfo.t_rm_vip_info GetVipInfo(string cardNo)
        {
            // Returns the service proxy's own t_rm_vip_info type, not a local MODEL class, so
            // callers work with the generated type.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipInfo(cardNo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 取得会员卡信息，卡类型为储值卡
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>会员信息数据集</returns>
        public WebServicePosInfo.t_rm_vip_info GetVipCardData(string cardNo, string vipAccDctType)
        {
            // Like GetVipInfo, but also passes vipAccDctType so the service can filter by card
            // type.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipCardData(cardNo, vipAccDctType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }
        /// <summary>
        /// 更新会员信息
        /// </summary>
        public bool UpdateVipInfo(string cardId, string cardNo, string cardType, decimal remainAcc, decimal decNum, string branchNo, string operId)
        {
            // remainAcc and decNum are forwarded as given, with no local arithmetic; the new
            // balance is worked out, if at all, on the server.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.UpdateVipInfo(cardId, cardNo, cardType, remainAcc, decNum, branchNo, operId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }
        /// <summary>
        /// 构造卡列表信息
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡列表</returns>
        public DataTable GetVipListByCardNo(string cardNo)
        {
            // Builds no list locally; the table is exactly what the service returns for cardNo.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipListByCardNo(cardNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 得到优惠券信息
        /// </summary>
        /// <param name="giftNo">优惠券卡号</param>
        public WebServicePosInfo.t_rm_gift_certificate GetGiftInfo(string giftNo)
        {
            // Returns the service's t_rm_gift_certificate proxy object for giftNo, and throws when
            // the server cannot be reached.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetGiftInfo(giftNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 保存卡充值记录
        /// </summary>
        /// <param name="storeNo">门店编号</param>
        /// <param name="cashierNO">收银机</param>
        /// <param name="shiftNumber">班次</param>
        /// <param name="sheetNo">小票号</param>
        /// <param name="cardId">卡ID</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="addAmt">发生额</param>
        /// <param name="payAmt">付款额</param>
        public bool SavCardAddAmtByRMB(string storeNo, string cashierNO, string shiftNumber, string sheetNo, string cardId, string cardNo, decimal addAmt, string strRemainAmt, decimal payAmt)
        {
            // addAmt and payAmt travel as decimals, but the remaining balance travels as the
            // string strRemainAmt, so its formatting is up to the caller.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.SavCardAddAmtByRMB(storeNo, cashierNO, shiftNumber, sheetNo, cardId, cardNo, addAmt, strRemainAmt, payAmt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }
        /// <summary>
        /// 充值再消费功能
        /// </summary>
        /// <param name="cardId">CardID</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="password">密码</param>
        /// <param name="payAmt">消费金额</param>
        /// <param name="bPayNeedPass">消费是否需要密码</param>
        /// <returns>返回-1000 卡密码错误，返回正数时 发生额</returns>
        public decimal SavCardPlusAmt(string branchNo, string cardId, string cardNo, string password, decimal payAmt, bool bPayNeedPass, string flowNO, string cashierNo, bool bIsStudy, DataTable dtTendVipInfo, ref string mess)
        {
            // All arguments, including the dtTendVipInfo table and the bIsStudy flag, go to the
            // service unchanged; mess is passed by ref so the service's message reaches the
            // caller.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.SavCardPlusAmt(branchNo, cardId, cardNo, password, payAmt, bPayNeedPass, flowNO, cashierNo, bIsStudy, dtTendVipInfo, ref mess);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }
        /// <summary>
        /// 充值功能
        /// </summary>
        /// <param name="cardId">CardID</param>
        /// <param name="cardNo">卡号</param>
        /// <param name="addAmt">充值金额</param>
        /// <returns>返回充值后的余额</returns>
        public decimal SavCardAddAmt(string branchNo, string cardId, string cardNo, decimal addAmt, string flowNO, string cashierN0, bool bIsStudy, ref string mess)
        {
            // Returns the service's decimal result directly; mess is passed by ref as in
            // SavCardPlusAmt.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.SavCardAddAmt(branchNo, cardId, cardNo, addAmt, flowNO, cashierN0, bIsStudy, ref mess);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }
        /// <summary>
        /// 修改卡密码
        /// </summary>
        /// <param name="cardNo">卡No</param>
        /// <param name="cardId">卡ID</param>
        /// <param name="oldPass">原密码</param>
        /// <param name="newPass">新密码</param>
        /// <param name="mess">错误消息或是备注信息</param>
        /// <returns>返回true 正常更改 false 表示更改不成功 具体原因在mess中</returns>
        public bool SavCardUpdatePass(string cardNo, string cardId, string oldPass, string newPass, ref string mess)
        {

            // Both passwords are passed through unchanged; mess is passed by ref so the caller
            // sees the service's explanation of a false result.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.SavCardUpdatePass(cardNo, cardId, oldPass, newPass, ref mess);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 退货时计算卡的累计消费商品额
        /// </summary>
        /// <param name="dataset">退次小票信息</param>
        /// <param name="isStore">true按门店如退，false  按总部积分</param>
        public decimal GetVipCurConsumeAcc(DataSet dataset, bool isStore)
        {
            // The whole DataSet is sent to the service together with isStore, and the total is
            // calculated there, not locally.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetVipCurConsumeAcc(dataset, isStore);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 会员购物情况登记
        /// </summary>
        public int InserGoodsFlow(DataTable dtVipGood, string branchNo, string card_id, string operId, decimal adAcc)
        {
            // dtVipGood is sent as one table, and the int result is returned as the service gives
            // it.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.InserGoodsFlow(dtVipGood, branchNo, card_id, operId, adAcc);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 更新是否已比对
        /// </summary>
        /// <param name="cardId">会员卡ID</param>
        /// <returns>更新是否成功</returns>
        public bool UpdateComFlag(string cardId)
        {
            // Only cardId is sent; the boolean is the service's report of whether the row was
            // updated.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.UpdateComFlag(cardId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 获取会员顾客购物比对情况
        /// </summary>
        /// <param name="cardId">会员cardId</param>
        /// <returns>会员顾客购物比对情况</returns>
        public string GetOneVipComflag(string cardId)
        {
            // Returns the service's flag string for cardId without any local parsing.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetOneVipComflag(cardId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// olvip_db(VIP表)里面是否存在该卡号对应的记录
        /// </summary>
        /// <param name="cardId">卡号</param>
        /// <returns>true 存在</returns>
        public bool CheckVipCardId(string cardId)
        {
            // A false result means the service found no record, while a connection failure throws,
            // so an offline check never comes back as false.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.CheckVipCardId(cardId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 得到商品的供应商销售方式
        /// </summary>
        public string GetItemSupSaleWay(string branchNo, string itemNo)
        {
            // branchNo and itemNo are forwarded unchanged; the sale-way string is returned exactly
            // as the service sends it.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetItemSupSaleWay(branchNo, itemNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 获取当前门店的商品当前库存
        /// </summary>
        public decimal GetItemStockQty(string branchNo, string itemNo)
        {
            // Live stock from the server for one item in one branch; when offline the call throws
            // rather than returning a local figure.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetItemStockQty(branchNo, itemNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        public DataTable GetStockQuery(string itemNo, string subNo, string branchNO, string clsNo, string ppNo)
        {
            // All five filters, empty or not, are forwarded unchanged; how blanks are treated is
            // up to the service.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetStockQuery(itemNo, subNo, branchNO, clsNo, ppNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 修改收银员密码
        /// </summary>
        public int SetCashierPwd(string cashierId, string nPwd)
        {
            // The new password is sent as given, and the int result comes back unchanged from the
            // service.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.SetCashierPwd(cashierId, nPwd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 检查卡号是否存在
        /// </summary>
        /// <param name="isSav">储值卡方式</param>
        /// <returns> 1 存在 -1不存在</returns>
        public int CheckVipExistByCardNo(string cardNo, bool isSav)
        {
            // Returns the service's int code unchanged; the mapping of values to meanings in the
            // summary comes from the service.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.CheckVipExistByCardNo(cardNo, isSav);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 根据以下条件 检查卡号是否存在
        /// </summary>
        /// <param name="strInput">以下条件</param>
        /// <param name="isSav">储值卡方式</param>
        /// <returns> 1 存在 -1不存在</returns>
        public int CheckVipExistByOther(string strInput, bool isSav)
        {
            // Like CheckVipExistByCardNo, but the card is located by strInput, the same input
            // GetVipIDByOther accepts.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.CheckVipExistByOther(strInput, isSav);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 保存使用优惠券信息
        /// </summary>
        /// <param name="branchNo">机构</param>
        /// <param name="flowNo">流水号</param>
        /// <param name="payOper">收银员</param>
        /// <param name="giftcertNo">优惠券卡号</param>
        /// <param name="isCertUse">是否使用优惠券</param>
        /// <returns>保存成功</returns>
        public bool UpdateGiftInfo(string branchNo, string flowNo, string payOper, string giftcertNo, bool isCertUse)
        {
            // isCertUse and the four identifiers are sent as given; the service records the use of
            // the voucher and reports success.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.UpdateGiftInfo(branchNo, flowNo, payOper, giftcertNo, isCertUse);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 保存返券退货数据
        /// </summary>
        public bool SaveFJYBill(DataTable dt)
        {
            // The whole table is sent in one call, so the service receives every row together.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.SaveFJYBill(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 得到Web服务器网址
        /// </summary>
        /// <param name="webPath">Web路径</param>
        /// <returns>Web服务器网址</returns>
        public string GetWebUrl(string webPath)
        {
            // The check is done after trimming, so an address of only spaces counts as empty and
            // throws before any proxy call is made.
            if (SIString.TryStr(_serverUrl).Trim() == string.Empty)
            {
                throw new Exception("服务器地址不能为空！");
            }
            // The address and path are joined as they are, with no separator added: address "A/"
            // and path "B" give "A/B", so the slash must come from one of the two values. Trim
            // only removes whitespace at the outer ends of the joined string.
            return SIString.TryStr(_serverUrl + webPath).Trim();
        }

        /// <summary>
        /// 查询中心库是不是存在该序列号
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="snNo"></param>
        /// <param name="mess"></param>
        public bool IsExistItemSn(string itemNo, string snNo, ref string mess)
        {
            // Unlike most methods here, any failure is caught. The caller then gets false with a
            // prompt in mess, so an empty mess means the false came from the server.
            try
            {
                WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);
                bool bRet = posServer.IsExistItemSn(itemNo, snNo);
                // Cleared on success so a message left over from an earlier call does not look
                // like an offline failure.
                mess = "";
                return bRet;
            }
            catch (Exception)
            {
                // A message is set only on failure; it asks the user whether to keep the serial
                // number, because it could not be checked.
                mess = "断网状态不能判断序列号是否有效！是否确认继续使用该序列号？";
                return false;
            }
        }

        /// <summary>
        /// 获取会员顾客第二条购物积分记录
        /// </summary>
        /// <param name="cardId">会员cardId</param>
        /// <returns>获取会员顾客第二条购物积分记录</returns>
        public DataTable GetTendVipInfo(string cardId)
        {
            // cardId is forwarded unchanged, and the table is returned as the service builds it.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetTendVipInfo(cardId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 返回卡类型列表
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="isSave">true储值卡方式</param>
        /// <param name="vipAccDctType">卡类型</param>
        /// <returns>卡类型列表</returns>
        public DataTable GetListVipCard(string cardNo, bool isSave, string vipAccDctType)
        {
            // Checks the connection first. If that check succeeds but the real call then fails,
            // the exception goes to the caller with no fallback to local data.
            if (TestConnection())
            {
                WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

                try
                {
                    posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                    return posServer.GetListVipCard(cardNo, isSave, vipAccDctType);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    posServer.Dispose();
                }
            }
            else
            {
                // When offline, stored-value lookups (isSave true) return null, and all other
                // lookups are answered from the local database through RetailGlobal.Bll with the
                // same arguments.
                if (isSave == true)
                {
                    return null;
                }
                else
                {
                    return RetailGlobal.Bll.GetListVipCard(cardNo, isSave, vipAccDctType);
                }
            }
        }

        /// <summary>
        /// 返回卡类型列表
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <param name="isSave">true储值卡方式</param>
        /// <param name="vipAccDctType">卡类型</param>
        /// <returns>卡类型列表</returns>
        public DataTable GetSingleVipCard(string cardNo, bool isSave, string vipAccDctType)
        {
            // Same online check and fallback as GetListVipCard, but the online path calls the
            // service's GetSingleVipCard.
            if (TestConnection())
            {
                WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

                try
                {
                    posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                    return posServer.GetSingleVipCard(cardNo, isSave, vipAccDctType);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    posServer.Dispose();
                }
            }
            else
            {
                if (isSave == true)
                {
                    return null;
                }
                else
                {
                    // When offline, the non-stored-value case uses the local GetListVipCard query
                    // with the same three arguments.
                    return RetailGlobal.Bll.GetListVipCard(cardNo, isSave, vipAccDctType);
                }
            }
        }


        /// <summary>
        /// 取得会员商品
        /// </summary>
        public DataTable GetGoodsByVip(string branchNo, decimal vipNum)
        {
            // vipNum is sent as a decimal together with the branch, and the table of goods is
            // produced by the service.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                return posServer.GetGoodsByVip(branchNo, vipNum);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 保存订购单
        /// </summary>
        public bool SavePosCusOrder(DataSet ds)
        {
            // The whole DataSet is sent in one call; the result is the service's boolean, and
            // failures throw.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                bool ret = posServer.SavePosCusOrder(ds);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 获得订购单数据
        /// </summary>
        public DataTable GetPosCusOrder(string flow_no)
        {
            // flow_no selects the order, and the table is passed back exactly as the service
            // returns it.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                DataTable dt = posServer.GetPosCusOrder(flow_no);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }

        /// <summary>
        /// 退回订购单
        /// </summary>
        public bool ReturnPosCusOrder(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan)
        {
            // Both flow numbers and the operator, counter and salesperson values are sent in one
            // call; any failure is rethrown to the caller.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                bool ret = posServer.ReturnPosCusOrder(newFlowNo, oldFlowNo, branchNo, operId, counterNo, saleMan);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新订购单
        /// </summary>
        public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, DateTime outDate)
        {
            // outDate is sent as given with both flow numbers, and the boolean reply is passed
            // back.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                bool ret = posServer.UpdateCusOrder(newFlowNo, oldFlowNo, outDate);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 得到日报表现金额数据
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="cashierId">收银机</param>
        /// <param name="dtFrom">开始时间</param>
        /// <param name="dtTo">结束时间</param>
        public DataSet GetPayCash(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            // The date range is sent as given, with no check that dtFrom comes before dtTo; the
            // whole DataSet is returned.
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                DataSet ds = posServer.GetPayCash(branchNo, cashierId, dtFrom, dtTo);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 异常时锁定机器
        /// </summary>
        public string LockRegister(string operType, string macAddr, string ipAddr)
        {
            // Set to an empty string first, then replaced by the service's reply; if the call
            // throws, nothing is returned because the exception goes to the caller.
            string ret = "";
            WebServicePosInfo.PosService posServer = new iShop4POS.WebServicePosInfo.PosService();

            try
            {
                posServer.Url = this.GetWebUrl(RetailGlobal.WebPosServicePath);

                ret = posServer.LockRegister(operType, macAddr, ipAddr);
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                posServer.Dispose();
            }
        }


        #endregion
    }
}
