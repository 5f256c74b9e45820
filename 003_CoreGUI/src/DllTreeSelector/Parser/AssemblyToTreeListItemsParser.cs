/*
 * Turns a collection of reflected types into a flat set of tree items. It makes one item per type
 * and one per method that returns a value or has an out parameter. Under each such method it adds
 * one item per parameter, plus one for a non-void return value. Items point at their parents
 * through Parent, and each gets a string id made of a fixed per-kind prefix, a dash and a key
 * taken from reflection data. Once everything is added, items are collapsed by id so that repeated
 * types leave a single copy.
 */
using ReuseDesign.Icons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;

namespace Core.GUI.DllTreeSelector.Parser
{
    public static class AssemblyToTreeListItemsParser
    {
        /// <summary>
        /// Loaded once when the class is first used and shared by every item it creates.
        /// </summary>
        private static ImageSource CLASS_ICON = RdImageSource.GetImageSource("Proxy/Module");
        private static ImageSource METHOD_ICON = RdImageSource.GetImageSource("Proxy/Project");
        private static ImageSource INPUT_PARAMETER_ICON = RdImageSource.GetImageSource("Engineering/Input");
        private static ImageSource OUTPUT_PARAMETER_ICON = RdImageSource.GetImageSource("Engineering/Output");

        /// <summary>
        /// Holds "System.Void", the full name used to recognise methods without a return value.
        /// </summary>
        private static readonly string VoidReturnTypeName = typeof(void).FullName;

        public static HashSet<AssemblyItem> AssemblyToAssemblyItems(IEnumerable<TypeInfo> assemblyTypeInfoCollection, out string errorMessage)
        {
            errorMessage = null;
            HashSet<AssemblyItem> result = null;
            // A null or empty collection yields a null result and the message below instead of an
            // empty set.
            if(assemblyTypeInfoCollection != null && assemblyTypeInfoCollection.Count() > 0)
            {
                result = new HashSet<AssemblyItem>();
                foreach (TypeInfo item in assemblyTypeInfoCollection)
                {
                    AssemblyItem newClassItem = null;
                    newClassItem = CreateClassAssemblyItem(item, CLASS_ICON);
                    result.Add(newClassItem);
                    // DeclaredMethods lists only methods declared on this type itself, public or
                    // not, so inherited methods get no items.
                    if (item.DeclaredMethods != null && item.DeclaredMethods.Count() > 0)
                    {
                        foreach (MethodInfo method in item.DeclaredMethods)
                        {
                            ParameterInfo[] paremeters = method.GetParameters();
                            if(string.Compare(VoidReturnTypeName, method.ReturnType.FullName, true)==0)
                            {
                                // A void method is kept only when at least one parameter is out,
                                // so every listed method has some output.
                                if(paremeters?.FirstOrDefault(param=>param.IsOut) == null)
                                {
                                    continue;
                                }
                            }
                            if (paremeters != null)
                            {
                                AssemblyItem newMethodItem = null;
                                newMethodItem = CreateMethodAssemblyItem(method, paremeters, METHOD_ICON, newClassItem, item);
                                if (newMethodItem != null)
                                {
                                    result.Add(newMethodItem);
                                    foreach (ParameterInfo parameter in paremeters)
                                    {
                                        // Out parameters become Output items and all others become
                                        // Input items. Each key is the method name, then the
                                        // method id, then the parameter name, so overloads with
                                        // equal parameter names still differ through the method
                                        // id.
                                        AssemblyItem newItem = parameter.IsOut ? CreateParemeterAssemblyItem(parameter, AssemblyItemTypeEnum.Output, OUTPUT_PARAMETER_ICON, newMethodItem, method) : CreateParemeterAssemblyItem(parameter, AssemblyItemTypeEnum.Input, INPUT_PARAMETER_ICON, newMethodItem, method);
                                        result.Add(newItem);
                                    }
                                    // The return value gets its own Output item whose key repeats
                                    // the method name. A parameter named like its method gets the
                                    // same id, and because it is added first, the grouping below
                                    // keeps the parameter.
                                    if (string.Compare(VoidReturnTypeName, method.ReturnType.FullName, true) != 0)
                                    {
                                        AssemblyItem newItem = CreateOutputParemeterAssemblyItem(method, OUTPUT_PARAMETER_ICON, newMethodItem);
                                        result.Add(newItem);
                                    }
                                }

                            }

                        }
                    }
                }
            }
            else
            {
                errorMessage = "No assemblies";
            }

            if(result == null)
            {
                return null;
            }

            // The HashSet compares items by reference, since AssemblyItem does not override
            // equality, so duplicates by id survive until this grouping.
            var grouped = result?.GroupBy(item => item.Id);

            if(grouped == null)
            {
                return null;
            }

            // Keeps the first item of each id in the set's enumeration order. For example, a type
            // listed twice produces two class items with one id, and its methods produce equal ids
            // too, so one copy of each remains.
            var resultElements = grouped.Select(group => group.First());
            if(resultElements == null)
            {
                return null;
            }
            return resultElements.ToHashSet();
        }

