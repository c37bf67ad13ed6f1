// 后台 PosService 的 SOAP 客户端代理（同步方法）
namespace iShop4POS.WebServicePosInfo {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Every call goes through the inherited Invoke, which blocks the calling thread until the
    /// reply arrives or the inherited Timeout elapses; a SOAP fault surfaces as SoapException and a
    /// network failure as WebException, and no method here catches either.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PosServiceSoap", Namespace="http://pos-sync.example/")]
    public class PosService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The constructor sets nothing, so Url, Timeout and credentials keep the base-class values
        /// until the caller assigns them; the endpoint is only whatever Url the caller sets before
        /// the first call.
        /// </summary>
        public PosService() {
        }
        
        /// <summary>
        /// The attribute supplies the SOAPAction header and, with Literal use and Wrapped style,
        /// sends one request element named after the method in the service namespace, holding one
        /// child per argument named after the C# parameter, so renaming a parameter changes what
        /// the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/TestConnection", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TestConnection() {
            // The string passed to Invoke must equal this C# method's name, because Invoke uses it
            // to find the method's attribute and signature; the reply is discarded, so returning
            // without an exception is the only sign of success.
            this.Invoke("TestConnection", new object[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetServerTime", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetServerTime() {
            // Invoke deserializes the reply by this method's declared return type, so results[0]
            // already holds a boxed DateTime and the cast only unboxes it.
            object[] results = this.Invoke("GetServerTime", new object[0]);
            return ((System.DateTime)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetDicSerTime", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetDicSerTime() {
            // The DataTable arrives with its own schema inside the reply, so its column set comes
            // from the server, not from this proxy.
            object[] results = this.Invoke("GetDicSerTime", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetPosList", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetPosList() {
            // Like GetDicSerTime this sends an empty argument array; only the operation name, not
            // any argument, selects what the server returns.
            object[] results = this.Invoke("GetPosList", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetBranchList", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetBranchList() {
            // Takes no arguments, so the request body is the bare GetBranchList wrapper element
            // and any filtering can happen only on the server.
            object[] results = this.Invoke("GetBranchList", new object[0]);
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetOtherPosMac", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetOtherPosMac(string posId, string posMac) {
            // Arguments go out in array order, which must match the parameter order of this
            // method, because Invoke pairs array items with the declared parameters by position.
            object[] results = this.Invoke("GetOtherPosMac", new object[] {
                        posId,
                        posMac});
            // A cast to string never throws, and a null element passes through as null.
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/UpdatePosMac", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePosMac(string branchNo, string posId, string posMac) {
            // branchNo, posId and posMac are sent as three string elements in that order.
            object[] results = this.Invoke("UpdatePosMac", new object[] {
                        branchNo,
                        posId,
                        posMac});
            // The bool comes back boxed in results[0]; Invoke already built it as a bool from the
            // declared return type, so the cast only unboxes.
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetPosVersion", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPosVersion(string fileName) {
            // fileName is the only argument, wrapped in a one-element object array; the server's
            // string reply is returned unchanged.
            object[] results = this.Invoke("GetPosVersion", new object[] {
                        fileName});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetMacAddr", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetMacAddr(string branchNo, string posId, string macAddr) {
            // Sends three strings in the order branchNo, posId, macAddr; swapping two same-typed
            // arguments at a call site still compiles but sends each value under the other's
            // element name.
            object[] results = this.Invoke("GetMacAddr", new object[] {
                        branchNo,
                        posId,
                        macAddr});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/PosLogin", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PosLogin(string branchNo, string posId, string operId) {
            // operId is the third array element, matching its place in the signature; the bool is
            // the whole outcome, with no message returned beside it.
            object[] results = this.Invoke("PosLogin", new object[] {
                        branchNo,
                        posId,
                        operId});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// retMsg is a ref parameter, so its current value is sent as the fourth request element
        /// and a new value is read back from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/CheckPosInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long CheckPosInfo(string branchNo, string posId, string posMac, ref string retMsg) {
            object[] results = this.Invoke("CheckPosInfo", new object[] {
                        branchNo,
                        posId,
                        posMac,
                        retMsg});
            // Invoke returns the return value first and then each ref value, so results[1] is the
            // new retMsg; it is assigned before the long at results[0] is returned, and an
            // exception in Invoke leaves retMsg untouched.
            retMsg = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetListSaleFlow", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetListSaleFlow(string storeNo, string flowNo) {
            // storeNo and flowNo are sent as elements with those names; the rows and columns of
            // the returned table come entirely from the server reply.
            object[] results = this.Invoke("GetListSaleFlow", new object[] {
                        storeNo,
                        flowNo});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetListPayFlow", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetListPayFlow(string storeNo, string flowNo) {
            // Same argument shape as GetListSaleFlow, but with its own SOAPAction and wrapper
            // element, so the server routes it to a different operation.
            object[] results = this.Invoke("GetListPayFlow", new object[] {
                        storeNo,
                        flowNo});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetHistoryFlowNo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string where) {
            // bMaxOrMin is serialized as an xsd boolean ahead of branchNo and where; the where
            // text goes out as an ordinary string element, with XML escaping applied by the
            // serializer.
            object[] results = this.Invoke("GetHistoryFlowNo", new object[] {
                        bMaxOrMin,
                        branchNo,
                        where});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetBillSaleAmt", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetBillSaleAmt(string branchNo, string flowNo) {
            // The decimal carries the server's value at full precision; this method applies no
            // rounding.
            object[] results = this.Invoke("GetBillSaleAmt", new object[] {
                        branchNo,
                        flowNo});
            return ((decimal)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetItemDaysum", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetItemDaysum(string branchNo, string itemNo) {
            // Takes branchNo and itemNo and unboxes a decimal, so fractional values keep their
            // exact decimal digits rather than passing through double.
            object[] results = this.Invoke("GetItemDaysum", new object[] {
                        branchNo,
                        itemNo});
            return ((decimal)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipIDByOther", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVipIDByOther(string strInput, bool isSav) {
            // isSav goes out as a boolean element after strInput; the string reply is returned as
            // given, so callers may receive null.
            object[] results = this.Invoke("GetVipIDByOther", new object[] {
                        strInput,
                        isSav});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipListByOther", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetVipListByOther(string strInput, bool isSav) {
            // Sends the same two arguments as GetVipIDByOther but is a separate operation that
            // returns a whole table instead of one string.
            object[] results = this.Invoke("GetVipListByOther", new object[] {
                        strInput,
                        isSav});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipTypeInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetVipTypeInfo(string strType) {
            // strType is the single argument; the proxy returns the reply table without any check
            // on its rows or columns.
            object[] results = this.Invoke("GetVipTypeInfo", new object[] {
                        strType});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipCardInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetVipCardInfo(string cardNo) {
            // Sends cardNo alone; GetVipInfo takes the same argument but calls a different
            // operation and deserializes into t_rm_vip_info instead of a DataTable.
            object[] results = this.Invoke("GetVipCardInfo", new object[] {
                        cardNo});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public t_rm_vip_info GetVipInfo(string cardNo) {
            // Invoke builds the t_rm_vip_info from the reply through XmlSerializer, filling its
            // public members by element name, so the cast only changes the static type.
            object[] results = this.Invoke("GetVipInfo", new object[] {
                        cardNo});
            return ((t_rm_vip_info)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipCardData", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public t_rm_vip_info GetVipCardData(string cardNo, string vipAccDctType) {
            // cardNo and vipAccDctType are sent in that order, and the result is deserialized into
            // the same t_rm_vip_info type as GetVipInfo.
            object[] results = this.Invoke("GetVipCardData", new object[] {
                        cardNo,
                        vipAccDctType});
            return ((t_rm_vip_info)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/UpdateVipInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateVipInfo(string cardId, string cardNo, string cardType, decimal remainAcc, decimal decNum, string branchNo, string operId) {
            // Seven arguments are sent in signature order; remainAcc and decNum are decimals
            // written in the invariant XML form with a dot separator, whatever the machine's
            // regional settings.
            object[] results = this.Invoke("UpdateVipInfo", new object[] {
                        cardId,
                        cardNo,
                        cardType,
                        remainAcc,
                        decNum,
                        branchNo,
                        operId});
            // The bool is all the caller gets back; a failure on the wire throws instead of
            // returning false.
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipListByCardNo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetVipListByCardNo(string cardNo) {
            // Same argument as GetVipCardInfo but a different operation; both return a DataTable
            // whose layout comes from the server.
            object[] results = this.Invoke("GetVipListByCardNo", new object[] {
                        cardNo});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetGiftInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public t_rm_gift_certificate GetGiftInfo(string giftNo) {
            // giftNo is the single argument, and the reply is deserialized straight into
            // t_rm_gift_certificate, whose public members are filled from matching element names.
            object[] results = this.Invoke("GetGiftInfo", new object[] {
                        giftNo});
            return ((t_rm_gift_certificate)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SavCardAddAmtByRMB", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SavCardAddAmtByRMB(string storeNo, string cashierNO, string shiftNumber, string sheetNo, string cardId, string cardNo, decimal addAmt, string strRemainAmt, decimal payAmt) {
            // Nine arguments are sent in signature order, mixing strings and decimals;
            // strRemainAmt is a string while addAmt and payAmt are decimals, so its text goes out
            // exactly as the caller formatted it.
            object[] results = this.Invoke("SavCardAddAmtByRMB", new object[] {
                        storeNo,
                        cashierNO,
                        shiftNumber,
                        sheetNo,
                        cardId,
                        cardNo,
                        addAmt,
                        strRemainAmt,
                        payAmt});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SavCardPlusAmt", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal SavCardPlusAmt(string branchNo, string cardId, string cardNo, string password, decimal payAmt, bool bPayNeedPass, string flowNO, string cashierNo, bool bIsStudy, System.Data.DataTable dtTendVipInfo, ref string mess) {
            // Eleven arguments are sent in signature order, including a whole DataTable that is
            // serialized with its schema into the request; mess goes last as its current ref
            // value.
            object[] results = this.Invoke("SavCardPlusAmt", new object[] {
                        branchNo,
                        cardId,
                        cardNo,
                        password,
                        payAmt,
                        bPayNeedPass,
                        flowNO,
                        cashierNo,
                        bIsStudy,
                        dtTendVipInfo,
                        mess});
            // results[1] replaces the caller's mess, and then the decimal at results[0] is unboxed
            // and returned.
            mess = ((string)(results[1]));
            return ((decimal)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SavCardAddAmt", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal SavCardAddAmt(string branchNo, string cardId, string cardNo, decimal addAmt, string flowNO, string cashierN0, bool bIsStudy, ref string mess) {
            // The parameter is spelled cashierN0 with a zero, and under Wrapped style that
            // spelling is the element name on the wire, so changing it here alone would change the
            // request.
            object[] results = this.Invoke("SavCardAddAmt", new object[] {
                        branchNo,
                        cardId,
                        cardNo,
                        addAmt,
                        flowNO,
                        cashierN0,
                        bIsStudy,
                        mess});
            // mess is refreshed from results[1] before the decimal result is unboxed; a reply of
            // 150.00 plus a message text sets mess to that text and returns 150.00.
            mess = ((string)(results[1]));
            return ((decimal)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SavCardUpdatePass", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SavCardUpdatePass(string cardNo, string cardId, string oldPass, string newPass, ref string mess) {
            // cardNo comes before cardId here, the reverse of SavCardPlusAmt, so callers must
            // follow this method's own order; oldPass and newPass go out as plain string elements.
            object[] results = this.Invoke("SavCardUpdatePass", new object[] {
                        cardNo,
                        cardId,
                        oldPass,
                        newPass,
                        mess});
            // mess takes the reply's second value before the bool at results[0] is returned, so
            // the caller can read the message even when the result is false.
            mess = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetVipCurConsumeAcc", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetVipCurConsumeAcc(System.Data.DataSet dataset, bool isStore) {
            // A whole DataSet is serialized into the request together with isStore, so the request
            // body grows with the DataSet's contents.
            object[] results = this.Invoke("GetVipCurConsumeAcc", new object[] {
                        dataset,
                        isStore});
            return ((decimal)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/InserGoodsFlow", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int InserGoodsFlow(System.Data.DataTable dtVipGood, string branchNo, string card_id, string operId, decimal adAcc) {
            // The operation is spelled InserGoodsFlow in the SOAPAction, the wrapper element and
            // the Invoke string, so all three must change together; the int reply is unboxed from
            // results[0].
            object[] results = this.Invoke("InserGoodsFlow", new object[] {
                        dtVipGood,
                        branchNo,
                        card_id,
                        operId,
                        adAcc});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/UpdateComFlag", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateComFlag(string cardId) {
            // cardId is the only argument and a bool comes back; the proxy keeps no state between
            // this call and GetOneVipComflag.
            object[] results = this.Invoke("UpdateComFlag", new object[] {
                        cardId});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetOneVipComflag", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetOneVipComflag(string cardId) {
            // Comflag has a lower-case f here, unlike UpdateComFlag, and the Invoke string repeats
            // this exact spelling.
            object[] results = this.Invoke("GetOneVipComflag", new object[] {
                        cardId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/CheckVipCardId", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckVipCardId(string cardId) {
            // Sends cardId and unboxes the bool reply; a transport failure throws rather than
            // yielding false, so false comes only from the server.
            object[] results = this.Invoke("CheckVipCardId", new object[] {
                        cardId});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetItemSupSaleWay", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetItemSupSaleWay(string branchNo, string itemNo) {
            // Sends branchNo then itemNo, the same pair GetItemStockQty sends, and returns the
            // reply as a string.
            object[] results = this.Invoke("GetItemSupSaleWay", new object[] {
                        branchNo,
                        itemNo});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetItemStockQty", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetItemStockQty(string branchNo, string itemNo) {
            // The decimal comes back unboxed at the server's full precision; the proxy applies no
            // rounding or unit change.
            object[] results = this.Invoke("GetItemStockQty", new object[] {
                        branchNo,
                        itemNo});
            return ((decimal)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetStockQuery", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetStockQuery(string itemNo, string subNo, string branchNO, string clsNo, string ppNo) {
            // Five string filters are sent in this order: itemNo, subNo, branchNO, clsNo, ppNo;
            // since all are strings, a misordered call still compiles and sends values under the
            // wrong element names.
            object[] results = this.Invoke("GetStockQuery", new object[] {
                        itemNo,
                        subNo,
                        branchNO,
                        clsNo,
                        ppNo});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SetCashierPwd", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetCashierPwd(string cashierId, string nPwd) {
            // cashierId and nPwd go out as plain string elements, and the int reply is returned
            // unchanged for the caller to interpret.
            object[] results = this.Invoke("SetCashierPwd", new object[] {
                        cashierId,
                        nPwd});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/CheckVipExistByCardNo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CheckVipExistByCardNo(string cardNo, bool isSav) {
            // Unlike CheckVipCardId this returns an int, which the proxy passes through unchanged.
            object[] results = this.Invoke("CheckVipExistByCardNo", new object[] {
                        cardNo,
                        isSav});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/CheckVipExistByOther", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CheckVipExistByOther(string strInput, bool isSav) {
            // Same argument shape as CheckVipExistByCardNo, with strInput in place of cardNo, and
            // the int is returned the same way.
            object[] results = this.Invoke("CheckVipExistByOther", new object[] {
                        strInput,
                        isSav});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/UpdateGiftInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateGiftInfo(string branchNo, string flowNo, string payOper, string giftcertNo, bool isCertUse) {
            // isCertUse is the last element and is sent as an xsd boolean; the four strings before
            // it keep their signature order.
            object[] results = this.Invoke("UpdateGiftInfo", new object[] {
                        branchNo,
                        flowNo,
                        payOper,
                        giftcertNo,
                        isCertUse});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SaveFJYBill", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveFJYBill(System.Data.DataTable dt) {
            // The DataTable is serialized whole, schema and rows, into the request; a DataTable
            // with no TableName cannot be XML-serialized, so Invoke throws before anything is
            // sent.
            object[] results = this.Invoke("SaveFJYBill", new object[] {
                        dt});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/IsExistItemSn", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsExistItemSn(string itemNo, string snNo) {
            // itemNo and snNo are sent in that order and the bool reply is unboxed; the proxy
            // keeps no record of earlier answers.
            object[] results = this.Invoke("IsExistItemSn", new object[] {
                        itemNo,
                        snNo});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetTendVipInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetTendVipInfo(string cardId) {
            // Takes cardId and returns a DataTable, the same type as the dtTendVipInfo parameter
            // of SavCardPlusAmt.
            object[] results = this.Invoke("GetTendVipInfo", new object[] {
                        cardId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetListVipCard", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetListVipCard(string cardNo, bool isSave, string vipAccDctType) {
            // cardNo, isSave and vipAccDctType are sent in that order; this parameter is spelled
            // isSave while other methods use isSav, and each spelling is its own element name.
            object[] results = this.Invoke("GetListVipCard", new object[] {
                        cardNo,
                        isSave,
                        vipAccDctType});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetSingleVipCard", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetSingleVipCard(string cardNo, bool isSave, string vipAccDctType) {
            // Same argument list as GetListVipCard; only the operation name differs, so the server
            // decides how the two results differ.
            object[] results = this.Invoke("GetSingleVipCard", new object[] {
                        cardNo,
                        isSave,
                        vipAccDctType});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetGoodsByVip", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetGoodsByVip(string branchNo, decimal vipNum) {
            // vipNum is a decimal sent in the invariant XML form, so 1234.5 goes out as 1234.5
            // whatever the local decimal separator.
            object[] results = this.Invoke("GetGoodsByVip", new object[] {
                        branchNo,
                        vipNum});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/SavePosCusOrder", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SavePosCusOrder(System.Data.DataSet ds) {
            // The whole DataSet, with every table it holds and its schema, is serialized into one
            // request, and a single bool reports the outcome.
            object[] results = this.Invoke("SavePosCusOrder", new object[] {
                        ds});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetPosCusOrder", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetPosCusOrder(string flow_no) {
            // flow_no keeps its underscore as the element name, unlike the camel-case flowNo used
            // elsewhere in this proxy.
            object[] results = this.Invoke("GetPosCusOrder", new object[] {
                        flow_no});
            return ((System.Data.DataTable)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/ReturnPosCusOrder", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReturnPosCusOrder(string newFlowNo, string oldFlowNo, string branchNo, string operId, string counterNo, string saleMan) {
            // Six strings are sent in signature order, newFlowNo first and oldFlowNo second;
            // UpdateCusOrder takes the same two names in the same positions.
            object[] results = this.Invoke("ReturnPosCusOrder", new object[] {
                        newFlowNo,
                        oldFlowNo,
                        branchNo,
                        operId,
                        counterNo,
                        saleMan});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/UpdateCusOrder", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, System.DateTime outDate) {
            // outDate is serialized as an xsd dateTime whose written form depends on its Kind, so
            // a Local value and an Unspecified value with the same clock time are sent
            // differently.
            object[] results = this.Invoke("UpdateCusOrder", new object[] {
                        newFlowNo,
                        oldFlowNo,
                        outDate});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetPayCash", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPayCash(string branchNo, string cashierId, System.DateTime dtFrom, System.DateTime dtTo) {
            // dtFrom and dtTo are sent as two dateTime elements after the two strings; the reply
            // is a whole DataSet, which can hold several tables, rather than a single DataTable.
            object[] results = this.Invoke("GetPayCash", new object[] {
                        branchNo,
                        cashierId,
                        dtFrom,
                        dtTo});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/LockRegister", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LockRegister(string operType, string macAddr, string ipAddr) {
            // operType, macAddr and ipAddr go out as strings in that order; the string reply is
            // returned as deserialized, so null can come back and is not turned into anything
            // else.
            object[] results = this.Invoke("LockRegister", new object[] {
                        operType,
                        macAddr,
                        ipAddr});
            return ((string)(results[0]));
        }
    }
}
