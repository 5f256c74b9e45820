/*
 * Checks how the two delegate commands decide and run: the typed one treats a parameter of the
 * wrong type as default(T), and the parameterless one ignores its parameter.
 */
using System;
using Core.GUI.MVVM.Commands;
using Xunit;

namespace Core.GUI.Tests
{
    public class CommandTests
    {
        [Fact]
        public void DelegateCommand_PassesAWrongTypedParameterAsDefault()
        {
            // Starts non-null so the Null check below proves Execute(42) ran the action with
            // default(string).
            string received = "unset";
            var command = new DelegateCommand<string>(s => s == "go", s => received = s);

            Assert.True(command.CanExecute("go"));
            Assert.False(command.CanExecute(42));
            command.Execute(42);
            Assert.Null(received);
            command.Execute("go");
            Assert.Equal("go", received);
            // Built without a predicate, the command answers true even for a null parameter.
            Assert.True(new DelegateCommand<int>(i => { }).CanExecute(null));
            Assert.Throws<ArgumentNullException>(() => new DelegateCommand<int>(null));
        }

        [Fact]
        public void DelegateCommandNoParam_AsksItsPredicateAndIgnoresTheParameter()
        {
            bool allowed = false;
            int runs = 0;
            var command = new DelegateCommandNoParam(() => allowed, () => runs++);

            Assert.False(command.CanExecute(null));
            allowed = true;
            // Only the predicate's current value decides; the parameter plays no part.
            Assert.True(command.CanExecute("anything"));
            command.Execute("anything");
            Assert.Equal(1, runs);
        }
    }
}
