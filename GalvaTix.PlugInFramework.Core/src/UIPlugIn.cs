/*
 * Base control for UI plug-ins. Construction records the current application domain and turns on
 * multi-language and multi-style support. ID and Info are left for the host to assign after
 * creation.
 */
using System;
using System.Windows.Controls;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 用户界面插件基类（插件XAML的根元素）。在子应用程序域中创建时启用该域的多语言与多界面样式。
    /// </summary>
    public class UIPlugIn : UserControl, IUIPlugIn
    {
        private string _id;
        private PlugInInfo _plugInInfo;
        private AppDomain _plugInDomain;

        public UIPlugIn()
        {
            // Captured once at construction, so PlugInDomain reports the domain the control was
            // created in.
            _plugInDomain = AppDomain.CurrentDomain;
            this.EnableMultiLang();
            this.EnableMultiUI();
        }

        /// <summary>
        /// Does nothing by default; subclasses override it for their own setup.
        /// </summary>
        public virtual void Init()
        {
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public PlugInInfo Info
        {
            get { return _plugInInfo; }
            set { _plugInInfo = value; }
        }

        public AppDomain PlugInDomain
        {
            get { return _plugInDomain; }
        }
    }
}
