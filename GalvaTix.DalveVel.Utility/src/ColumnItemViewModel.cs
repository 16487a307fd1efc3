/*
 * One data-grid column setting: the header resource key, bound property, format, converter class
 * name and visibility. Each setter raises PropertyChanged only when the value actually changes.
 */
using GalvaTix.Framework.Practices.MVVM;

namespace GalvaTix.DalveVel.Utility
{
    /// <summary>
    /// 表格列配置项
    /// </summary>
    public class ColumnItemViewModel : ViewModelBase
    {
        /// <summary>
        /// These backing fields are written only through their setters.
        /// </summary>
        private string columnName;
        private string propertyName;
        private string stringFormat;
        private string converter;
        /// <summary>
        /// Defaults to false, so a new column is hidden until this is set.
        /// </summary>
        private bool displayInDataGrid;

        /// <summary>
        /// 列名(同时是列标题的资源key)
        /// </summary>
        public string ColumnName
        {
            get { return columnName; }
            set
            {
                // The string != operator compares text, so setting equal text raises no notice.
                if (columnName != value)
                {
                    columnName = value;
                    OnPropertyChanged("ColumnName");
                }
            }
        }

        /// <summary>
        /// 绑定的属性
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
            set
            {
                // The name passed to OnPropertyChanged must match the property name for bindings
                // to update.
                if (propertyName != value)
                {
                    propertyName = value;
                    OnPropertyChanged("PropertyName");
                }
            }
        }

        /// <summary>
        /// 显示格式
        /// </summary>
        public string StringFormat
        {
            get { return stringFormat; }
            set
            {
                // A null format and an empty format count as different values.
                if (stringFormat != value)
                {
                    stringFormat = value;
                    OnPropertyChanged("StringFormat");
                }
            }
        }

        /// <summary>
        /// 转换器类名(DalveVel.PlugIns.Trade的Converters命名空间下)
        /// </summary>
        public string Converter
        {
            get { return converter; }
            set
            {
                // Only the class name is stored here, as a string.
                if (converter != value)
                {
                    converter = value;
                    OnPropertyChanged("Converter");
                }
            }
        }

        /// <summary>
        /// 是否在表格中显示
        /// </summary>
        public bool DisplayInDataGrid
        {
            get { return displayInDataGrid; }
            set
            {
                // Repeated true assignments notify only once.
                if (displayInDataGrid != value)
                {
                    displayInDataGrid = value;
                    OnPropertyChanged("DisplayInDataGrid");
                }
            }
        }
    }
}
