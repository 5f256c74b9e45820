using System;

namespace Core
{
    /* Keeps some consistency in error handling denomination (IsSuccess).

        Instead of thinking in TValue as a variable use the term in concrete, e.g. a model
        for the Success type and an error model for the Error type.

        This allows to use implicit conversion, meaning that no extra constructor is needed.
    */

    public class Result<TValue, TError>
    {
        /// <summary>
        /// Value and Error are never set together. The other one always holds default.
        /// </summary>
        public static Result<TValue, TError> Succeeded(TValue value)
            => new Result<TValue, TError>(isSuccess: true, value: value, error: default);

        public static Result<TValue, TError> Failed(TError error)
            => new Result<TValue, TError>(isSuccess: false, value: default, error: error);

        public readonly bool IsSuccess;

        public readonly TValue Value;
        public readonly TError Error;

        private Result(bool isSuccess, TValue value, TError error)
        {
            this.IsSuccess = isSuccess;

            if (isSuccess)
            {
                this.Value = value;
                this.Error = default;
            }
            else
            {
                this.Value = default;
                this.Error = error;
            }
        }
        /// <summary>
        /// These conversions are ambiguous when TValue and TError are the same type, and then the
        /// compiler rejects code that relies on them.
        /// </summary>
        public static implicit operator Result<TValue, TError>(TValue value) => Result<TValue, TError>.Succeeded(value);
        public static implicit operator Result<TValue, TError>(TError error) => Result<TValue, TError>.Failed(error);

        /// <summary>
        /// Both methods return this, so IfSucceeded(...).Else(...) can be chained. A null handler
        /// is skipped.
        /// </summary>
        public Result<TValue, TError> IfSucceeded(Action<TValue> successHandler)
        {
            if (this.IsSuccess && successHandler != null)
                successHandler(Value);

            return this;
        }

        public Result<TValue, TError> Else(Action<TError> failureHandler)
        {
            if (!this.IsSuccess && failureHandler != null)
                failureHandler(this.Error);

            return this;
        }

        public override string? ToString()
        {
            // This default stays only if a handler does not run. Since IsSuccess is always either
            // true or false, one of the two handlers always runs.
            var str = "Result undefined";

            this.IfSucceeded(val => str = $"Result succeedded with value: {val}")
                .Else(err => str = $"Result failed with error: {err}");

            return str;
           
        }
    }
}
