/*
 * Serializable two-part message made of a PUBLIC header object and a PRIVATE body object, both
 * null until assigned. The header uses the same four field names as SUBIN_PUBLIC in FMTS_SUBIN.
 */
using System;
using System.Xml.Serialization;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{
    /// <summary>
    /// 取消商洽报价
    /// </summary>
    [Serializable]
    public class FMTS_CANFI
    {
        public FMTS_CANFI_PUBLIC PUBLIC;

        public FMTS_CANFI_PRIVATE PRIVATE;
    }

    public class FMTS_CANFI_PUBLIC
    {
        //请求ID
        public string REQID;
        //查询用户
        public string QURUSER;
        //用户所属部门
        public string QURUSERBRANCH;
        //请求时间
        public string REQTIME;
    }

    public class FMTS_CANFI_PRIVATE
    {
        //订阅ID
        public string SUBSCRIBEID;
        //报价ID
        public string QUOTEID;
        //备注
        public string REMARK;
    }
}
