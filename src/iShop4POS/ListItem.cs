namespace iShop4POS
{
    /// <summary>
    /// 下拉框选项：显示的 Key + 值 Value（ToString 返回 Value）
    /// </summary>
    public class ListItem
    {
        public string Key { get; set; }
        public string Value { get; set; }

        public ListItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
