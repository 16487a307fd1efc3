using System;

namespace RightMenu.Entities.ChangedEntity
{
    /// <summary>
    /// 变更实体基类
    /// </summary>
    [Serializable]
    public class EntitiesBase
    {
    }
}
