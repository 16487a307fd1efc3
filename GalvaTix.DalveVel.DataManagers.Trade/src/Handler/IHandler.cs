namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    /// <summary>
    /// 处理类的接口
    /// </summary>
    /// <typeparam name="T">处理的实体类型</typeparam>
    /// <remarks>
    /// 接口处理的对象根据类型的不同而不同
    /// </remarks>
    public interface IHandler<T>
    {
        void Handler(T obj);
    }

    /// <summary>
    /// Unlike IHandler&lt;T&gt;, MetalOrder takes no argument, so implementers must already hold
    /// their data.
    /// </summary>
    public interface IMetalHandler
    {
        void MetalOrder();
    }
}
