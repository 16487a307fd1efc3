/*
 * Builds the common request header: the given request id, BRANCH and USERID from DataCenter as
 * strings, and the current local time in the culture's default format.
 */
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.PlugInFramework.Core;
using System;

namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class Util
    {
       public static FMTS_COMMONIN GetCommonIn(string reqID)
        {
            FMTS_COMMONIN commonIn = new FMTS_COMMONIN() { 
                REQID = reqID,
                BRANCH = (DataCenter.Instance.GetData("BRANCH")).ToString(),
                REQTIME = System.DateTime.Now.ToString(),
                USERID = DataCenter.Instance.GetData("USERID").ToString(),
            };
            return commonIn;
        }
    }
}
