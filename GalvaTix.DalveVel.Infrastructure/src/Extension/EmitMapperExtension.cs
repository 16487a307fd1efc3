/*
 * Wraps EmitMapper's shared default mapper manager as extension methods that copy, shallow-clone
 * and deep-clone objects between types with matching members, all through the one static manager.
 */
using System.Linq;
using EmitMapper;

namespace GalvaTix.DalveVel.Infrastructure.Extension
{
    public static class EmitMapperExtension
    {
        private static ObjectMapperManager _objectMapperManager = ObjectMapperManager.DefaultInstance;
        
        /// <summary>
        /// Maps onto the existing to instance and returns it, rather than creating a new
        /// destination object.
        /// </summary>
        public static TTo CopyFrom<TFrom, TTo>(this TTo to, TFrom from)
        {
            return _objectMapperManager.GetMapper<TFrom, TTo>().Map(from, to);
        }

        public static TTo Clone<TFrom, TTo>(this TFrom from)
        {
            return _objectMapperManager.GetMapper<TFrom, TTo>().Map(from);
        }

        public static T Clone<T>(this T from)
        {
            return _objectMapperManager.GetMapper<T, T>().Map(from);
        }

        public static TTo DeepClone<TFrom, TTo>(this TFrom from)
        {
            // DeepMap makes the mapper copy nested objects instead of sharing references with the
            // source.
            var config = new EmitMapper.MappingConfiguration.DefaultMapConfig().DeepMap<TTo>();

            return _objectMapperManager.GetMapper<TFrom, TTo>(config).Map(from);
        }

        public static T DeepClone<T>(this T from)
        {
            var config = new EmitMapper.MappingConfiguration.DefaultMapConfig().DeepMap<T>();
            
            return _objectMapperManager.GetMapper<T, T>(config).Map(from);
        }
    }
}
