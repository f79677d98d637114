/*
 * Finds which type argument an object supplies to a generic interface definition. For a List<int>
 * with typeof(IEnumerable<>), it returns typeof(int).
 */
using System;
using System.Reflection;

namespace TELRAVIK.Bib.Common
{
    public static class TypeUtils
    {
        public static Type GetGenericInterfaceArgument(object obj, Type intf)
        {
            if (obj == null) return null;
            if (!intf.IsGenericTypeDefinition) throw new System.ArgumentException("The supplied Type is not a generic type definition.", "intf");

            // Looking up the interface by Name finds the constructed form, because a generic
            // definition's name (such as IEnumerable`1) matches every instance of that interface.
            Type concreteIntf = obj.GetType().GetInterface(intf.Name);
            // Only the first type argument is returned, even for interfaces with several.
            if (concreteIntf != null) return concreteIntf.GetGenericArguments()[0];

            return null;
        }
    }
}
