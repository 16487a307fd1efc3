/*
 * Typed initiator data manager base that subscribes to T when constructed. It forwards each
 * non-null update to a strongly typed DataUpdated(T).
 */
namespace GalvaTix.PlugInFramework.Core
{
    public abstract class InitiatorDataManagerPlugIn<T> : InitiatorDataManagerPlugIn
    {
        /// <summary>
        /// 当T类型数据发生变更时，调用
        /// </summary>
        /// <param name="data">T类型变更后的数据</param>
        protected abstract void DataUpdated(T data);

        protected InitiatorDataManagerPlugIn()
        {
            this.SubscribeData<T>();
        }

        protected override void DataUpdated<TMessage>(TMessage data)
        {
            // The double cast through object converts a generic TMessage to T. It throws on an
            // incompatible type, and null updates are skipped.
            T result = (T)(object)data;
            if (result != null)
            {
                DataUpdated(result);
            }
        }
    }
}
