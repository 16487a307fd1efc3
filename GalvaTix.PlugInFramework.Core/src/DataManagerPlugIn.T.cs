/*
 * Typed data manager base that subscribes to T when constructed. It forwards each non-null update
 * to a strongly typed DataUpdated(T).
 */
namespace GalvaTix.PlugInFramework.Core
{
    public abstract class DataManagerPlugIn<T> : DataManagerPlugIn
    {
        /// <summary>
        /// 当T类型数据发生变更时，调用
        /// </summary>
        /// <param name="data">T类型变更后的数据</param>
        protected abstract void DataUpdated(T data);

        protected DataManagerPlugIn()
        {
            this.SubscribeData<T>();
        }

        protected override void DataUpdated<TMessage>(TMessage data)
        {
            // The double cast through object lets a generic TMessage be converted to T. It throws
            // if the runtime type isn't compatible, and null updates are dropped.
            T result = (T)(object)data;
            if (result != null)
            {
                DataUpdated(result);
            }
        }
    }
}
