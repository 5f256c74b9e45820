/*
 * Finds assemblies, types and members by name through reflection and checks them against
 * caller-supplied signature rules, reporting every failure as text in a loadingLog string. Each
 * public member lookup runs the same path: its _Internal twin resolves the assembly name with
 * CheckAssemblyNameExistsSmart, GetTypesFromAssembly reuses or loads the assembly and lists its
 * types, GetSourceType picks the class, and the member is fetched and passed to a validation
 * delegate. That delegate reports detail by writing slot 0 of a one-element list, and the
 * ValidateFunction and ValidateConstructor overloads fit that role once the expected types are
 * bound in a lambda. Assemblies found among those already in the current domain are remembered in
 * a static dictionary that every call shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Core.Logging;
using Core.Properties;
using Core.FileSystemUtils;

namespace Core.ReflectionUtils
{
    /// <summary>
    /// All members are static; the name cache below is the only state kept between calls.
    /// </summary>
    public static class ReflectionUtilsModule
    {

        /// <summary>
        /// Maps the assembly string exactly as a caller passed it to the pair (matched simple name,
        /// assembly). It stays null until the first domain match and is filled only by matches
        /// against assemblies already in the domain, never by files found on disk. Keys use the
        /// default case-sensitive comparer, although the domain match that fills it ignores case.
        /// </summary>
        private static Dictionary<string, Tuple<string, Assembly>> nameToAssemblyCache = null;

        #region Public functions

        /// <summary>
        /// Looks only at assemblies already loaded into the current domain, in the order the domain
        /// reports them, and loads nothing new. The first type whose FullName equals the argument
        /// exactly and case-sensitively wins, so "System.String" matches but "string" or "String"
        /// does not, and a nested type must be written with '+', as in "Outer+Inner". Returns null
        /// when nothing matches.
        /// </summary>
        public static Type GetTypeFromFullNameInCurrentDomainAssemblies(string typeFullName)
        {
            // GetTypes throws ReflectionTypeLoadException when an assembly has a type that cannot
            // load; the types of that assembly that did load are still searched.
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    // ex.Types holds null at each position whose type failed to load, so only the
                    // non-null entries are kept for the search.
                    return ex.Types.Where(t => t != null).ToArray();
                }
            }).FirstOrDefault(t => t.FullName == typeFullName);
        }
        
        /// <summary>
        /// Get a type from an assembly as type instance
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <param name="typeName"></param>
        /// <param name="loadingLog"></param>
        /// <returns></returns>
        public static Type GetTypeFromAssembly(string assemblyName, string typeName, ref string loadingLog)
        {
            Type result = null;
            // Starting from null makes GetTypesFromAssembly resolve and load the assembly itself;
            // it hands the assembly back through this ref and appends any failure to loadingLog.
            Assembly sourceAssembly = null;
            Type[] distinctAssemblyTypeList = GetTypesFromAssembly(assemblyName, ref loadingLog, ref sourceAssembly);
            if (sourceAssembly != null)
            {
                // Reached only when an assembly was obtained; a class name missing from its types
                // still gives a null result, with nothing added to the log for that case.
                result = GetSourceType(typeName, distinctAssemblyTypeList);
            }
            return result;
        }

        /// <summary>
        /// Decides whether an assembly name can be resolved, trying each way in turn until one
        /// succeeds: the cache, assemblies already in the domain, then files on disk in several
        /// places. On success assemblyName is rewritten by ref to what worked, either the simple
        /// name of a domain assembly or a file path, and foundAssembly is set only for cache or
        /// domain hits. Every failed attempt adds one message to loadingLog, starting the log when
        /// it is blank and otherwise following a newline. On total failure assemblyName is set back
        /// to the caller's string and the method returns false.
        /// </summary>
        private static bool CheckAssemblyNameExistsSmart(ref string assemblyName, ref string loadingLog, ref Assembly foundAssembly)
        {
            bool result = false;
            // Kept so later successful probes can restore the log to its value on entry,
            // discarding messages added by the probes that failed before them.
            string currentLoadingLog = loadingLog;
            // The caller's string is needed unchanged as the cache key, for the upward file
            // search, and for the last probe of the path as given.
            string originalAssemblyName = assemblyName;

            // Exact-key lookup: "Plugin.dll" and "plugin.dll" are separate entries.
            if (nameToAssemblyCache != null && nameToAssemblyCache.TryGetValue(assemblyName, out var nameAndAssembly))
            {
                result = true;
                assemblyName = nameAndAssembly.Item1;
                foundAssembly = nameAndAssembly.Item2;
            }

            if (!result)
            {


                // Folder passed, try to use export executable name first, it will most probably used
                // Only a .dll or .exe extension is dropped, so a dotted name such as "Core.GUI" stays whole.
                assemblyName = Regex.IsMatch(originalAssemblyName, @"\.(dll|exe)$", RegexOptions.IgnoreCase) ? Path.GetFileNameWithoutExtension(originalAssemblyName) : Path.GetFileName(originalAssemblyName);

                // Assemblies loaded for execution are searched first, then the reflection-only
                // ones, so an executable match wins when both hold the same name.
                if (AppDomain.CurrentDomain != null)
                {
                    Assembly[] allDomainAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                    Assembly tempAssembly = null;
                    if (allDomainAssemblies != null)
                    {
                        foreach (Assembly assem in allDomainAssemblies)
                        {
                            // Only the simple name is compared, ignoring case, version, culture
                            // and key. When two versions share a name, the first one the domain
                            // lists is taken.
                            if (string.Compare(assem.GetName().Name, assemblyName, true) == 0)
                            {
                                tempAssembly = assem;
                                break;
                            }
                        }
                    }
                    if (tempAssembly == null)
                    {
                        allDomainAssemblies = AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies();
                        if (allDomainAssemblies != null)
                        {
                            foreach (Assembly assem in AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies())
                            {
                                if (string.Compare(assem.GetName().Name, assemblyName, true) == 0)
                                {
                                    tempAssembly = assem;
                                    break;
                                }
                            }
                        }
                    }
                    if (tempAssembly != null)
                    {
                        // Nothing has been appended in this call yet, so this keeps the log
                        // exactly as it came in.
                        loadingLog = currentLoadingLog;

                        foundAssembly = tempAssembly;
                        result = true;

                        // Try to cache the name
                        if (nameToAssemblyCache == null)
                        {
                            nameToAssemblyCache = new Dictionary<string, Tuple<string, Assembly>>();
                        }
                        // The first assembly resolved for a given original string stays cached;
                        // later matches for the same key do not replace it.
                        if (!nameToAssemblyCache.ContainsKey(originalAssemblyName))
                        {
                            // Example: "C:\Plugins\My.Tools.dll" is stored as the key with value
                            // ("My.Tools", assembly), so the next call with that exact string
                            // skips the domain scan.
                            nameToAssemblyCache.Add(originalAssemblyName, new Tuple<string, Assembly>(assemblyName, foundAssembly));
                        }
                    }
                    else
                    {
                        // The same start-or-append-on-newline pattern is used for every failed
                        // probe below.
                        if (string.IsNullOrWhiteSpace(loadingLog))
                        {
                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_IN_DOMAIN_FORMAT, assemblyName);
                        }
                        else
                        {
                            loadingLog += Environment.NewLine + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_IN_DOMAIN_FORMAT, assemblyName);
                        }
                    }
                }
            }
            if (!result)
            {
                // At this point assemblyName is the shortened name, tested relative to the process
                // current directory. Example: for "lib\Plugin.dll" this tests "Plugin" with no
                // extension, while "lib\Plugin.config" would test "Plugin.config", since only .dll
                // and .exe are dropped.
                if (File.Exists(assemblyName))
                {
                    // Unlike the later probes, success here does not restore the log, so the
                    // domain-miss message from above stays in it.
                    result = true;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(loadingLog))
                    {
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_FORMAT, assemblyName);
                    }
                    else
                    {
                        loadingLog += Environment.NewLine + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_FORMAT, assemblyName);
                    }
                }
            }
            if (!result)
            {
                // It could be in the same folder as this executable
                if (string.Compare(GetCurrentExecutionWorkingDirectory(), Environment.CurrentDirectory, true) != 0)
                {
                    // Runs only when the folder of this code's assembly differs from the current
                    // directory, because when they match the previous probe already tested the
                    // same place. If that folder is unknown, the bare file name comes back and is
                    // tested relative to the current directory.
                    assemblyName = GetFileNameWithExecutingFolder(Path.GetFileName(assemblyName));
                    if (!string.IsNullOrWhiteSpace(assemblyName))
                    {
                        if (File.Exists(assemblyName))
                        {
                            // Success discards the messages added by the probes that failed before
                            // this one.
                            loadingLog = currentLoadingLog;
                            result = true;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(loadingLog))
                            {
                                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_FORMAT, assemblyName);
                            }
                            else
                            {
                                loadingLog += Environment.NewLine + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_FORMAT, assemblyName);
                            }
                        }

                    }
                }
            }
            if (!result)
            {
                // We search for the last file by its name starting from the executing folder, up to 3 levels
                assemblyName = Path.GetFileName(originalAssemblyName);

                // Uses the original file name with its extension, for example "Plugin.dll", not
                // the shortened form. A non-blank return is taken as the found path and becomes
                // the new assemblyName; a blank or null return means nothing matched.
                assemblyName = FileSystemUtilsModule.GetLastFileWithFileNameLookupUpwards(GetCurrentExecutionWorkingDirectory(), assemblyName, 3);

                // If it's not empty, use it
                if (!string.IsNullOrWhiteSpace(assemblyName))
                {
                    loadingLog = currentLoadingLog;
                    result = true;
                }
                // else nothing found
                else
                {
                    // Original init of assembly fileName
                    assemblyName = originalAssemblyName;

                    // We have one more file to try
                    if (!string.IsNullOrWhiteSpace(originalAssemblyName) && !string.IsNullOrWhiteSpace(Path.GetDirectoryName(originalAssemblyName)))
                    {
                        // This last probe runs only when the caller's string has a folder part,
                        // and tests that path exactly as given, whether absolute or relative to
                        // the current directory.
                        if (File.Exists(originalAssemblyName))
                        {
                            loadingLog = currentLoadingLog;
                            assemblyName = originalAssemblyName;
                            result = true;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(loadingLog))
                            {
                                // The message names both the requested path and the folder the
                                // upward search started from.
                                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_PATH_CHILDREN_FORMAT, originalAssemblyName, GetCurrentExecutionWorkingDirectory());
                            }
                            else
                            {
                                loadingLog += Environment.NewLine + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_FIND_ASSEMBLY_PATH_CHILDREN_FORMAT, originalAssemblyName, GetCurrentExecutionWorkingDirectory());
                            }
                        }
                    }

                }
            }
            // On false, loadingLog holds one line for each failed probe and assemblyName equals
            // the caller's original string.
            return result;
        }
        /// <summary>
        /// The validator receives the method, its parameters, the resolved assembly name, the class
        /// name, the method name, and a list whose slot 0 it may fill with detail. That detail is
        /// appended to the generic failure message. Only static methods pass unless
        /// allowNonStaticMethods is true.
        /// </summary>
        public static MethodInfo GetMethodByReflectionFromAssemblyClassAndMethodName(string assemblyName, string className, string methodName, Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction, ref string loadingLog, bool allowNonStaticMethods = false)
        {
            return GetMethodByReflectionFromAssemblyClassAndMethodName_Internal(assemblyName, className, methodName, validationFunction, ref loadingLog, allowNonStaticMethods);
        }

        private static MethodInfo GetMethodByReflectionFromAssemblyClassAndMethodName_Internal(string assemblyName, string className, string methodName, Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction, ref string loadingLog, bool allowNonStaticMethods = false)
        {
            // Each lookup starts with an empty log, so the text returned describes only this call.
            loadingLog = null;
            MethodInfo methodInfo = null;
            if (!string.IsNullOrWhiteSpace(assemblyName))
            {
                Assembly sourceAssembly = null;
                // assemblyName is rewritten here to the resolved simple name or path, and every
                // later step and message uses the rewritten value.
                if (CheckAssemblyNameExistsSmart(ref assemblyName, ref loadingLog, ref sourceAssembly))
                {
                    // Once the assembly is resolved, the probe messages are dropped so that only
                    // errors from the following steps reach the caller; the field and property
                    // lookups keep them.
                    loadingLog = null;
                    // For a domain or cache hit the assembly is already set and is reused;
                    // otherwise it is loaded from the resolved path.
                    Type[] allTypes = GetTypesFromAssembly(assemblyName, ref loadingLog, ref sourceAssembly);
                    if (allTypes != null && allTypes.Length > 0)
                    {
                        Type sourceType = GetSourceType(className, allTypes);
                        if (sourceType != null)
                        {
                            if (!string.IsNullOrWhiteSpace(methodName))
                            {

                                try
                                {
                                    // Type.GetMethod(string) searches public methods only, static
                                    // or instance and including inherited ones, case-sensitively,
                                    // and throws AmbiguousMatchException when overloads share the
                                    // name.
                                    methodInfo = CheckMethodInfo(sourceType.GetMethod(methodName), assemblyName, className, methodName, validationFunction, allowNonStaticMethods, ref loadingLog, ref sourceType);
                                }
                                catch (AmbiguousMatchException)
                                {
                                    // Ambiguous => we will try to find the right signature
                                    List<MethodInfo> candidateMethods = GetMethodsInTypeByName(sourceType, methodName);
                                    // The overloads are tried in the order GetMethods returns
                                    // them, and the first one accepted by CheckMethodInfo wins.
                                    // Each rejected overload overwrites loadingLog, and if none
                                    // passes, the multiple-signatures message below replaces the
                                    // per-overload details.
                                    if (candidateMethods != null && candidateMethods.Count > 0)
                                    {
                                        foreach (MethodInfo mi in candidateMethods)
                                        {
                                            methodInfo = CheckMethodInfo(mi, assemblyName, className, methodName, validationFunction, allowNonStaticMethods, ref loadingLog, ref sourceType);
                                            if (methodInfo != null)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    if (methodInfo == null)
                                    {
                                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_WITH_MULTIPLE_SIGNATURES_FOUND_FORMAT, methodName, className, assemblyName);

                                    }
                                }

                            }
                            else
                            {
                                // A blank method name is reported only after the assembly and
                                // class have both been found.
                                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NAME_EMPTY_FORMAT, className, assemblyName);
                            }
                        }
                        else
                        {
                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_NOT_FOUND_FORMAT, className, assemblyName);
                        }
                    }
                    else
                    {
                        // Fires when the assembly yields no types, for example after a type-load
                        // failure. The generic message is added only when the log is blank, so a
                        // loader detail written by GetTypesFromAssembly is kept.
                        if (string.IsNullOrWhiteSpace(loadingLog))
                        {
                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_EMPTY_ASSEMBLY_FOUND_FORMAT, assemblyName);
                        }
                    }
                }

            }
            else
            {
                // A blank assembly name is rejected before any probing, so it never reaches the
                // cache.
                loadingLog = Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_ASSEMBLY_NAME_EMPTY;
            }
            return methodInfo;
        }

        /// <summary>
        /// Returns null for a null type or a blank name. Otherwise it returns a list, possibly
        /// empty, of the public methods whose name matches case-sensitively; every overload with
        /// that name is included.
        /// </summary>
        private static List<MethodInfo> GetMethodsInTypeByName(Type sourceType, string methodName)
        {
            List<MethodInfo> methodInfoList = null;
            if (sourceType != null && !string.IsNullOrWhiteSpace(methodName))
            {
                methodInfoList = sourceType.GetMethods().Where(mi => string.Compare(mi.Name, methodName, false) == 0).ToList();
            }
            return methodInfoList;
        }

        /// <summary>
        /// Returns methodInfo only when it is non-null, passes the static rule and is accepted by
        /// validationFunction; otherwise it returns null and writes a matching message to
        /// loadingLog. A rejection by the validator also sets the caller's sourceType to null
        /// through the ref parameter.
        /// </summary>
        private static MethodInfo CheckMethodInfo(MethodInfo methodInfo, string assemblyName, string className, string methodName, Func<MethodInfo, ParameterInfo[], string, string, string, System.Collections.Generic.List<string>, bool> validationFunction, bool allowNonStaticMethods, ref string loadingLog, ref Type sourceType)
        {
            MethodInfo result = null;
            if (methodInfo != null)
            {

                // This reduces to allowNonStaticMethods || methodInfo.IsStatic: instance methods
                // are refused only when the flag is false.
                if (allowNonStaticMethods || (!allowNonStaticMethods && methodInfo.IsStatic))
                {
                    ParameterInfo[] paramInfos = methodInfo.GetParameters();
                    // The single pre-filled slot lets the validator write its detail at index 0
                    // without adding to the list; an untouched slot appends nothing.
                    List<string> myLoadingLog = new List<string>() { string.Empty };
                    if (!validationFunction(methodInfo, paramInfos, assemblyName, className, methodName, myLoadingLog))
                    {
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PARAMETER_TYPE_PROBLEM_FOUND_FORMAT, methodName, className, assemblyName);
                        if (myLoadingLog != null && myLoadingLog.Count > 0)
                        {
                            // The detail is joined directly after the generic message with no
                            // separator, so any spacing has to come from the validator's own text.
                            loadingLog += myLoadingLog[0];
                        }
                        sourceType = null;
                    }
                    else
                    {
                        result = methodInfo;
                    }
                }
                else
                {
                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_NON_STATIC_METHOD_FOUND_FORMAT, methodName, className, assemblyName);
                }
            }
            else
            {
                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NOT_FOUND_FORMAT, methodName, className, assemblyName);
            }
            return result;
        }

        /// <summary>
        /// Looks up a public field by case-sensitive name with Type.GetField and accepts only
        /// static fields, with no option for instance fields. The validator receives the field, the
        /// resolved assembly name, the class name, the field name and the one-slot detail list.
        /// </summary>
        public static FieldInfo GetFieldByReflectionFromAssemblyClassAndFieldName(string assemblyName, string className, string fieldName, Func<FieldInfo, string, string, string, System.Collections.Generic.List<string>, bool> validationFunction, ref string loadingLog)
        {
            return GetFieldByReflectionFromAssemblyClassAndFieldName_Internal(assemblyName, className, fieldName, validationFunction, ref loadingLog);
        }

        private static FieldInfo GetFieldByReflectionFromAssemblyClassAndFieldName_Internal(string assemblyName, string className, string fieldName, Func<FieldInfo, string, string, string, System.Collections.Generic.List<string>, bool> validationFunction, ref string loadingLog)
        {
            // Unlike the method lookup, probe messages written while resolving the assembly are
            // not cleared afterwards, so they can precede later errors or remain after a success.
            loadingLog = null;
            FieldInfo result = null;
            if (!string.IsNullOrWhiteSpace(assemblyName))
            {
                Assembly sourceAssembly = null;
                if (CheckAssemblyNameExistsSmart(ref assemblyName, ref loadingLog, ref sourceAssembly))
                {
                    Type[] allTypes = GetTypesFromAssembly(assemblyName, ref loadingLog, ref sourceAssembly);
                    if (allTypes != null && allTypes.Length > 0)
                    {
                        Type sourceType = GetSourceType(className, allTypes);
                        if (sourceType != null)
                        {
                            if (!string.IsNullOrWhiteSpace(fieldName))
                            {
                                try
                                {
                                    FieldInfo fieldInfo = sourceType.GetField(fieldName);

                                    if (fieldInfo != null)
                                    {
                                        // An instance field is refused before the validator runs.
                                        if (fieldInfo.IsStatic)
                                        {
                                            List<string> myLoadingLog = new List<string>() { string.Empty };
                                            if (!validationFunction(fieldInfo, assemblyName, className, fieldName, myLoadingLog))
                                            {
                                                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PARAMETER_TYPE_PROBLEM_FOUND_FORMAT, fieldName, className, assemblyName);
                                                if (myLoadingLog != null && myLoadingLog.Count > 0)
                                                {
                                                    loadingLog += myLoadingLog[0];
                                                }
                                                sourceType = null;
                                            }
                                            else
                                            {
                                                result = fieldInfo;
                                            }
                                        }
                                        else
                                        {
                                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_NON_STATIC_FIELD_FOUND_FORMAT, fieldName, className, assemblyName);
                                        }
                                    }
                                    else
                                    {
                                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_FIELD_NOT_FOUND_FORMAT, fieldName, className, assemblyName);
                                    }
                                }
                                catch (AmbiguousMatchException)
                                {
                                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_FIELD_WITH_MULTIPLE_SIGNATURES_FOUND_FORMAT, fieldName, className, assemblyName);
                                }

                            }
                            else
                            {
                                // A blank field name is reported with the method-name-empty
                                // message, since no field-specific text is used here.
                                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NAME_EMPTY_FORMAT, className, assemblyName);
                            }
                        }
                        else
                        {
                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_NOT_FOUND_FORMAT, className, assemblyName);
                        }
                    }
                    else
                    {
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_EMPTY_ASSEMBLY_FOUND_FORMAT, assemblyName);
                    }
                }

            }
            else
            {
                loadingLog = Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_ASSEMBLY_NAME_EMPTY;
            }
            return result;
        }

        /// <summary>
        /// Looks up a public property by case-sensitive name and accepts static and instance
        /// properties alike. Only the validator can reject a property that was found.
        /// </summary>
        public static PropertyInfo GetPropertyByReflectionFromAssemblyClassAndFieldName(string assemblyName, string className, string propertyName, Func<PropertyInfo, string, string, string, System.Collections.Generic.List<string>, bool> validationFunction, ref string loadingLog)
        {
            return GetPropertyByReflectionFromAssemblyClassAndFieldName_Internal(assemblyName, className, propertyName, validationFunction, ref loadingLog);
        }


        private static PropertyInfo GetPropertyByReflectionFromAssemblyClassAndFieldName_Internal(string assemblyName, string className, string propertyName, Func<PropertyInfo, string, string, string, System.Collections.Generic.List<string>, bool> validationFunction, ref string loadingLog)
        {
            loadingLog = null;
            PropertyInfo result = null;
            if (!string.IsNullOrWhiteSpace(assemblyName))
            {
                Assembly sourceAssembly = null;
                if (CheckAssemblyNameExistsSmart(ref assemblyName, ref loadingLog, ref sourceAssembly))
                {
                    Type[] allTypes = GetTypesFromAssembly(assemblyName, ref loadingLog, ref sourceAssembly);
                    if (allTypes != null && allTypes.Length > 0)
                    {
                        Type sourceType = GetSourceType(className, allTypes);
                        if (sourceType != null)
                        {
                            if (!string.IsNullOrWhiteSpace(propertyName))
                            {
                                try
                                {
                                    // Type.GetProperty(string) throws AmbiguousMatchException when
                                    // more than one public property has the name, for example
                                    // overloaded indexers named Item.
                                    PropertyInfo propertyInfo = sourceType.GetProperty(propertyName);

                                    if (propertyInfo != null)
                                    {
                                        List<string> myLoadingLog = new List<string>() { string.Empty };
                                        if (!validationFunction(propertyInfo, assemblyName, className, propertyName, myLoadingLog))
                                        {
                                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PARAMETER_TYPE_PROBLEM_FOUND_FORMAT, propertyName, className, assemblyName);
                                            if (myLoadingLog != null && myLoadingLog.Count > 0)
                                            {
                                                loadingLog += myLoadingLog[0];
                                            }
                                            sourceType = null;
                                        }
                                        else
                                        {
                                            result = propertyInfo;
                                        }
                                    }
                                    else
                                    {
                                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PROPERTY_NOT_FOUND_FORMAT, propertyName, className, assemblyName);
                                    }
                                }
                                catch (AmbiguousMatchException)
                                {
                                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PROPERTY_WITH_MULTIPLE_SIGNATURES_FOUND_FORMAT, propertyName, className, assemblyName);
                                }

                            }
                            else
                            {
                                // The property-specific empty-name message is used here, unlike
                                // the field lookup.
                                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PROPERTY_NAME_EMPTY_FORMAT, className, assemblyName);
                            }
                        }
                        else
                        {
                            loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_NOT_FOUND_FORMAT, className, assemblyName);
                        }
                    }
                    else
                    {
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_EMPTY_ASSEMBLY_FOUND_FORMAT, assemblyName);
                    }
                }

            }
            else
            {
                loadingLog = Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_ASSEMBLY_NAME_EMPTY;
            }
            return result;
        }

        /// <summary>
        /// Finds a constructor of a class and can first close a generic class with specificTypes,
        /// given in the order of its type parameters. Without bindingAttr only public instance
        /// constructors are searched; null constructorParameterTypes asks for the parameterless
        /// one. The validator receives the constructor, its parameters, the assembly name, the
        /// class name and the one-slot detail list.
        /// </summary>
        public static ConstructorInfo GetConstructorByReflectionFromAssemblyNameAndClassName(string assemblyName, string className, Type[] constructorParameterTypes, Func<ConstructorInfo, ParameterInfo[], string, string, List<string>, bool> validationFunction, Type[] specificTypes, ref string loadingLog, BindingFlags? bindingAttr = null)
        {
            return GetConstructorByReflectionFromAssemblyNameAndClassName_Internal(assemblyName, className, constructorParameterTypes, validationFunction, specificTypes, ref loadingLog,  bindingAttr);
        }

        private static ConstructorInfo GetConstructorByReflectionFromAssemblyNameAndClassName_Internal(string assemblyName, string className, Type[] constructorParameterTypes, Func<ConstructorInfo, ParameterInfo[], string, string, List<string>, bool> validationFunction, Type[] specificTypes, ref string loadingLog, BindingFlags? bindingAttr = null)
        {
            loadingLog = null;
            ConstructorInfo constructorInfo = null;
            if (!string.IsNullOrWhiteSpace(assemblyName))
            {
                Assembly sourceAssembly = null;

                // There is no separate probe step here: with a null sourceAssembly,
                // GetTypesFromAssembly resolves the name through GetAssemblyFromFileName, and the
                // caller's assemblyName is not rewritten.
                Type[] allTypes = GetTypesFromAssembly(assemblyName, ref loadingLog, ref sourceAssembly);
                if (allTypes != null && allTypes.Length > 0)
                {
                    
                Type sourceType = GetSourceType(className, allTypes);
                if (sourceType != null)
                {

                    // For now we check only one constructor
                    // Afterwards we could have an enumerator stopping when the constructor match one validation function
                    Type[] genericSpecificiTypeArray = ResolveGenericTypeWithSpecificTypeParameter(assemblyName, className, specificTypes, ref sourceType, ref loadingLog);

                    // A type that is still open cannot be constructed. That happens when no
                    // specificTypes were given, their count was wrong, or a constraint check
                    // failed.
                    if (!sourceType.ContainsGenericParameters)
                    {
                        // loadingLog is an out argument here, so whatever text it held before,
                        // such as loader messages, is replaced.
                        constructorInfo = GetConstructorFromTypeWithoutCaringAboutGenericParameters(sourceType, constructorParameterTypes, out loadingLog, validationFunction, assemblyName, className, bindingAttr);

                        if (constructorInfo == null)
                        {
                            sourceType = null;
                        }
                    }
                    else
                    {
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_NOT_INSTANTIABLE_GENERIC_TYPE, className, assemblyName);
                        // Adds the expected parameter list, for example "<TKey, TValue>", to show
                        // the caller what to supply.
                        loadingLog += "\r\n" + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_GENERIC_TYPE_FOUND_EXPECTED_TYPE_PARAMETER_SIGNATURE, GetGenericTypeSignature(genericSpecificiTypeArray));

                    }
                }
                else
                {
                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_NOT_FOUND_FORMAT, className, assemblyName);
                }
                        
                    }
                    else
                    {
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_EMPTY_ASSEMBLY_FOUND_FORMAT, assemblyName);
                    }

            }
            else
            {
                loadingLog = Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_ASSEMBLY_NAME_EMPTY;
            }
            return constructorInfo;
        }

        /// <summary>
        /// Public, so it can also be called with an already known Type. assemblyName and className
        /// only feed messages and the validator; when omitted they default to the assembly's full
        /// name and the type's assembly-qualified name. The constructor is found by a manual scan
        /// for open generic definitions and by Type.GetConstructor otherwise, then passed to the
        /// validator if one is given.
        /// </summary>
        public static ConstructorInfo GetConstructorFromTypeWithoutCaringAboutGenericParameters(Type sourceType, Type[] constructorParameterTypes, out string loadingLog, Func<ConstructorInfo, ParameterInfo[], string, string, List<string>, bool> validationFunction = null, string assemblyName = null, string className = null, BindingFlags? bindingAttr = null)
        {
            ConstructorInfo constructorInfo = null;
            loadingLog = null;
            assemblyName = assemblyName == null ? sourceType.Assembly.FullName : assemblyName;
            className = className == null ? sourceType.AssemblyQualifiedName : className;

            // For an open definition, parameter types can themselves be generic parameters, so
            // matching is done by comparing each parameter type against the requested type in
            // order.
            if (sourceType.IsGenericTypeDefinition)
            {
                // Go through all of the constructors to find the right one by types count and type
                foreach (ConstructorInfo contructorI in !bindingAttr.HasValue ? sourceType.GetConstructors() : sourceType.GetConstructors(bindingAttr.Value))
                {
                    // Non-public constructors are skipped in this branch even when bindingAttr
                    // includes NonPublic.
                    if (contructorI.IsPublic)
                    {
                        ParameterInfo[] prmInfos = contructorI.GetParameters();
                        if (prmInfos == null)
                        {
                            if (constructorParameterTypes == null || constructorParameterTypes.Length == 0)
                            {
                                constructorInfo = contructorI;
                                break;
                            }
                        }
                        // A null constructorParameterTypes never matches in this branch. An empty
                        // array matches a parameterless constructor: the loop never runs, so index
                        // stays -1, which equals Length - 1 = -1.
                        if (prmInfos != null && constructorParameterTypes != null && prmInfos.Length == constructorParameterTypes.Length)
                        {
                            // Iterate on prameters to find matching one
                            int index = -1;
                            foreach (ParameterInfo prmI in prmInfos)
                            {
                                index++;
                                // Equality is exact with no assignability check. A parameter typed
                                // T matches only when the caller passes that same generic
                                // parameter Type, for example
                                // typeof(Box<>).GetGenericArguments()[0].
                                if (prmI.ParameterType != constructorParameterTypes[index])
                                {
                                    // A mismatch moves index past the last position, so the test
                                    // below fails wherever the mismatch is.
                                    index = prmInfos.Length;
                                    break;
                                }
                            }
                            // If the last index is reached, it's fine
                            if (index == prmInfos.Length - 1)
                            {
                                // Full-match trace: parameters (Int32, String) against (Int32,
                                // String) move index through 0 and 1, ending at 1 = 2 - 1, so the
                                // constructor is taken. The first match in GetConstructors order
                                // wins.
                                constructorInfo = contructorI;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // With bindingAttr given, DefaultBinder is used and the modifiers are null;
                    // without it, only public instance constructors are searched. Null parameter
                    // types mean the parameterless constructor.
                    constructorInfo = bindingAttr == null ? sourceType.GetConstructor(constructorParameterTypes ?? Type.EmptyTypes) : sourceType.GetConstructor(bindingAttr.Value, Type.DefaultBinder, constructorParameterTypes ?? Type.EmptyTypes, null);
                }
                catch (AmbiguousMatchException)
                {
                    constructorInfo = null;
                    // There is no method name for a constructor, so className fills both the
                    // method and class slots of the message.
                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_WITH_MULTIPLE_SIGNATURES_FOUND_FORMAT, className, className, assemblyName);
                }
            }

            try
            {
                if (constructorInfo != null)
                {
                    ParameterInfo[] prmInfos = constructorInfo.GetParameters();
                    List<string> myLoadingLog = new List<string>() { string.Empty };
                    // With no validation function any constructor found is returned; on validation
                    // failure a message is written and no constructor is returned.
                    if (validationFunction != null && !validationFunction(constructorInfo, prmInfos, assemblyName, className, myLoadingLog))
                    {
                        // The same className-twice substitution as above.
                        loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_PARAMETER_TYPE_PROBLEM_FOUND_FORMAT, className, className, assemblyName);
                        if (myLoadingLog != null && myLoadingLog.Count > 0)
                        {
                            loadingLog += myLoadingLog[0];
                        }
                        constructorInfo = null;
                    }
                }
                else
                {
                    // When no constructor was found, including after an ambiguity, this not-found
                    // message replaces any earlier text.
                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NOT_FOUND_FORMAT, className, className, assemblyName);
                }

            }
            catch (AmbiguousMatchException)
            {
                constructorInfo = null;
                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_WITH_MULTIPLE_SIGNATURES_FOUND_FORMAT, className, className, assemblyName);
            }
            return constructorInfo;

        }

        /// <summary>
        /// Acts only when sourceType is generic and specificTypes is non-null; otherwise it returns
        /// null and leaves sourceType and the log alone. Example: a definition Pair&lt;TLeft,
        /// TRight&gt; with specificTypes {String, Int32} has two parameters, each is checked
        /// against its constraints, and sourceType becomes Pair&lt;String, Int32&gt;. With {String}
        /// alone the counts are 2 and 1, so the mismatch is logged and the type stays open.
        /// </summary>
        private static Type[] ResolveGenericTypeWithSpecificTypeParameter(string assemblyName, string className, Type[] specificTypes, ref Type sourceType, ref string loadingLog)
        {
            Type[] distinctGenericArgumentTypeArray = null;
            // Generic type array
            if (sourceType.IsGenericType && specificTypes != null)
            {
                distinctGenericArgumentTypeArray = sourceType.GetGenericArguments();

                if (distinctGenericArgumentTypeArray != null && distinctGenericArgumentTypeArray.Length > 0)
                {
                    // Filter generic type arguments with only the generic parameters but still wearing the default order
                    distinctGenericArgumentTypeArray = distinctGenericArgumentTypeArray.Where(t => t.IsGenericParameter).OrderBy(t => t.GenericParameterPosition).ToArray();
                }

                // If same count
                if (distinctGenericArgumentTypeArray?.Length == specificTypes?.Length)
                {
                    // Iterate on generic type in order to find if we have something wrong with types
                    int lastIndex = distinctGenericArgumentTypeArray.Length - 1;
                    // Starting false means a type with zero open parameters and an empty
                    // specificTypes is never closed: the loop does not run and sourceType is left
                    // as it was.
                    bool result = false;
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        Type genericParameterType = distinctGenericArgumentTypeArray[i];
                        Type providedParameterType = specificTypes[i];

                        result = ValidateGenericTypeParameter(genericParameterType, providedParameterType);
                        if (!result)
                        {
                            // The position i in the message is zero-based, matching the order of
                            // specificTypes.
                            loadingLog += "\r\n" + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_GENERIC_TYPE_FOUND_WITH_PARAMETER_TYPE_MISMATCH_EXPECTED_FOUND_AT_POSITION, assemblyName, className, i, genericParameterType.Name, providedParameterType.Name);
                            loadingLog += "\r\n" + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_GENERIC_TYPE_FOUND_EXPECTED_TYPE_PARAMETER_SIGNATURE, GetGenericTypeSignature(distinctGenericArgumentTypeArray));
                            // Checking stops at the first failing parameter, so only one mismatch
                            // is reported.
                            break;
                        }
                    }
                    if (result)
                    {
                        // Any exception from MakeGenericType is not caught here and reaches the
                        // caller.
                        sourceType = sourceType.MakeGenericType(specificTypes);
                    }
                }
                // If not the same count, report the mismatch
                else
                {
                    // Unlike the per-parameter messages, this one starts without a newline, so it
                    // joins directly onto any text already in the log.
                    loadingLog += string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_GENERIC_TYPE_FOUND_NOT_PARAMETER_TYPE_LIST_COUNT_MISMATCH_EXPECTED_FOUND, assemblyName, className, distinctGenericArgumentTypeArray?.Length, specificTypes?.Length);
                    loadingLog += "\r\n" + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CLASS_GENERIC_TYPE_FOUND_EXPECTED_TYPE_PARAMETER_SIGNATURE, GetGenericTypeSignature(distinctGenericArgumentTypeArray));
                }
            }

            return distinctGenericArgumentTypeArray;
        }

        /// <summary>
        /// Public entry that can also load the assembly: when sourceAssembly is null it is resolved
        /// by name and handed back through the ref for reuse. Returns the assembly's types, or null
        /// when the assembly cannot be obtained or GetTypes fails. Messages are appended to
        /// loadingLog without a separator.
        /// </summary>
        public static Type[] GetTypesFromAssembly(string assemblyName, ref string loadingLog, ref Assembly sourceAssembly)
        {
            Type[] distinctAssemblyTypeList = null;

            // Get the assembly
            if (sourceAssembly == null)
            {
                sourceAssembly = GetAssemblyFromFileName(assemblyName, ref loadingLog);
            }

            // Get the type
            if (sourceAssembly != null)
            {
                string loaderExceptionMessage = string.Empty;
                try
                {
                    // A partial type-load failure returns null here, not the types that did load,
                    // unlike the domain-wide search at the top of the class.
                    distinctAssemblyTypeList = sourceAssembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    Exception[] loaderExceptions = ex.LoaderExceptions;
                    if (loaderExceptions != null && loaderExceptions.Count() > 0)
                    {
                        // Normally, it only contains one exception of type (FileNotFoundException)
                        loaderExceptionMessage = ex.LoaderExceptions[0].Message;
                        if (!string.IsNullOrWhiteSpace(loaderExceptionMessage))
                        {
                            loadingLog += string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_LOAD_ASSEMBLY_WITH_DETAILS_FORMAT, assemblyName, loaderExceptionMessage);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any other failure also yields null, with nothing added to the log.
                    distinctAssemblyTypeList = null;
                }
            }
            else
            {
                loadingLog += string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_LOAD_ASSEMBLY_FORMAT, assemblyName);
            }
            return distinctAssemblyTypeList;
        }


        #endregion

        #region Private functions

        /// <summary>
        /// Runs the full probe chain on a local copy of the name, so the caller's string is not
        /// changed. A domain or cache hit returns that assembly directly; otherwise
        /// Assembly.LoadFrom opens the path the probes settled on, or the original string if every
        /// probe failed. Any exception is added to the log and sent to CoreLog, and null is
        /// returned.
        /// </summary>
        private static Assembly GetAssemblyFromFileName(string assemblyName, ref string loadingLog)
        {
            Assembly sourceAssembly = null;
            try
            {
                CheckAssemblyNameExistsSmart(ref assemblyName, ref loadingLog, ref sourceAssembly);
                if (sourceAssembly == null)
                {
                    // A relative path is resolved against the process current directory, so a bare
                    // "Plugin.dll" loads only if it is there.
                    sourceAssembly = Assembly.LoadFrom(assemblyName);
                }
            }
            catch (Exception ex)
            {
                loadingLog += string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_LOAD_ASSEMBLY_ERROR_FOUND_FORMAT, assemblyName, ex.Message);
                CoreLog.GetInstance().WriteException(ex);
            }
            return sourceAssembly;
        }

        /// <summary>
        /// Returns the public methods of type, static and instance, including inherited ones. On
        /// failure loadingLog is overwritten rather than appended, and null is returned.
        /// </summary>
        public static MethodInfo[] GetMethodsFromType(Type type, ref string loadingLog)
        {
            MethodInfo[] methodInfoArray = null;

            if (type != null)
            {
                try
                {
                    methodInfoArray = type.GetMethods();
                }
                catch (Exception ex)
                {
                    loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_RETRIEVE_METHOD_NAMES_FORMAT, ex.Message);
                }
            }
            else
            {
                loadingLog = Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_NULL_CLASS_PARAMETER;
            }

            return methodInfoArray;
        }



        /// <summary>
        /// Returns null for a blank className or an empty type list. A name containing '[' goes to
        /// Type.GetType; otherwise any text after the first comma is dropped, for example
        /// "Demo.Widget, Demo" becomes "Demo.Widget". A namespace-qualified name is compared
        /// against FullName and any other name against the simple Name, both ignoring case, and the
        /// first hit in assemblyTypes wins.
        /// </summary>
        private static Type GetSourceType(string className, Type[] assemblyTypes)
        {
            Type sourceType = null;
            if (!string.IsNullOrWhiteSpace(className) && assemblyTypes != null && assemblyTypes.Length > 0)
            {
                // We use the AssemblyQualifiedName
                if (className.Contains("["))
                {
                    // This branch ignores assemblyTypes and resolves names such as
                    // "System.Collections.Generic.List`1[[System.Int32]]"; Type.GetType returns
                    // null when the name resolves to nothing.
                    sourceType = Type.GetType(className);
                }
                else
                {

                    // Sometimes the type is already with an assemblyQualifiedName
                    if (className.Contains(","))
                    {
                        string[] splitArray = Regex.Split(className, ",");
                        if (splitArray != null && splitArray.Length > 0)
                        {
                            className = splitArray[0];
                        }
                    }


                    // The pattern needs at least one dot, and each identifier segment needs at
                    // least two characters, with optional +Nested parts and a `N arity suffix. So
                    // "Demo.Widget" and "Demo.Box`1" count as qualified, while "Widget", or "Ns.X"
                    // with its one-letter segment, fall to the simple-Name comparison.
                    MatchCollection matchCollection = Regex.Matches(className, @"^(@?[a-zA-Z_]\w+(?:\.@?[a-zA-Z_]\w+)+)(?:\+@?[a-zA-Z_]\w+)*(?:`\d+)?$", RegexOptions.None);
                    if (matchCollection == null || matchCollection.Count <= 0)
                    {
                        // With simple names, a class of that name in any namespace matches, so the
                        // first one in assemblyTypes is chosen.
                        sourceType = assemblyTypes.FirstOrDefault(assemblyType => string.Compare(assemblyType.Name, className, true) == 0);
                    }
                    else
                    {
                        sourceType = assemblyTypes.FirstOrDefault(assemblyType => string.Compare(assemblyType.FullName, className, true) == 0);
                    }
                }
            }
            return sourceType;
        }
        #region Utils functions

        /// <summary>
        /// Rebuild filename with executing folder (ex: to have a correct referenced asssembly)
        /// </summary>
        /// <param name="fileNameWithoutFolder"></param>
        /// <returns></returns>
        private static string GetFileNameWithExecutingFolder(string fileNameWithoutFolder)
        {
            // When the folder of this code's assembly is unknown, the bare file name is returned,
            // and later tests treat it as relative to the current directory.
            string folder = GetCurrentExecutionWorkingDirectory();
            if (!string.IsNullOrWhiteSpace(folder))
            {
                return Path.Combine(folder, fileNameWithoutFolder);
            }
            else
            {
                return fileNameWithoutFolder;
            }
        }


        /// <summary>
        ///  Current folder
        /// </summary>
        /// <returns></returns>
        private static string GetCurrentExecutionWorkingDirectory()
        {
            // Returns the folder of the assembly holding this code, which can differ from both the
            // entry executable's folder and Environment.CurrentDirectory. It returns null when
            // Location is empty, as for an assembly loaded from bytes.
            string strWorkPath = null;
            Assembly asm = Assembly.GetExecutingAssembly();
            if (asm != null && !string.IsNullOrWhiteSpace(asm.Location))
            {
                strWorkPath = Path.GetDirectoryName(asm.Location);
            }
            return strWorkPath;
        }

        /// <summary>
        /// Validates that a field has the expected type
        /// </summary>
        /// <param name="fieldInfo"></param>
        /// <param name="expectedReturnType"></param>
        /// <param name="assemblyName"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <param name="loadingLog"></param>
        /// <returns></returns>    
        public static bool ValidateFunction(FieldInfo fieldInfo, Type expectedReturnType, string assemblyName, string className, string methodName, List<string> loadingLog)
        {
            bool result = false;
            result = false;
            if (fieldInfo != null)
            {
                string myLoadingLog = null;
                result = ValidateReturnType(fieldInfo, expectedReturnType, ref myLoadingLog);
                loadingLog[0] = myLoadingLog;
            }
            else
            {
                loadingLog[0] = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NOT_FOUND, methodName, className, assemblyName);
            }
            return result;
        }

        /// <summary>
        /// Parameters are checked first, and the return type only if they all pass, so slot 0
        /// carries the parameter errors or the return-type error, not both. For a method returning
        /// nothing pass typeof(void); a null expectedReturnType makes the check fail with no
        /// detail.
        /// </summary>
        public static bool ValidateFunction(MethodInfo methodInfo, Type[] expectedParameterTypes, bool[] isByRefParameterTypes, Type expectedReturnType, ParameterInfo[] parameterInfos, string assemblyName, string className, string methodName, List<string> loadingLog)
        {
            bool result = false;
            result = false;
            if (methodInfo != null)
            {
                if (parameterInfos != null)
                {
                    string myLoadingLog = null;
                    result = ValidateParameters(parameterInfos, expectedParameterTypes, isByRefParameterTypes, expectedReturnType, ref myLoadingLog);
                    if (result)
                    {
                        result = ValidateReturnType(methodInfo, expectedReturnType, ref myLoadingLog);
                    }
                    loadingLog[0] = myLoadingLog;
                }
                else
                {
                    loadingLog[0] = GetExpectedFunctionSignature(parameterInfos, methodInfo.ReturnType, expectedParameterTypes, isByRefParameterTypes, expectedReturnType);
                }
            }
            else
            {
                loadingLog[0] = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NOT_FOUND, methodName, className, assemblyName);
            }
            return result;
        }

        /// <summary>
        /// A constructor's return type is taken to be its declaring type. Example: with
        /// expectedReturnType IPlugin, a constructor of a class implementing IPlugin passes, and a
        /// constructor of any other class fails with a mismatch message.
        /// </summary>
        public static bool ValidateConstructor(ConstructorInfo constructorInfo, Type[] expectedParameterTypes, bool[] isByRefParameterTypes, Type expectedReturnType, ParameterInfo[] parameterInfos, string assemblyName, string className, List<string> loadingLog)
        {
            bool result = false;
            result = false;
            if (constructorInfo != null)
            {
                if (parameterInfos != null)
                {
                    string myLoadingLog = null;
                    result = ValidateParameters(parameterInfos, expectedParameterTypes, isByRefParameterTypes, expectedReturnType, ref myLoadingLog);
                    if (result)
                    {
                        result = ValidateReturnType(constructorInfo, expectedReturnType, ref myLoadingLog);
                    }
                    loadingLog[0] = myLoadingLog;
                }
                else
                {
                    loadingLog[0] = GetExpectedFunctionSignature(parameterInfos, constructorInfo.DeclaringType, expectedParameterTypes, isByRefParameterTypes, expectedReturnType);
                }
            }
            else
            {
                loadingLog[0] = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_METHOD_NOT_FOUND, className, className, assemblyName);
            }
            return result;
        }

        /// <summary>
        /// Null parameterInfos fail, while null expectedParameterTypes accept any parameter list.
        /// When the counts match, every parameter is checked without stopping early, so each
        /// mismatch adds its own message. isByRefParameterTypes is indexed alongside the expected
        /// types and needs at least as many entries.
        /// </summary>
        private static bool ValidateParameters(ParameterInfo[] parameterInfos, Type[] expectedParameterTypes, bool[] isByRefParameterTypes, Type expectedReturnType, ref string loadingLog)
        {
            bool result = false;
            if (parameterInfos != null)
            {
                result = true;
                if (expectedParameterTypes != null)
                {
                    if (parameterInfos.Length == expectedParameterTypes.Length)
                    {
                        int index = 0;
                        foreach (ParameterInfo prmI in parameterInfos)
                        {
                            var resultParam = ValidateParameter(prmI, index, expectedParameterTypes[index], isByRefParameterTypes[index], ref loadingLog);
                            // Using &= keeps checking after a failure while the result stays
                            // false.
                            result &= resultParam;
                            index++;
                        }
                    }
                    else
                    {
                        result = false;
                        // A count mismatch replaces the log with a side-by-side expected and found
                        // signature message.
                        loadingLog = GetExpectedFunctionSignature(parameterInfos, expectedReturnType, expectedParameterTypes, isByRefParameterTypes, expectedReturnType);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Compares exact types with no assignability: an expected Object does not accept a String
        /// parameter. When isByRef is true the parameter must be the by-reference form, for example
        /// String&amp; for ref string. A null expected type fails without a message; the index in
        /// the message is zero-based.
        /// </summary>
        private static bool ValidateParameter(ParameterInfo parameterInfo, int parameterIndex, Type expectedType, bool isByRef, ref string loadingLog)
        {
            bool result = false;
            if (parameterInfo != null && expectedType != null)
            {
                result = isByRef ? parameterInfo.ParameterType == expectedType.MakeByRefType() : parameterInfo.ParameterType == expectedType;
                if (!result)
                {
                    loadingLog += string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_SIGNATURE_PARAMETER_TYPE_ERROR_FORMAT, parameterIndex, expectedType.ToString(), parameterInfo.ParameterType.ToString());
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// For an override, the return type declared on the original virtual method is compared,
        /// not the override's own.
        /// </summary>
        private static bool ValidateReturnType(MethodInfo methodInfo, Type expectedReturnType, ref string loadingLog)
        {
            bool result = false;
            if (methodInfo != null && expectedReturnType != null)
            {
                MethodInfo baseMethodInfo = methodInfo.GetBaseDefinition();
                if (baseMethodInfo != null)
                {
                    result = ValidateReturnType(expectedReturnType, baseMethodInfo.ReturnType, ref loadingLog);
                }
                else
                {
                    loadingLog = loadingLog + Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_CANNOT_EVALUATE_RETURN_TYPE;
                    result = false;
                }
            }
            return result;
        }

        private static bool ValidateReturnType(FieldInfo fieldInfo, Type expectedReturnType, ref string loadingLog)
        {
            bool result = false;
            if (fieldInfo != null && expectedReturnType != null)
            {
                result = ValidateReturnType(expectedReturnType, fieldInfo.FieldType, ref loadingLog);
            }
            return result;
        }

        private static bool ValidateReturnType(ConstructorInfo constructorInfo, Type expectedReturnType, ref string loadingLog)
        {
            bool result = false;
            if (constructorInfo != null && expectedReturnType != null)
            {
                result = ValidateReturnType(expectedReturnType, constructorInfo.DeclaringType, ref loadingLog);
            }
            return result;
        }



        /// <summary>
        /// For a non-void expectation: an interface is met by the same interface or any type
        /// implementing it; a class is met by the same type or a subclass. For example, an expected
        /// Object accepts Int32, because value types derive from Object. A null or void expectation
        /// accepts only void or a null found type.
        /// </summary>
        private static bool ValidateReturnType(Type expectedReturnType, Type typeFound, ref string loadingLog)
        {
            bool result = false;
            if (expectedReturnType != null && expectedReturnType != typeof(void))
            {
                if (expectedReturnType.IsInterface)
                {
                    // The interface itself, or a type implementing it, is accepted.
                    result = typeFound == expectedReturnType;
                    if (!result && typeFound != null)
                    {
                        Type[] allInterfaces = typeFound.GetInterfaces();
                        if (allInterfaces != null && allInterfaces.Length > 0)
                        {
                            result = allInterfaces.Any(currentInterface => currentInterface == expectedReturnType);
                        }
                    }
                    
                }
                else
                {
                    // IsSubclassOf is false for the type itself and ignores interfaces, so the
                    // equality test comes first.
                    result = (typeFound == expectedReturnType);
                    if (!result)
                    {
                        result = typeFound.IsSubclassOf(expectedReturnType);

                    }
                }
                if (!result)
                {
                    // A null found type is shown as "Void" in the message.
                    loadingLog += string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_RETURN_TYPE_MISMATCHED_FORMAT, expectedReturnType.Name, typeFound != null ? typeFound.ToString() : "Void");
                }
            }
            else
            {
                result = typeFound == typeof(void) || typeFound == null;
                if (!result)
                {
                    loadingLog = loadingLog + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_RETURN_TYPE_MISMATCHED_FORMAT, "Void", typeFound.Name);
                }
            }
            return result;
        }


        /// <summary>
        /// Checks a provided type argument against one generic parameter's constraints: interface
        /// constraints, then the base-class constraint, then the new(), class and struct flags.
        /// Fails at once when either type is null. Interface constraints are looked up through
        /// GetInterface using the constraint's simple Name.
        /// </summary>
        private static bool ValidateGenericTypeParameter(Type expectedType, Type providedType)
        {
            bool result = false;
            if (expectedType != null && providedType != null)
            {
                result = true;
                // Interface
                foreach (Type currentInterface in expectedType.GetGenericParameterConstraints())
                {
                    if (currentInterface.IsInterface)
                    {
                        result = providedType.GetInterface(currentInterface.Name) != null;
                        if (!result)
                        {
                            break;
                        }
                    }
                }

                // Mandatory class
                if (result)
                {
                    // A generic parameter with no class constraint reports System.Object as its
                    // BaseType, so any type passes here.
                    if (expectedType.BaseType != null)
                    {
                        // Example: for a parameter constrained to Stream, MemoryStream passes and
                        // String fails.
                        result = expectedType.BaseType.IsAssignableFrom(providedType);
                    }
                    // For special constraint 
                    if (result)
                    {
                        // Masking keeps only the special-constraint flags, dropping the variance
                        // bits that can share this value.
                        GenericParameterAttributes constraints = expectedType.GenericParameterAttributes & GenericParameterAttributes.SpecialConstraintMask;
                        if (constraints != GenericParameterAttributes.None)
                        {
                            if ((constraints & GenericParameterAttributes.DefaultConstructorConstraint) != 0)
                            {
                                // there's an additional check if we have a Default Construtor constructor, see if our type has a default public constructor.
                                // A struct always has one, though reflection lists none.
                                result = providedType.IsValueType || providedType.GetConstructor(new Type[0]) != null;
                            }
                            if (result && (constraints & GenericParameterAttributes.ReferenceTypeConstraint) != 0)
                            {
                                result = !providedType.IsValueType;
                            }
                            if (result && (constraints & GenericParameterAttributes.NotNullableValueTypeConstraint) != 0)
                            {
                                // Nullable<Int32> is a value type but is refused here, as a struct
                                // constraint requires.
                                result = providedType.IsValueType && Nullable.GetUnderlyingType(providedType) == null;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the message that sets the expected signature beside the found one: parameter
        /// count, parameter list and return type, with the void-return wording chosen when a return
        /// type is null. expectedParameterTypes and parameterInfos are both read for their lengths.
        /// </summary>
        private static string GetExpectedFunctionSignature(ParameterInfo[] parameterInfos, Type returnTypeFound, Type[] expectedParameterTypes, bool[] isByRefParameterType, Type expectedReturnType)
        {
            string loadingLog = null;

            string parameterSignatureExpected = GetFunctionParameterTypeSignature(expectedParameterTypes, isByRefParameterType);
            // For a ref parameter the found type is the by-reference type, so its name keeps the
            // trailing '&', as in "String&".
            string parameterSignatureFound = GetFunctionParameterTypeSignature(parameterInfos.Select(pi => pi.ParameterType).ToArray(), parameterInfos.Select(pi => pi.ParameterType.IsByRef).ToArray());
            string foundReturnTypeName;
            if (returnTypeFound != null)
            {
                foundReturnTypeName = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_FOUND_FULL_SIGNATURE_WITH_RETURN_TYPE_ERROR_FORMAT, parameterInfos.Length, parameterSignatureFound, returnTypeFound.Name);
            }
            else
            {
                foundReturnTypeName = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_FOUND_FULL_SIGNATURE_WITH_VOID_RETURN_TYPE_ERROR_FORMAT, parameterInfos.Length, parameterSignatureFound);
            }
            if (expectedReturnType != null)
            {
                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_FULL_SIGNATURE_WITH_RETURN_TYPE_ERROR_FORMAT, expectedParameterTypes.Length, parameterSignatureExpected, expectedReturnType.Name, foundReturnTypeName);
            }
            else
            {
                loadingLog = string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_FULL_SIGNATURE_WITH_VOID_RETURN_TYPE_ERROR_FORMAT, expectedParameterTypes.Length, parameterSignatureExpected, foundReturnTypeName);
            }
            return loadingLog;
        }
        /// <summary>
        /// Example: types {Int32, String} with by-ref flags {false, true} give "'Int32', ref
        /// 'String'". The flag array is indexed in step with the types and needs at least as many
        /// entries.
        /// </summary>
        private static string GetFunctionParameterTypeSignature(Type[] expectedParameterTypes, bool[] isByRefParameterType)
        {
            StringBuilder builder = new StringBuilder();
            int index = 0;
            foreach (Type type in expectedParameterTypes)
            {
                if (builder.Length > 0)
                {
                    builder.Append(", ");
                }
                if (isByRefParameterType[index])
                {
                    builder.Append("ref ");

                }
                builder.AppendFormat("'{0}'", GetSimpleTypeName(type));
                index++;
            }
            return builder.ToString();
        }

        /// <summary>
        /// For a constructed generic type, the arity suffix is removed and the argument names are
        /// appended: List&lt;Int32&gt;, whose Name is "List`1", becomes "List&lt;Int32&gt;".
        /// Arguments use their plain Name, so Dictionary&lt;String, List&lt;Int32&gt;&gt; shows as
        /// "Dictionary&lt;String, List`1&gt;". An open definition has no arguments and keeps
        /// "List`1"; null gives null.
        /// </summary>
        public static string GetSimpleTypeName(Type type)
        {
            string simpleTypeName = null;
            if (type != null)
            {
                simpleTypeName = type.Name;

                // Remove generic specific type
                Type[] specificGenericTypeArray = type.GenericTypeArguments;
                if (specificGenericTypeArray != null && specificGenericTypeArray.Count() > 0)
                {
                    string[] nameArray = simpleTypeName.Split(GenericTypeSeparators, StringSplitOptions.None);
                    if (nameArray != null && nameArray.Length > 0)
                    {
                        simpleTypeName = string.Format("{0}{1}", nameArray[0], GetGenericTypeSignature(type.GenericTypeArguments));
                    }
                    else
                    {
                        simpleTypeName = string.Format("{0}{1}", simpleTypeName, GetGenericTypeSignature(type.GenericTypeArguments));
                    }
                }
            }
            return simpleTypeName;
        }

        /// <summary>
        /// Returns null for a null or empty array; otherwise, for example, {Int32, String} gives
        /// "&lt;Int32, String&gt;".
        /// </summary>
        private static string GetGenericTypeSignature(Type[] specificTypes)
        {
            string signature = null;
            if (specificTypes != null && specificTypes.Length > 0)
            {
                signature = $"<{string.Join(", ", specificTypes.Select(type => type.Name))}>";
            }
            return signature;
        }
        #endregion
        #endregion
        /// <summary>
        /// Static field initializers run before any member of the class is used, so this array is
        /// ready despite being declared last.
        /// </summary>
        private static readonly string[] GenericTypeSeparators = new[] { "`"};
    }
}
