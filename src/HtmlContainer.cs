/*
 * Wraps a raw HTML string that ActionLink inserts unencoded inside an anchor.
 */
namespace Share.Bonnet.Pager
{
    public class HtmlContainer
    {
        string Html;
        public HtmlContainer(string html)
        {
            Html = html;
        }
        public string ToString()
        {
            return Html;
        }
    }
}
