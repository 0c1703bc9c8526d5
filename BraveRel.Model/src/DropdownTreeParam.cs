/*
 * Carries the settings for a dropdown tree control: ids for the request target and the selected
 * item, a callback name, a query filter, display texts, a tree category, behaviour flags and a
 * size. Every field starts with a defined default: empty strings, a size of 340 by 165,
 * click-to-hide on, both search filters on, and the other flags off. An unconfigured instance
 * therefore still yields consistent values. Properties mostly wrap their own field. The exception
 * is IsUseSearchWholeHouse, which reads and writes the same field as IsUseSearchAttributionArea.
 */
namespace BraveRel.Model
{
    public class DropdownTreeParam
    {
        /// <summary>
        /// String fields start as string.Empty rather than null, so readers can compare or
        /// concatenate them without null checks.
        /// </summary>
        private string _idTag = string.Empty;
        private string _itemId = string.Empty;
        private string _callBackFuncName = string.Empty;

        /// <summary>
        /// 是否允许选择父节点
        /// </summary>
        private bool _canChoiceParent = false;

        /// <summary>
        /// The query condition is passed through as text. This class does not parse or validate it.
        /// </summary>
        private string _wheres = string.Empty;

        private string _topText = string.Empty;
        private bool _isHiddenTopText = false;
        /// <summary>
        /// 要隐藏的树节点下拉项（包含该节点及子节点）
        /// </summary>
        public string DisableItemIdStr { get; set; } = "";
        private string _showText = string.Empty;
        /// <summary>
        /// The category number starts at 0 and its name starts empty. The two are set
        /// independently, and nothing keeps them matched.
        /// </summary>
        private int _treeCategory = 0;
        private string _treeCategoryName = string.Empty;

        /// <summary>
        /// Besides IsEnable and the two search-filter flags, this is the only flag that defaults to
        /// true.
        /// </summary>
        private bool _isClickHidden = true;
        private bool _isMultipleChoice = false;
        /// <summary>
        /// ItemIdStr lists items to show and DisableItemIdStr lists items to hide. Both start
        /// empty, and nothing here reconciles an id that appears in both.
        /// </summary>
        private string _itemIdStr = string.Empty;
        private bool _isUseSearch = false;
        private bool _isUseSearchAttributionArea = true;
        private bool _isUseSearchProductCategory = true;

        /// <summary>
        /// Default size is 340 high by 165 wide. No bounds are checked, so zero or negative values
        /// pass through.
        /// </summary>
        private int _height = 340;
        private int _width = 165;
        private bool _isSingle = false;
        private bool _isEnable = true;
        private bool _isView = false;

        /// <summary>
        /// 标识，如：供应商，请求发送地址
        /// </summary>
        public string IdTag
        {
            get { return _idTag; }
            set { _idTag = value; }
        }

        /// <summary>
        /// 选择的目录ID
        /// </summary>
        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// 选择后执行的回调函数名
        /// </summary>
        public string CallBackFuncName
        {
            get { return _callBackFuncName; }
            set { _callBackFuncName = value; }
        }

        /// <summary>
        /// Backed by _canChoiceParent, so it reads false until set.
        /// </summary>
        public bool CanChoiceParent
        {
            get { return _canChoiceParent; }
            set { _canChoiceParent = value; }
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        public string Wheres
        {
            get { return _wheres; }
            set { _wheres = value; }
        }

        /// <summary>
        /// 未选择下拉树时显示的文本
        /// </summary>
        public string TopText
        {
            get { return _topText; }
            set { _topText = value; }
        }

        public bool IsHiddenTopText
        {
            get { return _isHiddenTopText; }
            set { _isHiddenTopText = value; }
        }

        /// <summary>
        /// 显示的下拉树的目录
        /// </summary>
        public string ShowText
        {
            get { return _showText; }
            set { _showText = value; }
        }

        public int TreeCategory
        {
            get { return _treeCategory; }
            set { _treeCategory = value; }
        }

        public string TreeCategoryName
        {
            get { return _treeCategoryName; }
            set { _treeCategoryName = value; }
        }

        /// <summary>
        /// 是否点击自动隐藏
        /// </summary>
        public bool IsClickHidden
        {
            get { return _isClickHidden; }
            set { _isClickHidden = value; }
        }

        /// <summary>
        /// 是否允许多选
        /// </summary>
        public bool IsMultipleChoice
        {
            get { return _isMultipleChoice; }
            set { _isMultipleChoice = value; }
        }

        /// <summary>
        /// 需要显示的下拉项Id串
        /// </summary>
        public string ItemIdStr
        {
            get { return _itemIdStr; }
            set { _itemIdStr = value; }
        }

        /// <summary>
        /// 是否启用搜索框
        /// </summary>
        public bool IsUseSearch
        {
            get { return _isUseSearch; }
            set { _isUseSearch = value; }
        }

        /// <summary>
        /// 是否启用属地化区域搜索
        /// </summary>
        public bool IsUseSearchAttributionArea
        {
            get { return _isUseSearchAttributionArea; }
            set { _isUseSearchAttributionArea = value; }
        }

        /// <summary>
        /// 是否启用属地化区域搜索
        /// </summary>
        public bool IsUseSearchWholeHouse
        {
            // Shares _isUseSearchAttributionArea with IsUseSearchAttributionArea. Setting either
            // one changes what both return, and both start as true.
            get { return _isUseSearchAttributionArea; }
            set { _isUseSearchAttributionArea = value; }
        }

        /// <summary>
        /// 是否启用产品分类搜索
        /// </summary>
        public bool IsUseSearchProductCategory
        {
            get { return _isUseSearchProductCategory; }
            set { _isUseSearchProductCategory = value; }
        }

        /// <summary>
        /// 下拉框高度
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 下拉框宽度
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 是否单选(用于显示模板)
        /// </summary>
        public bool IsSingle
        {
            // IsSingle and IsMultipleChoice have separate fields, and nothing here stops both from
            // being true.
            get { return _isSingle; }
            set { _isSingle = value; }
        }

        /// <summary>
        /// 控件是否可以点击
        /// </summary>
        public bool IsEnable
        {
            // Defaults to true, like IsClickHidden and the two search-filter flags.
            get { return _isEnable; }
            set { _isEnable = value; }
        }

        /// <summary>
        /// 控件视图
        /// </summary>
        public bool IsView
        {
            get { return _isView; }
            set { _isView = value; }
        }

    }
}
