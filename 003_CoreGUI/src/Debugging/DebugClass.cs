/*
 * An empty class with only a parameterless constructor and no behavior.
 */
namespace Core.GUI.Debugging
{
    public class DebugClass
    {
        public DebugClass()
        {
        }
    }
}
