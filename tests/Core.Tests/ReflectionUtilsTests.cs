/*
 * Exercises the reflection helpers that find a method, field, property or constructor from an
 * assembly name and a class name. Before returning a member, each helper passes it through a
 * validator supplied by the caller. Every lookup shares one log string, passed by ref, which the
 * tests read to learn why a lookup returned null; a run of successful lookups leaves it null. The
 * nested Target class gives the lookups static members with known values. The last test writes
 * throwaway assemblies to disk to check the type search across loaded assemblies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Core.ReflectionUtils;
using Xunit;

namespace Core.Tests
{
    public class ReflectionUtilsTests
    {
        /// <summary>
        /// Every member is static with a fixed result, so each found member can be invoked or read
        /// with a null instance and its value checked: Twice(7) gives 14, Ratio is 2.5 and Label is
        /// "target".
        /// </summary>
        public static class Target
        {
            public static readonly double Ratio = 2.5;

            public static string Label { get; } = "target";

            public static int Twice(int value) => value * 2;

            public static IList<string> Names() => new List<string> { "n" };
        }

        private const string TestAssembly = "Core.Tests";
        /// <summary>
        /// In reflection full names a nested type is joined to its outer class with '+', so the
        /// lookups must spell Target this way.
        /// </summary>
        private const string TargetClass = "Core.Tests.ReflectionUtilsTests+Target";

        /// <summary>
        /// Validator shared by the Twice lookups. It gives ValidateFunction one expected int
        /// parameter, one false flag for it and an int return type, along with the lookup's own
        /// arguments and log.
        /// </summary>
        private static bool IntToInt(MethodInfo mi, ParameterInfo[] pis, string asm, string cls, string name, List<string> log)
        {
            return ReflectionUtilsModule.ValidateFunction(mi, new[] { typeof(int) }, new[] { false }, typeof(int), pis, asm, cls, name, log);
        }

        [Fact]
        public void FindsMethodFieldPropertyAndConstructorByAssemblyAndClassName()
        {
            // The log starts null and passes by ref through every lookup below. The Assert.Null
            // after the constructor lookup shows that successful lookups leave it unset.
            string log = null;

            MethodInfo method = ReflectionUtilsModule.GetMethodByReflectionFromAssemblyClassAndMethodName(TestAssembly, TargetClass, "Twice", IntToInt, ref log);
            Assert.Equal(14, method.Invoke(null, new object[] { 7 }));

            FieldInfo field = ReflectionUtilsModule.GetFieldByReflectionFromAssemblyClassAndFieldName(TestAssembly, TargetClass, "Ratio",
                (fi, asm, cls, name, l) => ReflectionUtilsModule.ValidateFunction(fi, typeof(double), asm, cls, name, l), ref log);
            Assert.Equal(2.5, field.GetValue(null));

            PropertyInfo property = ReflectionUtilsModule.GetPropertyByReflectionFromAssemblyClassAndFieldName(TestAssembly, TargetClass, "Label",
                (pi, asm, cls, name, l) => pi.PropertyType == typeof(string), ref log);
            Assert.Equal("target", property.GetValue(null));

            // The open List`1 is found in mscorlib and closed with the type-argument array
            // {string}. That is why the validator expects List<string> as the constructed type and
            // Invoke(4) yields a List<string>; the {int} parameter array picks the int
            // constructor.
            ConstructorInfo constructor = ReflectionUtilsModule.GetConstructorByReflectionFromAssemblyNameAndClassName("mscorlib", "System.Collections.Generic.List`1", new[] { typeof(int) },
                (ci, pis, asm, cls, l) => ReflectionUtilsModule.ValidateConstructor(ci, new[] { typeof(int) }, new[] { false }, typeof(List<string>), pis, asm, cls, l),
                new[] { typeof(string) }, ref log);
            Assert.IsType<List<string>>(constructor.Invoke(new object[] { 4 }));
            Assert.Null(log);

            // With null parameter types, a null validator and null type arguments, the lookup
            // still resolves StringBuilder's parameterless constructor, as invoking it with an
            // empty array shows.
            Assert.IsType<StringBuilder>(ReflectionUtilsModule.GetConstructorByReflectionFromAssemblyNameAndClassName("mscorlib", "System.Text.StringBuilder", null, null, null, ref log).Invoke(new object[0]));
            // Matching a List<> constructor by parameter types alone works on the open generic
            // type, so no type arguments are given; an out log replaces the ref log here.
            Assert.NotNull(ReflectionUtilsModule.GetConstructorFromTypeWithoutCaringAboutGenericParameters(typeof(List<>), new[] { typeof(int) }, out log));
        }

        [Fact]
        public void SaysWhyAMemberIsRejected()
        {
            // Each failing lookup below returns null and leaves a reason in log, which the next
            // assertion searches for.
            string log = null;

            Assert.Null(ReflectionUtilsModule.GetMethodByReflectionFromAssemblyClassAndMethodName("NoSuchAssembly", TargetClass, "Twice", IntToInt, ref log));
            Assert.Contains("Cannot find the assembly 'NoSuchAssembly'", log);

            // Twice takes one int, so demanding two makes the validator reject it and report the
            // expected count of 2.
            Assert.Null(ReflectionUtilsModule.GetMethodByReflectionFromAssemblyClassAndMethodName(TestAssembly, TargetClass, "Twice",
                (mi, pis, asm, cls, name, l) => ReflectionUtilsModule.ValidateFunction(mi, new[] { typeof(int), typeof(int) }, new[] { false, false }, typeof(int), pis, asm, cls, name, l), ref log));
            Assert.Contains("arguments count '2'", log);

            // Nullable`1 constrains its type parameter to structs, so it cannot be closed over
            // string and no constructor is produced.
            Assert.Null(ReflectionUtilsModule.GetConstructorByReflectionFromAssemblyNameAndClassName("mscorlib", "System.Nullable`1", new Type[0], null, new[] { typeof(string) }, ref log));
            Assert.Contains("Is not instantiable generic type", log);

            // A validator that always returns false rejects the matching constructor, and the log
            // tags this as a parameter type problem.
            Assert.Null(ReflectionUtilsModule.GetConstructorByReflectionFromAssemblyNameAndClassName("mscorlib", "System.Collections.Generic.List`1", new[] { typeof(int) },
                (ci, pis, asm, cls, l) => false, new[] { typeof(string) }, ref log));
            Assert.Contains("Parameter type problem found", log);

            // List<> has no constructor whose single parameter is a string, so the lookup by
            // parameter types gives null.
            Assert.Null(ReflectionUtilsModule.GetConstructorFromTypeWithoutCaringAboutGenericParameters(typeof(List<>), new[] { typeof(string) }, out log));
        }

        [Fact]
        public void SignatureRules_AcceptTheExpectedInterfaceItselfAndObjectOrAStructAsTypeArgument()
        {
            string log = null;

            // Names returns IList<string> itself, and the validator accepts a return type equal to
            // the expected interface.
            Assert.NotNull(ReflectionUtilsModule.GetMethodByReflectionFromAssemblyClassAndMethodName(TestAssembly, TargetClass, "Names",
                (mi, pis, asm, cls, name, l) => ReflectionUtilsModule.ValidateFunction(mi, new Type[0], new bool[0], typeof(IList<string>), pis, asm, cls, name, l), ref log));

            // object is accepted as a type argument, and an empty parameter array finds the
            // parameterless List<object> constructor.
            Assert.NotNull(ReflectionUtilsModule.GetConstructorByReflectionFromAssemblyNameAndClassName("mscorlib", "System.Collections.Generic.List`1", new Type[0], null, new[] { typeof(object) }, ref log));

            // A struct is accepted as a type argument too. Invoking the Nullable<int> constructor
            // with 5 returns 5, because a Nullable that holds a value boxes to that value.
            Assert.Equal(5, ReflectionUtilsModule.GetConstructorByReflectionFromAssemblyNameAndClassName("mscorlib", "System.Nullable`1", new[] { typeof(int) }, null, new[] { typeof(int) }, ref log).Invoke(new object[] { 5 }));
        }

        [Fact]
        public void GetTypeFromFullNameInCurrentDomainAssemblies_FindsATypeLoadedAfterAnAssemblyWhoseTypesCannotLoad()
        {
            // A GUID in the folder name gives each run its own directory, so files written by
            // other runs cannot collide with this one.
            string folder = Path.Combine(Path.GetTempPath(), "ReflectionUtils" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The types in this assembly cannot load because their base type is missing.
                // Loading it first puts a failing assembly among the domain's assemblies, and the
                // search must get past it to reach Loaded.Found.
                Assembly.LoadFrom(SampleAssembly.WriteWithMissingBase(folder, "ReflectionUtils"));
                Type found = Assembly.LoadFrom(SampleAssembly.Write(folder, "ReflectionUtilsFound.dll", "anycpu", "namespace Loaded { public class Found {} }")).GetType("Loaded.Found");

                Assert.Equal(found, ReflectionUtilsModule.GetTypeFromFullNameInCurrentDomainAssemblies("Loaded.Found"));
            }
            finally
            {
                // The recursive delete removes the written assemblies along with the folder.
                Directory.Delete(folder, true);
            }
        }
    }
}
