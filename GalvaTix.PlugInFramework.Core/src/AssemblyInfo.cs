using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 已验证的插件程序集：完整名称与位置。Empty表示未载入。
    /// </summary>
    [Serializable]
    public class AssemblyInfo
    {
        public static readonly AssemblyInfo Empty = new AssemblyInfo();

        private string _location;
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        private string _qualifiedName;
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
    }
}
