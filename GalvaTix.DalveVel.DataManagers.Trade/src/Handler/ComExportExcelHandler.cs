/*
 * Exports the rows of a WPF DataGrid to a comma-separated text file. ExportExcel first writes one
 * header line built from the column headers. It then walks ItemsSource and resolves each cell
 * through the column's binding: the Binding of a bound column, or the Text binding found in a
 * template column's cell template. The named property is read by reflection and passed through any
 * converter. BuildStringOfRow formats each line into the shared StringBuilder, the whole text is
 * written to the file at the end, and any exception is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade;
using System.Windows.Data;
using System.Reflection;
using System.IO;
namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class ComExportExcelHandler
    {
        public static bool ExportExcel(string FileName, DataGrid dataGrid1)
        {
            try
            {
                string FilePath = FileName;
                // Takes everything after the first dot and upper-cases it, so "report.v2.csv"
                // gives "V2.CSV".
                string FileExc = FileName.Substring(FileName.IndexOf('.') + 1).ToUpper();
                StringBuilder strBuilder = new StringBuilder();
                // With no items source nothing is written and false is returned.
                if (dataGrid1.ItemsSource == null) return false;
                List<string> filedInfoList = new List<string>();

               
                // Columns whose header equals the excluded text are skipped here and again for
                // every row, which keeps header and value lines aligned.
                foreach (DataGridColumn column in dataGrid1.Columns)
                {       
                    if (column.Header.ToString() != "交易证实书")
                    {
                        filedInfoList.Add(column.Header.ToString());
                    }
                }
                BuildStringOfRow(strBuilder,filedInfoList,FilePath);
                  
                foreach (var row in dataGrid1.ItemsSource)
                {
                    filedInfoList.Clear();
                    foreach (DataGridColumn column in dataGrid1.Columns)
                    {
                        if (column.Header.ToString() == "交易证实书")
                            continue;
                        string filedValue = "";
                        object propValue = null;
                        Binding binding = null;
                        if (column is DataGridBoundColumn)
                            binding = (column as DataGridBoundColumn).Binding as Binding;
                        if (column is DataGridTemplateColumn)
                        {

                            // LoadContent builds a fresh element from the template with no data
                            // context, so only its binding description is used, never a displayed
                            // value.
                            var content = (column as DataGridTemplateColumn).CellTemplate.LoadContent();
                            System.Windows.FrameworkElement fElement = (System.Windows.FrameworkElement)content;

                            // Looks up a public static TextProperty field on the element's type,
                            // as TextBlock has; without one, binding stays null and the cell is
                            // written empty.
                            FieldInfo fi = fElement.GetType().GetField("TextProperty");

                            if (fi != null)
                            {
                                if (fi.GetValue(null) != null)
                                {
                                    if (fElement.GetBindingExpression((DependencyProperty)fi.GetValue(null)) != null)
                                        binding = fElement.GetBindingExpression((DependencyProperty)fi.GetValue(null)).ParentBinding;
                                }
                            }
                        }
                        if (null != binding)
                        {
                            if (binding.Path.Path != "")
                            {
                                // Only a plain property name resolves; a dotted path or a name
                                // missing on the row type leaves the field empty.
                                var prop = row.GetType().GetProperty(binding.Path.Path);
                                if (prop != null)
                                {
                                    propValue = prop.GetValue(row, null);
                                    filedValue = (propValue ?? "").ToString();
                                }
                            }
                            // The converter gets the property value when that gave non-empty text,
                            // otherwise the whole row object, so a binding with no path hands the
                            // converter the row itself.
                            if (binding.Converter != null)
                            {
                                if (filedValue != "")
                                    filedValue = binding.Converter.Convert(propValue, typeof(string), binding.ConverterParameter, binding.ConverterCulture).ToString();
                                else
                                    filedValue = binding.Converter.Convert(row, typeof(string), binding.ConverterParameter, binding.ConverterCulture).ToString();
                            }

                        }
                        filedInfoList.Add(filedValue);
                    }
                    BuildStringOfRow(strBuilder, filedInfoList, FileExc);
                }
                // Overwrites any existing file, using StreamWriter's default UTF-8 encoding.
                StreamWriter ws=new StreamWriter(FileName);
                ws.Write(strBuilder.ToString());
                ws.Close();
                return true;
            }
            catch (Exception e)
            {
                LogHelper.GetExceptionLogger().Error(e.Message, e);
                return false;
            }
        }
        private static StringBuilder AppendCSVFields(StringBuilder argSource, string argFields)
        {
            // Formats one field the same way BuildStringOfRow does and returns the same builder
            // for chaining.
            return argSource.Append(argFields.Replace(",", "").Trim()).Append("\t").Append(",");
        }

        // =============================================================================  
        // 函数：BuildStringOfRow  
        // 功能：一行一行拼接出完整的大字符串  
        // 参数：strBuilder -- 大字符串. lstFields -- 每一行的域列表  
        // 返回：无  
        // =============================================================================  
        private static void BuildStringOfRow(StringBuilder strBuilder, List<string> lstFields, string fileName)
        {
            // Each field loses its commas and surrounding spaces and gets a tab then a comma, so
            // ["1,000", " A "] becomes "1000\t,A\t," before the trim below.
            lstFields.ForEach(filed=>
            {
                 strBuilder.Append(filed.Replace(",", "").Trim()).Append("\t").Append(",");
            });
            // Drops the comma after the last field, so that line ends "A\t" followed by the
            // newline.
            strBuilder.Remove(strBuilder.Length - 1, 1);
            strBuilder.Append(Environment.NewLine);
        }
    }
}
