// Stands in for AutoMapper's static Mapper (CreateMap<TSource,TDestination>() and
// Map<TSource,TDestination>(source), removed from the served AutoMapper versions): it copies each
// readable source property to the writable destination property of the same name.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutoMapper
{
    public static class Mapper
    {
        static readonly ConcurrentDictionary<Tuple<Type, Type>, KeyValuePair<PropertyInfo, PropertyInfo>[]> maps =
            new ConcurrentDictionary<Tuple<Type, Type>, KeyValuePair<PropertyInfo, PropertyInfo>[]>();

        /// <summary>
        /// Registers the map: pairs the properties by name (exact first, else ignoring case) whose
        /// types are equal, assignable, nullable/plain forms of each other or convertible values.
        /// </summary>
        public static void CreateMap<TSource, TDestination>()
        {
            maps.GetOrAdd(Tuple.Create(typeof(TSource), typeof(TDestination)), k =>
            {
                var sources = k.Item1.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
                var pairs = new List<KeyValuePair<PropertyInfo, PropertyInfo>>();
                foreach (var d in k.Item2.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
                {
                    var s = sources.FirstOrDefault(p => p.Name == d.Name) ?? sources.FirstOrDefault(p => string.Equals(p.Name, d.Name, StringComparison.OrdinalIgnoreCase));
                    if (s != null && CanConvert(s.PropertyType, d.PropertyType))
                    {
                        pairs.Add(new KeyValuePair<PropertyInfo, PropertyInfo>(s, d));
                    }
                }
                return pairs.ToArray();
            });
        }

        /// <summary>
        /// Copies source into a new TDestination through the map CreateMap registered; a null
        /// source gives null. A null nullable value written to a plain value type gives its default.
        /// </summary>
        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            KeyValuePair<PropertyInfo, PropertyInfo>[] pairs;
            if (!maps.TryGetValue(Tuple.Create(typeof(TSource), typeof(TDestination)), out pairs))
            {
                throw new InvalidOperationException("Missing map from " + typeof(TSource).FullName + " to " + typeof(TDestination).FullName + ": call Mapper.CreateMap first.");
            }
            if (source == null)
            {
                return default(TDestination);
            }
            TDestination destination = Activator.CreateInstance<TDestination>();
            foreach (var pair in pairs)
            {
                pair.Value.SetValue(destination, Convert(pair.Key.GetValue(source, null), pair.Value.PropertyType), null);
            }
            return destination;
        }

        static Type Plain(Type t)
        {
            return Nullable.GetUnderlyingType(t) ?? t;
        }

        static bool IsValue(Type t)
        {
            t = Plain(t);
            return t.IsEnum || t.IsPrimitive || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(string) || t == typeof(Guid);
        }

        static bool CanConvert(Type from, Type to)
        {
            if (to.IsAssignableFrom(from) || Plain(from) == Plain(to))
            {
                return true;
            }
            // Guid only travels as itself; other value types convert among themselves.
            return IsValue(from) && IsValue(to) && Plain(from) != typeof(Guid) && Plain(to) != typeof(Guid);
        }

        static object Convert(object value, Type to)
        {
            if (value == null)
            {
                return to.IsValueType && Nullable.GetUnderlyingType(to) == null ? Activator.CreateInstance(to) : null;
            }
            if (to.IsInstanceOfType(value))
            {
                return value;
            }
            Type plain = Plain(to);
            if (plain.IsEnum)
            {
                return Enum.ToObject(plain, System.Convert.ChangeType(value, Enum.GetUnderlyingType(plain)));
            }
            if (value is Enum)
            {
                value = System.Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            }
            return System.Convert.ChangeType(value, plain);
        }
    }
}
