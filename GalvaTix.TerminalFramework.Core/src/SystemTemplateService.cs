/*
 * Loads the system template list from an XML file whose path comes from configuration. It reorders
 * the list by a saved list of template IDs, then keeps only the templates the logged-in user may
 * use. LoadTemplateList runs AdjustOrder before FilterWithPermission, so the filter keeps the
 * user's order. SaveTemplateList writes back only the ID order, under the key that AdjustOrder
 * reads, and this class never writes the template file itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Core;

namespace GalvaTix.TerminalFramework.Core
{
    public class SystemTemplateService : KeepAliveMarshalByRefObject, GalvaTix.TerminalFramework.Core.ISystemTemplateService
    {
        /// <summary>
        /// Custom user data key that both the order save and the order load use.
        /// </summary>
        private const string TemplateOrderKey = "TemplateOrderKey";

        /// <summary>
        /// 根据权限过滤模板。
        /// </summary>
        /// <param name="source">已排序的原始资源</param>
        /// <returns></returns>
        private List<TemplateModel> FilterWithPermission(List<TemplateModel> source)
        {
            // A missing login user ID becomes an empty string, which skips filtering and returns
            // the source unchanged.
            object tmpObj = DataCenter.Instance.GetData("LoginUserID");
            string loginUserID = tmpObj.NotNull() ? tmpObj.ToString() : string.Empty;

            if (loginUserID.NotNullAndEmpty())
            {
                // Only the first registered permission service is asked. If there is none, or it
                // is not alive, every template passes.
                CrossDomainData<IPermissionService> permissionServiceData = InteractionServiceContainer.Instance.GetInteractionServices<IPermissionService>().FirstOrDefault();
                if (permissionServiceData.NotNull() && permissionServiceData.IsAlive)
                {
                    List<TemplateModel> realResult = new List<TemplateModel>();
                    foreach (TemplateModel template in source)
                    {
                        // A template is kept when at least one of its plug-ins is permitted. The
                        // break stops it from being added twice, and a template with no plug-ins
                        // is dropped.
                        foreach (PlugInInfoModel pluginInfo in template.PlugInList)
                        {
                            bool hasPermission = permissionServiceData.RealData.HasPermission(loginUserID, pluginInfo.PlugInTypeFullName);
                            if (hasPermission)
                            {
                                realResult.Add(template);
                                break;
                            }
                        }
                    }

                    return realResult;
                }
            }

            return source;
        }

        /// <summary>
        /// 调整顺序。
        /// </summary>
        /// <param name="src">原始数据</param>
        /// <returns></returns>
        private List<TemplateModel> AdjustOrder(List<TemplateModel> src)
        {
            if (src.NotNull())
            {
                string orderStr = this.LoadCustomUserData(TemplateOrderKey);
                // A missing or empty stored order leaves the list as loaded.
                if (orderStr.NotNull() && !string.IsNullOrEmpty(orderStr))
                {
                    var orderList = XmlSerializerHelper.DeserializeXmlString<List<string>>(orderStr);
                    if (orderList.NotNull())
                    {
                        List<TemplateModel> tmpResult = new List<TemplateModel>();
                        // Each saved ID moves its first matching template into the result and
                        // removes it from src in place. A repeated ID therefore adds nothing the
                        // second time, and unknown IDs are skipped. For example, saved order [B,
                        // A] with templates [A, B, C] gives [B, A, C].
                        foreach (string id in orderList)
                        {
                            TemplateModel targetTmpl = null;
                            foreach (TemplateModel tmpl in src)
                            {
                                if (tmpl.ID == id)
                                {
                                    targetTmpl = tmpl;
                                    break; // 避免BC_CLR_021。
                                }
                            }
                            
                            if (targetTmpl.NotNull())
                            {
                                tmpResult.Add(targetTmpl);
                                src.Remove(targetTmpl);
                            }
                        }

                        // Templates not named in the saved order follow the ordered ones, in their
                        // loaded order.
                        foreach (TemplateModel tmpl in src)
                        {
                            TemplateModel targetTmpl = tmpl;
                            tmpResult.Add(targetTmpl);
                        }

                        return tmpResult;
                    }
                }
            }

            return src;
        }

        public List<TemplateModel> LoadTemplateList()
        {
            List<TemplateModel> templates = new List<TemplateModel>();

            string systemTemplatePath = ConfigFactory.GetConfigManager().GetValue(Resources.SystemTemplateConfigKey);
            // A missing template file gives an empty list, which still goes through ordering and
            // filtering.
            if (File.Exists(systemTemplatePath))
            {
                templates = XmlSerializerHelper.Deserialize<List<TemplateModel>>(systemTemplatePath);
            }

            return FilterWithPermission(AdjustOrder(templates));
        }

        /// <summary>
        /// Saves the user's order as the XML list of template IDs that AdjustOrder reads.
        /// </summary>
        public void SaveTemplateList(List<TemplateModel> templateList)
        {
            this.SaveCustomUserData(TemplateOrderKey, XmlSerializerHelper.Serialize(templateList.Select(template => template.ID).ToList()));
        }
    }
}
