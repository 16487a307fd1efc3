using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.DalveVel.Utility
{
    /// <summary>
    /// 表格列配置
    /// </summary>
    public class ColumnConfigViewModel : ViewModelBase
    {
    }
}