        private static AssemblyItem CreateClassAssemblyItem(TypeInfo typeInfo, ImageSource icon)
        {
            AssemblyItem result = null;
            if (typeInfo != null)
            {
                // The key is FullName plus the type's GUID, so the same type always maps to the
                // same id.
                string id = GetCodeInSourceForClass_Mappeable(typeInfo.FullName + typeInfo.GUID);
                result = new AssemblyItem(typeInfo.Name, AssemblyItemTypeEnum.Class, id, icon, null, null, null);
            }

            return result;
        }

        public static AssemblyItem CreateMethodAssemblyItem(MethodInfo methodInfo, ParameterInfo[] parameterInfos, ImageSource icon, AssemblyItem parent, TypeInfo typeInfoOwner)
        {
            AssemblyItem result = null;
            if (methodInfo != null && parent != null && parameterInfos != null && typeInfoOwner != null)
            {
                // MetadataToken tells overloads apart: a method Run with token T gets the prefix,
                // a dash, then "Run" followed by T.
                string id = GetCodeInSourceForMethod_Mappeable(methodInfo.Name + methodInfo.MetadataToken);
                result = new AssemblyItem(methodInfo.Name, AssemblyItemTypeEnum.Method, id, icon, parent, methodInfo, typeInfoOwner);
            }

            return result;
        }

        public static AssemblyItem CreateParemeterAssemblyItem(ParameterInfo parameterInfo, AssemblyItemTypeEnum paremeterType, ImageSource icon, AssemblyItem parent, MethodInfo methodInfo)
        {
            AssemblyItem result = null;
            if (parameterInfo != null && parent != null)
            {
                string id = GetCodeInSourceForParameter_Mappeable(parent.Name + parent.Id + parameterInfo.Name);
                result = new AssemblyItem(parameterInfo.Name, paremeterType, id, icon, parent, methodInfo);
            }

            return result;
        }

        public static AssemblyItem CreateOutputParemeterAssemblyItem(MethodInfo methodInfo, ImageSource icon, AssemblyItem parent)
        {
            AssemblyItem result = null;
            if (methodInfo != null && parent != null)
            {
                string id = GetCodeInSourceForParameter_Mappeable(parent.Name + parent.Id + methodInfo.Name);
                result = new AssemblyItem("Method Return Parameter", AssemblyItemTypeEnum.Output, id, icon, parent, methodInfo);
            }

            return result;
        }

        #region CodeInSource
        private static string GetCodeInSourceForClass_Mappeable(string key)
        {
            return CreateCodeInSourceID("{DLL Connector} Class MappeableElement Type", key);
        }
        public static string GetCodeInSourceForMethod_Mappeable(string key)
        {
            return CreateCodeInSourceID("{DLL Connector} Method MappeableElement Type", key);
        }

        public static string GetCodeInSourceForParameter_Mappeable(string key)
        {
            return CreateCodeInSourceID("{DLL Connector} Parameter MappeableElement Type", key);
        }

        private static string CreateCodeInSourceID(string prefix, string key)
        {
            // A blank key is replaced by a fresh random GUID, so such ids never match each other
            // and never merge when grouped.
            if (string.IsNullOrWhiteSpace(key))
            {
                key = Guid.NewGuid().ToString("N");
            }

            return prefix + "-" + key;
        }
        #endregion CodeInSource
    }
}
