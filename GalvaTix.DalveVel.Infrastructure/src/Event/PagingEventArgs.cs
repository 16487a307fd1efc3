/*
 * Event arguments that carry a requested page index, set through the constructor, to handlers of a
 * paged query.
 */
using System;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.Infrastructure.Event
{
    /// <summary>
    /// 传递查询参数
    /// </summary>
    public class PagingEventArgs : EventArgs
    {

        public int PageIndex;

        public PagingEventArgs(int pageIndex )
        {
            this.PageIndex = pageIndex;
        }
    }
}
