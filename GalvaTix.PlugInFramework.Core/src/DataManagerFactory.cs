/*
 * Factory for data managers that are always created on a new thread. With multiple app domains
 * enabled, one request builds an instance for every plug-in related to the type. Each instance is
 * registered in the data center under its plug-in's full name, and only the one for the requested
 * domain is returned.
 */
using System;
using System.Collections.Generic;

namespace GalvaTix.PlugInFramework.Core
{
    class DataManagerFactory:PlugInFactory<IDataManager>
    {
        public DataManagerFactory()
        {
            IsCreateInNewThread = true;
        }
        public override IDataManager CreateInstance(string fullName, string domainName)
        {
            IDataManager dataManager = null;

            PlugInFactory<IDataManager> _dataManagerFactory = new PlugInFactory<IDataManager>();
            _dataManagerFactory.IsCreateInNewThread = true;

            if (PlugInFactory<IDataManager>.UseMultiAppDomain)
            {
                // Related plug-ins come from the shared module catalog. Each one gets its own
                // instance, built in a domain named after that plug-in's FullName.
                List<PlugInInfo> relaPlugIns = DataCenter.CreateInstance().ModuleCatalog.GetRelaPlugIns(fullName);
                foreach (PlugInInfo plugIn in relaPlugIns)
                {
                    IDataManager dm = base.CreateInstance(fullName, plugIn.FullName);
                    
                    // Every instance is registered, including those not returned, so the other
                    // domains' managers stay reachable through the data center.
                    DataCenter.CreateInstance().AddDataManager(plugIn.FullName, dm);
                    
                    // If no related plug-in's FullName equals domainName, the method returns null.
                    // A null domainName makes Equals throw.
                    if (domainName.Equals(plugIn.FullName))
                        dataManager = dm;
                }
            }
            else
            {
                // Single-domain mode builds one instance directly in the requested domain, with no
                // registration here.
                dataManager= base.CreateInstance(fullName, domainName);
            }
            return dataManager;
        }
    }
}
