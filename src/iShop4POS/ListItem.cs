namespace iShop4POS
{
    /// <summary>
    /// 下拉框选项：显示文字 + 键值
    /// </summary>
    public class ListItem
    {
        public string Text { get; set; }
        public string Key { get; set; }

        public ListItem(string text, string key)
        {
            Text = text;
            Key = key;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
