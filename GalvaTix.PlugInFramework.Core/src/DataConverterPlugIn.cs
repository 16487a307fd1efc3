/*
 * Base for plug-ins that turn a message of source type TSource into another object.
 * GetSourceMessageType reports TSource so callers can match messages to a converter. ID and Info
 * are plain settable slots, and Init is an optional hook that does nothing unless overridden.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    public abstract class DataConverterPlugIn<TSource> : IDataConverter
    {
        private string _id;
        private PlugInInfo _plugInInfo;

        public abstract Object MessageConvert(Object message);

        /// <summary>
        /// Returns the generic argument, not the runtime type of any message, so it is fixed for
        /// each closed subclass.
        /// </summary>
        public Type GetSourceMessageType()
        {
            return typeof(TSource);
        }
        public virtual void Init()
        {
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public PlugInInfo Info
        {
            get { return _plugInInfo; }
            set { _plugInInfo = value; }
        }
    }
}
