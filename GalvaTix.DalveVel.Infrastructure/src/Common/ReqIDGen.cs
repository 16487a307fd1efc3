/*
 * Builds request IDs from today's local date (yyyyMMdd) plus a new GUID string, which comes to 44
 * characters.
 */
using System;
namespace GalvaTix.DalveVel.Infrastructure.Common {
    public static class ReqIDGen {
        public static string GenReqID() {
            return DateTime.Now.ToString("yyyyMMdd") + Guid.NewGuid().ToString();
        }
    }
}
