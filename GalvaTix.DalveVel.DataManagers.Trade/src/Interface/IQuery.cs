namespace GalvaTix.DalveVel.DataManagers.Trade.Interface
{
    /// <summary>
    /// This has no access modifier, so it is internal to this assembly. Query takes an untyped
    /// object, so implementers must cast it.
    /// </summary>
    interface IQuery<T>
    {
        /// <summary>
        /// 查询请求方法
        /// </summary>
        void Query(object param);

        /// <summary>
        /// 查询返回时调用的方法
        /// </summary>
        /// <param name="data">返回的数据</param>
        void GetResult(T data);

    }
}
