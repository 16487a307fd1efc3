/*
 * Base class for remotable objects whose lease never expires; returning null gives them an
 * unlimited lifetime.
 */
using System;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 远程租约永不过期的MarshalByRefObject
    /// </summary>
    public class KeepAliveMarshalByRefObject : MarshalByRefObject
    {
        /// <summary>
        /// 返回null表示租约永不过期
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
