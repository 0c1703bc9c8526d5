/*
 * Holds one breadcrumb entry as a page name and link URL. Both start as empty strings, so reading
 * either before it is set yields "" rather than null.
 */
namespace BraveRel.Model
{
    /**
    * 面包屑导航
    * */
    public class Breadcrumb
    {
        private string _pageName = string.Empty;

        /**
        * 面包屑导航名称
        * */
        public string PageName
        {
            get { return _pageName; }
            set { _pageName = value; }
        }


        private string _pageUrl = string.Empty;
        
        /**
        * 面包屑导航链接Url
        * */
        public string PageUrl
        {
            get { return _pageUrl; }
            set { _pageUrl = value; }
        }
    }
}
