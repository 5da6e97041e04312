/*
 * Holds one pinyin initial letter with the lower and upper bound of its code range, all set only
 * through the constructor.
 */
namespace GALLALIA.Common
{
    /// <summary>
    /// 拼音首字母及其GB2312编码范围
    /// </summary>
    public class LetterItem
    {
        public LetterItem(string letter, long min, long max)
        {
            Letter = letter;
            MinValue = min;
            MaxValue = max;
        }

        public string Letter { get; private set; }
        public long MinValue { get; private set; }
        public long MaxValue { get; private set; }
    }
}
