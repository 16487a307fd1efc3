namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件类别
    /// </summary>
    public enum PlugInClassification
    {
        /// <summary>
        /// 默认类型，无意义
        /// </summary>
        Default,
        /// <summary>
        /// 数据服务类型
        /// </summary>
        DataServicePlugIn,
        /// <summary>
        /// 数据实体类型
        /// </summary>
        DataEntityPlugIn,
        /// <summary>
        /// 数据转换类型
        /// </summary>
        DataConverterPlugIn,
        /// <summary>
        /// 数据值管理类型
        /// </summary>
        DataManagerPlugIn,
        /// <summary>
        /// 用户界面类型
        /// </summary>
        UIPlugIn,
        /// <summary>
        /// 功能模块类型
        /// </summary>
        FuncPlugIn,

        /// <summary>
        /// 主界面部分类型（含状态栏、工具栏、导航树窗口、标题栏等）
        /// </summary>
        MainUIPartPlugIn
    }
}
