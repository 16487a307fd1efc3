/*
 * View model that holds the ordered column settings of a data grid.
 */
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.DalveVel.Utility
{
    /// <summary>
    /// 表格列配置
    /// </summary>
    public class ColumnConfigViewModel : ViewModelBase
    {
        private ColumnCollection columnCollection = new ColumnCollection();

        /// <summary>
        /// 表格的列，按显示顺序
        /// </summary>
        public ColumnCollection ColumnCollection
        {
            get { return columnCollection; }
            set
            {
                // The setter compares references, so assigning the same collection raises no
                // notice, and edits inside the collection are not reported by this setter.
                if (columnCollection != value)
                {
                    columnCollection = value;
                    OnPropertyChanged("ColumnCollection");
                }
            }
        }
    }
}
