using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Cake.Utilities
{
    /// <summary>
    /// Finds a user method by assembly, class and method name, and checks its signature with a
    /// validation function. Every step that fails is written to the loading log.
    /// </summary>
    public class ReflectionBase
    {
        /// <summary>
        /// Loads an assembly from a file path, or by name when no such file exists.
        /// </summary>
        private static Assembly LoadAssembly(string assemblyName, List<string> log)
        {
            Assembly result = null;
            try
            {
                if (File.Exists(assemblyName))
                {
                    result = Assembly.LoadFrom(assemblyName);
                }
                else
                {
                    result = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, assemblyName, StringComparison.OrdinalIgnoreCase))
                             ?? Assembly.Load(assemblyName);
                }
            }
            catch (Exception ex)
            {
                log.Add(string.Format("Cannot load the assembly '{0}': {1}", assemblyName, ex.Message));
            }
            return result;
        }

        private static string JoinLog(string loadingLog, List<string> log)
        {
            if (log.Count == 0)
            {
                return loadingLog;
            }
            string text = string.Join(Environment.NewLine, log);
            return string.IsNullOrEmpty(loadingLog) ? text : loadingLog + Environment.NewLine + text;
        }

        public static MethodInfo GetMethodByReflectionFromAssemblyClassAndMethodName(string assemblyName, string className, string methodName,
            Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction,
            ref string loadingLog)
        {
            List<string> log = new List<string>();
            MethodInfo result = null;
            Assembly assembly = LoadAssembly(assemblyName, log);
            if (assembly != null)
            {
                Type type = assembly.GetType(className, false, true);
                if (type == null)
                {
                    log.Add(string.Format("The class '{0}' does not exist in the assembly '{1}'", className, assemblyName));
                }
                else
                {
                    result = FindMethod(type.GetMethods(BindingFlags.Public | BindingFlags.Static), assemblyName, className, methodName, validationFunction, log);
                }
            }
            loadingLog = JoinLog(loadingLog, log);
            return result;
        }

        /// <summary>
        /// As GetMethodByReflectionFromAssemblyClassAndMethodName, but the class may be given
        /// without its namespace: the first type of the assembly with that name is used.
        /// </summary>
        public static MethodInfo GetMethodByReflectionFromAssemblyClassAndMethodName_Smart(string assembly, string @class, string method,
            Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction,
            ref string loadingLog)
        {
            List<string> log = new List<string>();
            MethodInfo result = null;
            Assembly loaded = LoadAssembly(assembly, log);
            if (loaded != null)
            {
                Type type = loaded.GetType(@class, false, true)
                            ?? GetLoadableTypes(loaded, log).FirstOrDefault(t => string.Equals(t.Name, @class, StringComparison.OrdinalIgnoreCase));
                if (type == null)
                {
                    log.Add(string.Format("The class '{0}' does not exist in the assembly '{1}'", @class, assembly));
                }
                else
                {
                    result = FindMethod(type.GetMethods(BindingFlags.Public | BindingFlags.Static), assembly, @class, method, validationFunction, log);
                }
            }
            loadingLog = JoinLog(loadingLog, log);
            return result;
        }

        private static MethodInfo FindMethod(MethodInfo[] methods, string assemblyName, string className, string methodName,
            Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction, List<string> log)
        {
            MethodInfo[] named = methods.Where(m => m.Name == methodName).ToArray();
            if (named.Length == 0)
            {
                log.Add(string.Format("The method '{0}' does not exist in the class '{1}' of the assembly '{2}'", methodName, className, assemblyName));
                return null;
            }
            foreach (MethodInfo candidate in named)
            {
                if (validationFunction == null || validationFunction(candidate, candidate.GetParameters(), assemblyName, className, methodName, log))
                {
                    return candidate;
                }
            }
            return null;
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly, List<string> log)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                log.Add(ex.Message);
                return ex.Types.Where(t => t != null);
            }
        }

        public static Type[] GetTypesFromAssembly(string assemblyName, ref string loadingLog)
        {
            List<string> log = new List<string>();
            Type[] result = null;
            Assembly assembly = LoadAssembly(assemblyName, log);
            if (assembly != null)
            {
                result = GetLoadableTypes(assembly, log).ToArray();
            }
            loadingLog = JoinLog(loadingLog, log);
            return result;
        }

        public static MethodInfo[] GetMethodsFromType(Type type, ref string loadingLog)
        {
            if (type == null)
            {
                loadingLog = JoinLog(loadingLog, new List<string> { "No type given" });
                return null;
            }
            return type.GetMethods(BindingFlags.Public | BindingFlags.Static);
        }

        /// <summary>
        /// True when the method has the expected parameter types (by reference where asked) and
        /// return type; each difference is added to the loading log.
        /// </summary>
        public static bool ValidateFunction(MethodInfo methodInfo, Type[] expectedParameterTypes,
            bool[] isByRefParameterTypes, Type expectedReturnType,
            ParameterInfo[] parameterInfos,
            string assemblyName, string className, string methodName, List<string> loadingLog)
        {
            bool result = true;
            if (methodInfo.ReturnType != expectedReturnType)
            {
                loadingLog.Add(string.Format("The method '{0}.{1}' of '{2}' returns {3}, expected {4}", className, methodName, assemblyName, methodInfo.ReturnType.Name, expectedReturnType.Name));
                result = false;
            }
            if (parameterInfos.Length != expectedParameterTypes.Length)
            {
                loadingLog.Add(string.Format("The method '{0}.{1}' of '{2}' takes {3} parameters, expected {4}", className, methodName, assemblyName, parameterInfos.Length, expectedParameterTypes.Length));
                return false;
            }
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                Type parameterType = parameterInfos[i].ParameterType;
                bool isByRef = parameterType.IsByRef;
                Type elementType = isByRef ? parameterType.GetElementType() : parameterType;
                if (elementType != expectedParameterTypes[i] || isByRef != isByRefParameterTypes[i])
                {
                    loadingLog.Add(string.Format("The parameter {0} of the method '{1}.{2}' of '{3}' is {4}{5}, expected {6}{7}", i + 1, className, methodName, assemblyName,
                        isByRef ? "ref " : string.Empty, elementType.Name, isByRefParameterTypes[i] ? "ref " : string.Empty, expectedParameterTypes[i].Name));
                    result = false;
                }
            }
            return result;
        }
    }
}
