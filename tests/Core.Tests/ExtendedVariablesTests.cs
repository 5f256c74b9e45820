/*
 * The tests check two managers that store named values per owner, one keyed by an object and one
 * keyed by a string. They cover replacing a value, reading it with a requested type, and detaching
 * and restoring an owner's variables. They also check that removing a variable disposes a value
 * that implements IDisposable. The nested Resource class only records whether Dispose was called.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Core.Tests
{
    public class ExtendedVariablesTests
    {
        private sealed class Resource : IDisposable
        {
            public bool Disposed { get; private set; }

            public void Dispose()
            {
                Disposed = true;
            }
        }

        [Fact]
        public void ExtendedVariablesManager_KeepsTypedVariablesPerObject()
        {
            var manager = new ExtendedVariablesManager();
            var owner = new object();
            var resource = new Resource();

            manager.AddOrReplaceExtendedVariable(owner, "count", 1);
            // Adding under an existing name replaces the value, so the count reads back as 2.
            manager.AddOrReplaceExtendedVariable(owner, "count", 2);
            manager.AddOrReplaceExtendedVariable(owner, "resource", resource);

            Assert.True(manager.GetExtendedVariable(owner, "count", out int count));
            Assert.Equal(2, count);
            // Asking for the wrong type still returns true, but the out value is the type's
            // default, here null.
            Assert.True(manager.GetExtendedVariable(owner, "count", out string wrongType));
            Assert.Null(wrongType);
            // An owner with no variables gives false.
            Assert.False(manager.GetExtendedVariable(new object(), "count", out int _));

            IDictionary<string, object> detached = manager.DetachAllExtendedVariablesByObject(owner);
            // After detaching, the manager holds nothing for the owner and reports null rather
            // than an empty dictionary.
            Assert.Null(manager.GetAllExtendedVariablesByObject(owner));
            manager.RestoreAllExtendedVariablesByObject(owner, detached);
            // Removing a single variable disposes its value.
            Assert.True(manager.RemoveExtendedVariable(owner, "resource"));
            Assert.True(resource.Disposed);
            // This removes the restored "count" as well, so the next lookup fails.
            Assert.True(manager.RemoveExtendedVariables(owner));
            Assert.False(manager.GetExtendedVariable(owner, "count", out count));
        }

        [Fact]
        public void ExtendedVariablesManagerByString_KeepsVariablesPerString()
        {
            var manager = new ExtendedVariablesManagerByString();
            var resource = new Resource();

            manager.AddOrReplaceExtendedVariable("first", "resource", resource);
            manager.AddOrReplaceExtendedVariable("second", "name", "value");

            Assert.True(manager.GetExtendedVariable("first", "resource", out Resource found));
            Assert.Same(resource, found);
            // A name stored under another string is not visible under this one.
            Assert.False(manager.GetExtendedVariable("second", "resource", out found));
            // Removing all variables of a string disposes the values stored under it.
            Assert.True(manager.RemoveExtendedVariables("first"));
            Assert.True(resource.Disposed);
            // The "second" string is untouched by removing "first".
            Assert.Equal("value", manager.GetAllExtendedVariablesByObject("second")["name"]);
        }
    }
}
