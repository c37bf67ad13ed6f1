// 应用程序设置：下载服务默认地址（Mono 不接受空地址；ServerBll 调用时另行设置 Url）
namespace iShop4POS.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized returns a synchronized wrapper around the single instance, so every thread
        /// shares one locked object; Default always hands back this same object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped and without a setter, so code cannot change it at runtime; when the
        /// config file has no entry, the indexer returns the DefaultSettingValue string given
        /// below.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/webservice/DownloadService.asmx")]
        public string POS_net_WebServiceDownload_DownloadService {
            get {
                return ((string)(this["POS_net_WebServiceDownload_DownloadService"]));
            }
        }
    }
}
