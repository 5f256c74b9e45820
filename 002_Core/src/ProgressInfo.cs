/*
 * Carries one progress report as plain settable properties: the current and total counts, a
 * percentage and a message.
 */
using System.CodeDom;

namespace Core
{
    public class ProgressInfo
    {
        /// <summary>
        /// The backing fields store values exactly as assigned, with no validation.
        /// </summary>
        private int _CurrentCount;
        private int _TotalCount;
        private int _PercentProgress;
        private string _Message;

        public int CurrentCount 
        {
            get
            {
                return this._CurrentCount;
            }
            set
            {
                this._CurrentCount = value;
            }
        }
        public int TotalCount
        {
            get
            {
                return this._TotalCount;
            }
            set
            {
                this._TotalCount = value;
            }
        }
        /// <summary>
        /// Set independently of the counts; nothing here derives it from CurrentCount and
        /// TotalCount or limits it to 0–100.
        /// </summary>
        public int PercentProgress 
        {
            get
            {
                return this._PercentProgress;
            }
            set
            {
                this._PercentProgress = value;
            } 
        }
        public string Message 
        { 
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
            }
        }
    }
}
