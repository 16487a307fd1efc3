using System.Collections.Generic;

using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 系统特殊的模板服务。
    /// </summary>
    public interface ISystemTemplateService : IInteractionService
    {
        /// <summary>
        /// 加载模板列表。
        /// </summary>
        /// <returns></returns>
        List<TemplateModel> LoadTemplateList();

        /// <summary>
        /// 保存模板列表。
        /// </summary>
        /// <param name="templateList"></param>
        void SaveTemplateList(List<TemplateModel> templateList);
    }
}
