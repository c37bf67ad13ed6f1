namespace iShop4POS.WebServiceDownload {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DownloadServiceSoap", Namespace="http://pos-sync.example/")]
    public class DownloadService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetCheckValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateItemFlagOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipPosInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipCashierInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipBranchInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipSysParamOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipBaseCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipItemClsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipItemInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipItemBarCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipItemCombOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipBranchPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipPayMentInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipPromotionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipVipTypeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipVipInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipMailMsgInfoOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public DownloadService() {
            this.Url = global::iShop4POS.Properties.Settings.Default.POS_net_WebServiceDownload_DownloadService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetCheckValueCompletedEventHandler GetCheckValueCompleted;

        public event UpdateItemFlagCompletedEventHandler UpdateItemFlagCompleted;

        public event GetZipPosInfoCompletedEventHandler GetZipPosInfoCompleted;

        public event GetZipCashierInfoCompletedEventHandler GetZipCashierInfoCompleted;

        public event GetZipBranchInfoCompletedEventHandler GetZipBranchInfoCompleted;

        public event GetZipSysParamCompletedEventHandler GetZipSysParamCompleted;

        public event GetZipBaseCodeCompletedEventHandler GetZipBaseCodeCompleted;

        public event GetZipItemClsCompletedEventHandler GetZipItemClsCompleted;

        public event GetZipItemInfoCompletedEventHandler GetZipItemInfoCompleted;

        public event GetZipItemBarCodeCompletedEventHandler GetZipItemBarCodeCompleted;

        public event GetZipItemCombCompletedEventHandler GetZipItemCombCompleted;

        public event GetZipBranchPriceCompletedEventHandler GetZipBranchPriceCompleted;

        public event GetZipPayMentInfoCompletedEventHandler GetZipPayMentInfoCompleted;

        public event GetZipPromotionInfoCompletedEventHandler GetZipPromotionInfoCompleted;

        public event GetZipVipTypeInfoCompletedEventHandler GetZipVipTypeInfoCompleted;

        public event GetZipVipInfoCompletedEventHandler GetZipVipInfoCompleted;

        public event GetZipMailMsgInfoCompletedEventHandler GetZipMailMsgInfoCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetCheckValue", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public t_sys_chk_value GetCheckValue(string branchNo) {
            object[] results = this.Invoke("GetCheckValue", new object[] {
                        branchNo});
            return ((t_sys_chk_value)(results[0]));
        }
        
        public void GetCheckValueAsync(string branchNo) {
            this.GetCheckValueAsync(branchNo, null);
        }
        
        public void GetCheckValueAsync(string branchNo, object userState) {
            if ((this.GetCheckValueOperationCompleted == null)) {
                this.GetCheckValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCheckValueOperationCompleted);
            }
            this.InvokeAsync("GetCheckValue", new object[] {
                        branchNo}, this.GetCheckValueOperationCompleted, userState);
        }
        
        private void OnGetCheckValueOperationCompleted(object arg) {
            if ((this.GetCheckValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCheckValueCompleted(this, new GetCheckValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/UpdateItemFlag", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateItemFlag() {
            object[] results = this.Invoke("UpdateItemFlag", new object[0]);
            return ((bool)(results[0]));
        }
        
        public void UpdateItemFlagAsync() {
            this.UpdateItemFlagAsync(null);
        }
        
        public void UpdateItemFlagAsync(object userState) {
            if ((this.UpdateItemFlagOperationCompleted == null)) {
                this.UpdateItemFlagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateItemFlagOperationCompleted);
            }
            this.InvokeAsync("UpdateItemFlag", new object[0], this.UpdateItemFlagOperationCompleted, userState);
        }
        
        private void OnUpdateItemFlagOperationCompleted(object arg) {
            if ((this.UpdateItemFlagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateItemFlagCompleted(this, new UpdateItemFlagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipPosInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipPosInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipPosInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipPosInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipPosInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipPosInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipPosInfoOperationCompleted == null)) {
                this.GetZipPosInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipPosInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipPosInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipPosInfoOperationCompleted, userState);
        }
        
        private void OnGetZipPosInfoOperationCompleted(object arg) {
            if ((this.GetZipPosInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipPosInfoCompleted(this, new GetZipPosInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipCashierInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipCashierInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipCashierInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipCashierInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipCashierInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipCashierInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipCashierInfoOperationCompleted == null)) {
                this.GetZipCashierInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipCashierInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipCashierInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipCashierInfoOperationCompleted, userState);
        }
        
        private void OnGetZipCashierInfoOperationCompleted(object arg) {
            if ((this.GetZipCashierInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipCashierInfoCompleted(this, new GetZipCashierInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipBranchInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipBranchInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipBranchInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipBranchInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipBranchInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipBranchInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipBranchInfoOperationCompleted == null)) {
                this.GetZipBranchInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipBranchInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipBranchInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipBranchInfoOperationCompleted, userState);
        }
        
        private void OnGetZipBranchInfoOperationCompleted(object arg) {
            if ((this.GetZipBranchInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipBranchInfoCompleted(this, new GetZipBranchInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipSysParam", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipSysParam(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipSysParam", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipSysParamAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipSysParamAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipSysParamAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipSysParamOperationCompleted == null)) {
                this.GetZipSysParamOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipSysParamOperationCompleted);
            }
            this.InvokeAsync("GetZipSysParam", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipSysParamOperationCompleted, userState);
        }
        
        private void OnGetZipSysParamOperationCompleted(object arg) {
            if ((this.GetZipSysParamCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipSysParamCompleted(this, new GetZipSysParamCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipBaseCode", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipBaseCode(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipBaseCode", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipBaseCodeAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipBaseCodeAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipBaseCodeAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipBaseCodeOperationCompleted == null)) {
                this.GetZipBaseCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipBaseCodeOperationCompleted);
            }
            this.InvokeAsync("GetZipBaseCode", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipBaseCodeOperationCompleted, userState);
        }
        
        private void OnGetZipBaseCodeOperationCompleted(object arg) {
            if ((this.GetZipBaseCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipBaseCodeCompleted(this, new GetZipBaseCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipItemCls", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipItemCls(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipItemCls", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipItemClsAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipItemClsAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipItemClsAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipItemClsOperationCompleted == null)) {
                this.GetZipItemClsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipItemClsOperationCompleted);
            }
            this.InvokeAsync("GetZipItemCls", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipItemClsOperationCompleted, userState);
        }
        
        private void OnGetZipItemClsOperationCompleted(object arg) {
            if ((this.GetZipItemClsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipItemClsCompleted(this, new GetZipItemClsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipItemInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipItemInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipItemInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipItemInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipItemInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipItemInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipItemInfoOperationCompleted == null)) {
                this.GetZipItemInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipItemInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipItemInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipItemInfoOperationCompleted, userState);
        }
        
        private void OnGetZipItemInfoOperationCompleted(object arg) {
            if ((this.GetZipItemInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipItemInfoCompleted(this, new GetZipItemInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipItemBarCode", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipItemBarCode(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipItemBarCode", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipItemBarCodeAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipItemBarCodeAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipItemBarCodeAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipItemBarCodeOperationCompleted == null)) {
                this.GetZipItemBarCodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipItemBarCodeOperationCompleted);
            }
            this.InvokeAsync("GetZipItemBarCode", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipItemBarCodeOperationCompleted, userState);
        }
        
        private void OnGetZipItemBarCodeOperationCompleted(object arg) {
            if ((this.GetZipItemBarCodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipItemBarCodeCompleted(this, new GetZipItemBarCodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipItemComb", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipItemComb(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipItemComb", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipItemCombAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipItemCombAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipItemCombAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipItemCombOperationCompleted == null)) {
                this.GetZipItemCombOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipItemCombOperationCompleted);
            }
            this.InvokeAsync("GetZipItemComb", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipItemCombOperationCompleted, userState);
        }
        
        private void OnGetZipItemCombOperationCompleted(object arg) {
            if ((this.GetZipItemCombCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipItemCombCompleted(this, new GetZipItemCombCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipBranchPrice", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipBranchPrice(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipBranchPrice", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipBranchPriceAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipBranchPriceAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipBranchPriceAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipBranchPriceOperationCompleted == null)) {
                this.GetZipBranchPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipBranchPriceOperationCompleted);
            }
            this.InvokeAsync("GetZipBranchPrice", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipBranchPriceOperationCompleted, userState);
        }
        
        private void OnGetZipBranchPriceOperationCompleted(object arg) {
            if ((this.GetZipBranchPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipBranchPriceCompleted(this, new GetZipBranchPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipPayMentInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipPayMentInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipPayMentInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipPayMentInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipPayMentInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipPayMentInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipPayMentInfoOperationCompleted == null)) {
                this.GetZipPayMentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipPayMentInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipPayMentInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipPayMentInfoOperationCompleted, userState);
        }
        
        private void OnGetZipPayMentInfoOperationCompleted(object arg) {
            if ((this.GetZipPayMentInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipPayMentInfoCompleted(this, new GetZipPayMentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipPromotionInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipPromotionInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipPromotionInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipPromotionInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipPromotionInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipPromotionInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipPromotionInfoOperationCompleted == null)) {
                this.GetZipPromotionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipPromotionInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipPromotionInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipPromotionInfoOperationCompleted, userState);
        }
        
        private void OnGetZipPromotionInfoOperationCompleted(object arg) {
            if ((this.GetZipPromotionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipPromotionInfoCompleted(this, new GetZipPromotionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipVipTypeInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipVipTypeInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipVipTypeInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipVipTypeInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipVipTypeInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipVipTypeInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipVipTypeInfoOperationCompleted == null)) {
                this.GetZipVipTypeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipVipTypeInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipVipTypeInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipVipTypeInfoOperationCompleted, userState);
        }
        
        private void OnGetZipVipTypeInfoOperationCompleted(object arg) {
            if ((this.GetZipVipTypeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipVipTypeInfoCompleted(this, new GetZipVipTypeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipVipInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetZipVipInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipVipInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetZipVipInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipVipInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipVipInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipVipInfoOperationCompleted == null)) {
                this.GetZipVipInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipVipInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipVipInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipVipInfoOperationCompleted, userState);
        }
        
        private void OnGetZipVipInfoOperationCompleted(object arg) {
            if ((this.GetZipVipInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipVipInfoCompleted(this, new GetZipVipInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://pos-sync.example/GetZipMailMsgInfo", RequestNamespace="http://pos-sync.example/", ResponseNamespace="http://pos-sync.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetZipMailMsgInfo(string branchNo, string posId, bool isGetAll, long minFlowId) {
            object[] results = this.Invoke("GetZipMailMsgInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId});
            return ((string)(results[0]));
        }
        
        public void GetZipMailMsgInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId) {
            this.GetZipMailMsgInfoAsync(branchNo, posId, isGetAll, minFlowId, null);
        }
        
        public void GetZipMailMsgInfoAsync(string branchNo, string posId, bool isGetAll, long minFlowId, object userState) {
            if ((this.GetZipMailMsgInfoOperationCompleted == null)) {
                this.GetZipMailMsgInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipMailMsgInfoOperationCompleted);
            }
            this.InvokeAsync("GetZipMailMsgInfo", new object[] {
                        branchNo,
                        posId,
                        isGetAll,
                        minFlowId}, this.GetZipMailMsgInfoOperationCompleted, userState);
        }
        
        private void OnGetZipMailMsgInfoOperationCompleted(object arg) {
            if ((this.GetZipMailMsgInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipMailMsgInfoCompleted(this, new GetZipMailMsgInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
