/*
 * Holds one menu template as plain data: a string ID, a name, four flags, a root MenuNode and a
 * list of PlugInInfoModel entries. Each property is a get/set pass-through to its backing field
 * with no checks. It derives from KeepAliveMarshalByRefObject.
 */
using System;
using System.Collections.Generic;
using GalvaTix.Framework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 模板对象类：TemplateModel
    /// 此类处理用户菜单数据模型
    /// </summary>
    public class TemplateModel : KeepAliveMarshalByRefObject
    {
        #region 属性 ID
        /// <summary>
        /// Each new instance gets a fresh GUID string, but the setter accepts any value, so IDs
        /// stay unique only if callers never assign a duplicate.
        /// </summary>
        string _id = Guid.NewGuid().ToString();
        /// <summary>
        /// ID标识
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        #endregion

        #region 属性 TemplateName
        /// <summary>
        /// Starts empty rather than null, though the setter still allows null.
        /// </summary>
        string _templateName = string.Empty;
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }
        #endregion

        #region 属性 IsSuperTemplate
        /// <summary>
        /// Defaults to true, so a new template counts as a super template until this is set to
        /// false.
        /// </summary>
        bool _isSuperTemplate = true;
        /// <summary>
        /// 超级菜单标识：true 代表超级菜单模板；false 代表普通菜单模板
        /// </summary>
        public bool IsSuperTemplate
        {
            get { return _isSuperTemplate; }
            set { _isSuperTemplate = value; }
        }
        #endregion

        #region 属性 IsTemporary
        bool _isTemporary = false;
        /// <summary>
        /// 临时菜单标识：true 临时菜单，重启身份认证窗口将恢复默认菜单
        /// </summary>
        public bool IsTemporary
        {
            get { return _isTemporary; }
            set { _isTemporary = value; }
        }
        #endregion

        #region 属性 IsSystemTemplate
        bool _isSystemTemplate = false;
        /// <summary>
        /// 是否为系统内置模板
        /// ture 代表系统内置模板，不可被删除；false 代表自定义模板
        /// </summary>
        public bool IsSystemTemplate
        {
            get { return _isSystemTemplate; }
            set { _isSystemTemplate = value; }
        }
        #endregion

        #region 属性 IsInUse
        /// <summary>
        /// Also defaults to true for new instances.
        /// </summary>
        bool _isInUse = true;
        /// <summary>
        /// 是否为使用菜单
        /// </summary>
        public bool IsInUse
        {
            get { return _isInUse; }
            set { _isInUse = value; }
        }
        #endregion

        #region 属性 MenuNode
        /// <summary>
        /// Null until assigned, so readers must check it before walking the menu tree.
        /// </summary>
        MenuNode _menuNode = null;
        /// <summary>
        /// 菜单内容
        /// </summary>
        public MenuNode MenuNode
        {
            get { return _menuNode; }
            set { _menuNode = value; }
        }
        #endregion

        #region 属性 PlugInList
        /// <summary>
        /// Each instance gets its own list. The getter returns that same list, so items a caller
        /// adds change this template. The setter can replace the list or set it to null.
        /// </summary>
        List<PlugInInfoModel> _plugInList = new List<PlugInInfoModel>();
        /// <summary>
        /// 菜单内可用的功能列表
        /// </summary>
        public List<PlugInInfoModel> PlugInList
        {
            get { return _plugInList; }
            set { _plugInList = value; }
        }
        #endregion
    }
}
