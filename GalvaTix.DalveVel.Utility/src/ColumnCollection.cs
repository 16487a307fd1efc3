using System.Collections.ObjectModel;

namespace GalvaTix.DalveVel.Utility
{
    /// <summary>
    /// 表格列配置集合
    /// </summary>
    public class ColumnCollection : ObservableCollection<ColumnItemViewModel>
    {
    }
}
