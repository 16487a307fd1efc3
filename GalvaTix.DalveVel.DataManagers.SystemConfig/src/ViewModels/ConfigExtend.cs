/*
 * Extension that writes one appSettings value into the running program's .config file. It saves
 * the change to disk and then refreshes the cached section, so later ConfigurationManager reads in
 * this process see the new value.
 */
using System;
using System.Configuration;
using System.IO;
using GalvaTix.Framework.Core;

namespace GalvaTix.DalveVel.DataManagers.SystemConfig.ViewModels
{
    /// <summary>
    /// 配置类拓展
    /// </summary>
    public static class ConfigExtend
    {
        /// <summary>
        /// 拓展配置文件修改
        /// </summary>
        public static void SetConfigValue(this IConfigManager conf, string key,string value)
        {
            //获得配置文件的全路径
            string strFileName = System.Environment.GetCommandLineArgs()[0];
            // Path.Combine returns the second part unchanged when it is already absolute, so a
            // full executable path taken from the command line passes through as is.
            string strFile = Path.Combine(Environment.CurrentDirectory, strFileName);
            //配置文件  
            System.Configuration.Configuration objConfig = ConfigurationManager.OpenExeConfiguration(strFile);
            // The same section name is used for the lookup and for RefreshSection, so the section
            // that was edited is the one reloaded.
            string strSectionName = "appSettings";
            AppSettingsSection objAppSettingSection = new AppSettingsSection();
            //一级目录  
            objAppSettingSection = (AppSettingsSection)objConfig.GetSection(strSectionName);
            //修改节点 
            objAppSettingSection.Settings[key].Value = value;
            
            //执行save  
            objConfig.Save(ConfigurationSaveMode.Modified);

            //强制重新载入ConfigurationManager中的"appSettings"的section 
            ConfigurationManager.RefreshSection(strSectionName);
        }
    }
}
