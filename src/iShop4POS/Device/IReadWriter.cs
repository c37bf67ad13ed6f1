namespace iShop4POS.Device
{
    /// <summary>
    /// 读写器接口
    /// </summary>
    public interface IReadWriter
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="port">串口</param>
        /// <param name="baudrate">波特率</param>
        /// <param name="devRwPass">读写器密码</param>
        void Init(string port, int baudrate, string devRwPass);

        /// <summary>
        /// 制卡
        /// </summary>
        void MakCard(string cardId);


        /// <summary>
        /// 获取卡号
        /// </summary>
        string GetCardId();

        /// <summary>
        /// 设置卡号
        /// </summary>
        void SetCardId(string cardId);

        /// <summary>
        /// 获取卡密码
        /// </summary>
        string GetCardPass();

        /// <summary>
        /// 设置卡密码
        /// </summary>
        void SetCardPass(string cardId, string password);

        /// <summary>
        /// 获取卡余额
        /// </summary>
        decimal GetCardAmt();

        /// <summary>
        /// 设置卡余额
        /// </summary>
        void SetCardAmt(string cardId, decimal amount);

        /// <summary>
        /// 废卡
        /// </summary>
        void BlankOut(string cardId);

    }
}
