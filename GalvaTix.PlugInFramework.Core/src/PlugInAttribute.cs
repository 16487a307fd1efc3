/*
 * The base attribute placed on plug-in classes, carrying classification, initialization mode and
 * display name.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 插件类型的说明：类别、初始化方式、显示名称
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PlugInAttribute : Attribute
    {
        /// <summary>
        /// Left unset, this is the enum's zero value; derived attributes such as
        /// DataManagerPlugInAttribute set it in their constructors.
        /// </summary>
        private PlugInClassification _classification;
        public PlugInClassification Classification
        {
            get { return _classification; }
            set { _classification = value; }
        }

        /// <summary>
        /// Like Classification, defaults to the enum's zero value when not given.
        /// </summary>
        private InitializationMode _initializationMode;
        public InitializationMode InitializationMode
        {
            get { return _initializationMode; }
            set { _initializationMode = value; }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
    }
}
