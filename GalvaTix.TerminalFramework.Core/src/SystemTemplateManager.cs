/*
 * Manages built-in templates under one fixed manager ID. Loading merges two sources: the list and
 * its order come from the single registered system template service, and each template's open
 * state is copied from the user's saved list by matching ID. Saving writes the list back to a live
 * service before the base class saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// 系统内置模板管理器：模板列表来自系统模板服务（配置文件，按用户顺序，按权限过滤），
    /// 模板是否打开（IsInUse）取用户上次保存的状态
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
            // 基类按用户保存的模板列表：用户关闭或从菜单打开的模板，下次启动照此打开
            base.InitTemplateList();
            // The base call leaves the user's saved list in _templateList, so it is kept aside
            // here before the field is replaced.
            List<TemplateModel> saved = _templateList;
            _templateList = null;
            var service = GetSystemTemplateService();
            if (service.NotNull() && service.IsAlive)
            {
                _templateList = service.RealData.LoadTemplateList();
            }
            // With no service, a service that is not alive, or a null result, the list becomes
            // empty and the merge below does nothing.
            if (_templateList.IsNull())
                _templateList = new List<TemplateModel>();
            foreach (TemplateModel template in _templateList)
            {
                // Example: the service lists A, B and C, and the saved list has B with IsInUse
                // true. B then becomes open, while A and C keep what the service gave them.
                TemplateModel own = saved.FirstOrDefault(t => t.ID == template.ID);
                if (own.NotNull())
                    template.IsInUse = own.IsInUse;
            }
        }

        /// <summary>
        /// 系统模板的顺序由系统模板服务保存，其打开状态由基类按用户保存
        /// </summary>
        public override void Save()
        {
            var service = GetSystemTemplateService();
            if (service.NotNull() && service.IsAlive)
            {
                service.RealData.SaveTemplateList(_templateList);
            }
            base.Save();
        }

        private CrossDomainData<ISystemTemplateService> GetSystemTemplateService()
        {
            // SingleOrDefault yields null when no service is registered and throws when more than
            // one is.
            return InteractionServiceContainer.Instance.GetInteractionServices<ISystemTemplateService>().SingleOrDefault();
        }
    }
}
