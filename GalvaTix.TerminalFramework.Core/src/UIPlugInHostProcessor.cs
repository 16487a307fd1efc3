/*
 * Registers UI plug-in hosts with the single host service found in the interaction service
 * container. Process ignores plug-ins that are not hosts, and does nothing when the service is
 * missing or no longer alive. A super host gets an ID that is kept per logged-in user through
 * GetSuperHostID and is installed as the super host. Every other host is added as an ordinary
 * host. The host's template is initialised only after it has been registered.
 */
using System;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.Framework.Core;
using System.Linq;

namespace GalvaTix.TerminalFramework.Core
{
    /// <summary>
    /// UI插件主体处理器
    /// </summary>
    class UIPlugInHostProcessor : KeepAliveMarshalByRefObject, IPlugInProcessor, IDisposable
    {
        private const string SuperHostIDKey = "SuperHostID";
        private string name;
        public UIPlugInHostProcessor()
        {
            this.Name = "UIPlugInHostProcessor";
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// 数据预处理
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public virtual bool PreProcess(PlugInInfo info)
        {
            // Always returns true, so no plug-in is filtered out at this stage; subclasses may
            // override.
            return true;
        }

        /// <summary>
        /// 获取超主机ID
        /// </summary>
        private string GetSuperHostID()
        {
            // Depends on "LoginUserID" being present in DataCenter before any super host is
            // processed.
            string userID = DataCenter.CreateInstance().GetData("LoginUserID").ToString();
            string superHostID = CustomSettingFactory.GetCustomSettingObj().Load(userID, SuperHostIDKey);
            // On a user's first run nothing is stored, so a new GUID is created and saved; later
            // runs load that same ID.
            if (superHostID.IsNullOrEmpty())
            {
                superHostID = Guid.NewGuid().ToString();
                CustomSettingFactory.GetCustomSettingObj().Save(userID, SuperHostIDKey, superHostID);
            }
            return superHostID;
        }

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="plugIn"></param>
        public void Process(IPlugIn plugIn)
        {
            // A plug-in that is not an IUIPlugInHost yields null and is skipped.
            var host = plugIn as IUIPlugInHost;
            if (host.NotNull())
            {
                // SingleOrDefault gives null when no service is registered and throws when more
                // than one is.
                CrossDomainData<IUIPlugInHostService> data = InteractionServiceContainer.Instance.GetInteractionServices<IUIPlugInHostService>().SingleOrDefault();
                if (data.NotNull() && data.IsAlive)
                {
                    if (host is ISuperUIPlugInHost)
                    {
                        //主机ID：超主机的ID按用户保存，其他主机保留框架分配的ID
                        ((IPlugIn)host).ID = GetSuperHostID();
                        host.IsSuperHost = true;
                        data.RealData.SetSuperHost(host as ISuperUIPlugInHost);
                    }
                    else
                    {
                        data.RealData.AddHost(host);
                    }
                    // Runs only after the host has been registered with the service.
                    host.InitTemplate();
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
