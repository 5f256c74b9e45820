using System;

namespace Core;

/// <summary>
/// Immutable error record holding an id, a message and a severity. Errors can be built from
/// explicit values or from an exception.
/// </summary>
public class AppError
{
    public readonly string ErrorId;

    public readonly string ErrorMessage;

    public readonly SeverityType Severity;

    private static AppError _empty;

    /// <summary>
    /// Lazily creates one shared instance with id "Empty", an empty message and Info severity.
    /// </summary>
    public static AppError Empty
    {
        get
        {
            if (_empty == null)
            {
                _empty = new AppError("Empty", string.Empty, SeverityType.Info);
            }
            return _empty;
        }
    }

    public static string AppExceptionID => "AppException";

    public static string ArgumentNullErrorID => "ArgumentNullError";

    public AppError(string errorId, string error, SeverityType severityType = SeverityType.Warning)
    {
        ErrorId = errorId;
        ErrorMessage = error;
        Severity = severityType;
    }

    /// <summary>
    /// Only the first inner exception's message is appended, after a newline. Deeper nested
    /// exceptions are ignored.
    /// </summary>
    public AppError(Exception exception)
    {
        ErrorId = AppExceptionID;
        Severity = SeverityType.Error;
        string message = exception.Message;
        if (exception.InnerException != null)
        {
            message += "\n";
            message += exception.InnerException.Message;
        }
        ErrorMessage = message;
    }

    public override string ToString()
    {
        // For example, the id "AppException" gives "AppException:" followed by CRLF and the
        // message.
        return $"{ErrorId}:\r\n{ErrorMessage}";
    }
}
