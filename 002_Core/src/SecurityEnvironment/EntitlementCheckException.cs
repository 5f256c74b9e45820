/*
 * Lets a component ask its subscribers whether an operation identified by a string may run, with a
 * reason when it may not.
 */
namespace Core.SecurityEnvironment
{
    /// <summary>
    /// Each handler must assign both out parameters. With several subscribers, the caller sees the
    /// values from the last handler invoked.
    /// </summary>
    public delegate void CheckCanExecuteOperationHandler(string operationId,
       out bool canExecute, out string errorMessage);

    public interface ICheckCanExecuteOperation
    {
        event CheckCanExecuteOperationHandler CheckCanExecuteOperation;
    }
}
