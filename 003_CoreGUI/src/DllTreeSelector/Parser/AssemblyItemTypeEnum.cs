/*
 * Four kinds of assembly item: class, method, input and output.
 */
namespace Core.GUI.DllTreeSelector.Parser
{
    public enum AssemblyItemTypeEnum
    {
        Class,
        Method,
        Input,
        Output
    }
}
