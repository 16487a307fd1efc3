/*
 * Finds the template plug-in entry whose view-model type name matches the runtime type of the
 * given trade view model, and copies that entry's sub-window limits onto the view model. It then
 * builds the per-user path to the plug-in's custom configuration file. The template list is
 * deserialized from the SystemTemplateConfig XML setting on every call. The path joins the
 * application base directory, the custconfig setting, the USERID from DataCenter and the matching
 * entry's product folder.
 */
using System;
using System.Collections.Generic;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.Infrastructure;
using GalvaTix.DalveVel.Infrastructure.Communication;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;

using GalvaTix.Framework.Core;
using GalvaTix.TerminalFramework.Core;
using System.Threading.Tasks;
namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class CustomConfigHandler<T> : IHandler<T>
        where T : TradeViewModelBase
    {
        public void Handler(T obj)
        {       
            TradeViewModelBase tradeViewModel = (TradeViewModelBase)obj;

            List<TemplateModel> templateList = XmlSerializerHelper.Deserialize<List<TemplateModel>>(ConfigFactory.GetConfigManager().GetValue("SystemTemplateConfig"));            


            //添加对交易窗口重新加载时，获取产品分类及QuoteFI的问题
            string ProductFolder = string.Empty;
            string ConfigFile = string.Empty;
            string TradeDetailConfig = string.Empty;
            string TradeDetailQueryConfig = string.Empty;

            // Both loops run in parallel. After a match, Stop halts the scheduling of further
            // iterations of both loops, but iterations that have already started still run.
            Parallel.ForEach(templateList, (templatemodel,loopstate) =>
            {
                Parallel.ForEach(templatemodel.PlugInList, (plugin, plugInLoopstate) =>
                {
                    if (plugin.PlugInTypeViewModelFullName == tradeViewModel.GetType().FullName)
                    {
                        tradeViewModel.MaxSubNum = plugin.MaxSubNum;
                        tradeViewModel.WarnSubNum = plugin.WarnSubNum;
                        ProductFolder = plugin.ProductFolder;
                        ConfigFile = plugin.ConfigFile;
                        TradeDetailConfig = plugin.TradeDetailConfig;
                        TradeDetailQueryConfig = plugin.TradeDetailQueryConfig;
                        plugInLoopstate.Stop();
                        loopstate.Stop();
                    }
                });
            });

            string path = AppDomain.CurrentDomain.BaseDirectory
                + Framework.Core.ConfigFactory.GetConfigManager().GetValue("custconfig") + "/" + DataCenter.Instance.GetData("USERID").ToString() + "/"
                + ProductFolder;
            string file = path + "/" + ConfigFile;
            if (!System.IO.Directory.Exists(path) || !System.IO.File.Exists(file))
            {
            }
            else
            {
            }//END ELSE   
        }
    }
}
