/*
 * Calls a public method by name through reflection, with no arguments, on obj; an empty name or a
 * method that is not found does nothing.
 */
using System;
using System.Reflection;


namespace  BLL
{
    public class MethodRefelect
    {
        public static void InvokeMethod(Object obj, string assemblyName, string className, string publicMethodName)
        {
            if (string.IsNullOrEmpty(publicMethodName))
            {   
            }
            else
            {
                Assembly ass = Assembly.Load(assemblyName);
                // The type is looked up as the assembly name, a dot, then the class name, so "BLL"
                // and "X" search for "BLL.X".
                Type type = ass.GetType(assemblyName + "." + className);
                MethodInfo method = type == null ? null : type.GetMethod(publicMethodName);

                if (method == null)
                {   
                    return;
                }
                method.Invoke(obj, null);
            }
        }


    }
}
