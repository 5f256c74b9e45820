/*
 * The test checks that TypeDefinition registers TypeName as its own dependency property, and that
 * getType resolves "System.Int32" to typeof(int).
 */
using Core.GUI.MVVM.Converters;
using Xunit;

namespace Core.GUI.Tests
{
    public class TypeDefinitionTests
    {
        [Fact]
        public void TypeName_IsADependencyPropertyOfTypeDefinitionThatResolvesTheType()
        {
            var definition = new TypeDefinition { TypeName = "System.Int32" };

            Assert.Equal(typeof(TypeDefinition), TypeDefinition.TypeNameProperty.OwnerType);
            Assert.Equal(typeof(int), definition.getType());
        }
    }
}
