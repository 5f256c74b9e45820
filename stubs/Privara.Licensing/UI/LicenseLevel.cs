// Stand-in for the licence library's LicenseLevel, written from its callers in this tree
// (004_PrivaraWindows licensing windows and LicenseExtensions): one licence as the licence
// library reports it. IsChecked notifies, so the borrowing grid follows Select all/none.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Privara.Licensing.UI
{
    public class LicenseLevel : INotifyPropertyChanged
    {
        private bool isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Key { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public DateTime? Expiration { get; set; }
        public DateTime? BorrowEnd { get; set; }
        public int MaxBorrowHours { get; set; }
        public int ErrorCode { get; set; }
        public string BorrowResult { get; set; }
        /// <summary>Keys of the licences this one needs.</summary>
        public IEnumerable<string> DependsOn { get; set; } = new string[0];

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        public string BorrowEndFormatted
        {
            get { return BorrowEnd.HasValue ? BorrowEnd.Value.ToShortDateString() + " " + BorrowEnd.Value.ToShortTimeString() : string.Empty; }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
