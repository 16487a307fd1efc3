using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 系统内置模板管理器：模板列表来自系统模板服务（配置文件，按用户顺序，按权限过滤）
    /// </summary>
    public class SystemTemplateManager : TemplateManager, ISystemTemplateManager
    {
        private const string SystemTemplateManagerID = "SystemTemplateManager";

        public void Init()
        {
            Init(SystemTemplateManagerID);
        }

        public void OpenExistTemplate(String templateID)
        {
            AddExistTemplate(templateID);
        }

        protected override void InitTemplateList()
        {
            var service = GetSystemTemplateService();
            if (service.NotNull() && service.IsAlive)
            {
                _templateList = service.RealData.LoadTemplateList();
            }
            if (_templateList.IsNull())
                _templateList = new List<TemplateModel>();
        }

        /// <summary>
        /// 系统模板由系统模板服务保存
        /// </summary>
        public override void Save()
        {
            var service = GetSystemTemplateService();
            if (service.NotNull() && service.IsAlive)
            {
                service.RealData.SaveTemplateList(_templateList);
            }
        }

        private CrossDomainData<ISystemTemplateService> GetSystemTemplateService()
        {
            return InteractionServiceContainer.Instance.GetInteractionServices<ISystemTemplateService>().SingleOrDefault();
        }
    }
}
