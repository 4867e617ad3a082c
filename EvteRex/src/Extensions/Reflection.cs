/*
 * Shallow-copies property values from one object into another by matching public property names,
 * so properties holding reference types end up sharing the same instances. It first pairs each
 * public source property with a same-named public destination property, then keeps only the pairs
 * that can be copied, and finally assigns them one by one.
 */
using System;
using System.Reflection;
using System.Linq; 

namespace EvteRex.Extensions
{
    /// <summary>
    /// https://stackoverflow.com/questions/623300/match-properties-between-two-objects
    /// </summary>
    public static class Reflection
    {
        public static void CopyProperties(this object source, object destination)
        {
            if (source == null || destination == null)
            {
                throw new Exception("Source or/and Destination Objects are null");
            }

            Type typeDest = destination.GetType();

            var mySrcList =
                source.GetType()
                    .GetProperties()
                    .Select(srcProp => new { srcProp, targetProperty = typeDest.GetProperty(srcProp.Name) });

            // A pair survives only if the source is readable and the target has a non-private
            // instance setter (protected or internal setters pass) whose type accepts the source
            // type, so a string property can fill an object property but not the reverse.
            var mySelectionPairs =
                mySrcList.Where(c => c.srcProp.CanRead && c.targetProperty != null
                    && (c.targetProperty.GetSetMethod(true) != null
                    && !c.targetProperty.GetSetMethod(true).IsPrivate)
                    && ((c.targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) == 0)
                    && c.targetProperty.PropertyType.IsAssignableFrom(c.srcProp.PropertyType))
                    .Select(c => new { sourceProperty = c.srcProp, targetProperty = c.targetProperty });

            foreach (var selData in mySelectionPairs)
            {
                selData.targetProperty.SetValue(destination, selData.sourceProperty.GetValue(source, null), null);
            }
        }
    }
}
