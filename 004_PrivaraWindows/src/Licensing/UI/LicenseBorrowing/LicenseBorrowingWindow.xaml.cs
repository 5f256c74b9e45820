/*
 * Lets the user pick license levels in a grid and borrow them until a chosen date, or return them,
 * through FeatureManager. Init must run before the window loads: it stores the license collection,
 * the optional license source and the default check state. The Loaded handler then calls UpdateUI
 * without loading borrow limits. Only on Refresh, on the load button, or after a server change
 * does UpdateUI read each license's borrow limit and expiration to cap the end date. Start, Return
 * and the selection commands all act on the IsChecked flags of the shared licenses collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Privara.Licensing;
using Privara.Licensing.UI;
using Privara.Settings;
using Privara.Windows.Licensing.UI.LicenseSelection;

namespace Privara.Windows.Licensing.UI.LicenseBorrowing
{
   /// <summary>
   /// Interaction logic for LicenseBorrowingWindow.xaml
   /// </summary>
   public partial class LicenseBorrowingWindow : Window
   {
      /// <summary>
      /// Check state given to every license each time UpdateUI runs, so a refresh discards the
      /// user's own selection.
      /// </summary>
      bool checkAll = true;
      private ObservableCollection<LicenseLevel> licenses;
      private string licenseSource;
      /// <summary>
      /// Set to today by Init. UpdateUI uses it as the selected date and as both ends of the
      /// picker's display range, so only today is shown until limits are loaded.
      /// </summary>
      private DateTime endDate;

      public LicenseBorrowingWindow()
      {
         InitializeComponent();
      }

      public void Init(ObservableCollection<LicenseLevel> licenses, string licenseSource, bool checkAll)
      {
         this.licenses = licenses;
         this.licenseSource = licenseSource;
         this.endDate = DateTime.Today;
         this.checkAll = checkAll;
      }

      // Update any UI element
      private void UpdateUI(bool loadBorrowAndExpirationDates = false)
      {
         textBlockLoading.Visibility = Visibility.Visible;
         
         // Show Wait text and cursor
         textBlockLoading.Text = LicenseBorrowingWindowResources.textBlockLoading_Text;
         Mouse.OverrideCursor = Cursors.Wait;

         // Set Borrow until for Min(licenses)
         int? minMaxBorrowHours = null;
         DateTime? minExpirationDate = null;
         // Optimization: Do not load info about borrow period. This consumes extra time.
         //               Let the user do it by pressing Refresh

         // Update Date pickers
         datePickerEndBorrowing.SelectedDate = this.endDate;
         datePickerEndBorrowing.DisplayDateStart = this.endDate;
         datePickerEndBorrowing.DisplayDateEnd = this.endDate;

         // Update Server Name with optional setup from parameter
         if (!String.IsNullOrWhiteSpace(licenseSource))
         {
            // A non-empty source from Init or DoChangeServer is pushed to FeatureManager first, so
            // the name shown below is the one in effect.
            FeatureManager.SetLicenseSource(licenseSource);
         }
         this.serverNameTextBlock.Text = FeatureManager.GetLicenseSource();
         
         // Update data grid
         this.dataGridLicenses.ItemsSource = null;
         // Items cannot be cleared while ItemsSource is set, so the binding is dropped first and
         // the grid is re-bound to the updated collection afterwards.
         this.dataGridLicenses.Items.Clear();

         if (licenses != null && 0 < licenses.Count())
         {
            foreach (var l in licenses)
            {
               l.IsChecked = this.checkAll; // Define default check status on start
            }

            if (loadBorrowAndExpirationDates)
            {
               // The collection is known to be non-empty here, so first is not null. Its ErrorCode
               // stands for the connection result of the whole load, and on a server connection
               // error no limits are computed and the picker keeps only today.
               var first = licenses.FirstOrDefault();
               var errorCode = first.ErrorCode;

               // When the first license reports no server connection error, the smallest
               // MaxBorrowHours and the earliest Expiration across all licenses are taken, so the
               // end date fits every license.
               if (0 != errorCode && FlexErrorCodes.IsServerConnectionError(errorCode))
               {
                  MessageBox.Show(this, first.BorrowResult, Title, MessageBoxButton.OK, MessageBoxImage.Information);
               }
               else
               {
                  foreach (var l in licenses)
                  {
                     l.IsChecked = this.checkAll; // Define default check status on start
                  }

                  if (loadBorrowAndExpirationDates)
                  {
                     // Load Max Borrow Time
                     minMaxBorrowHours = licenses.Select(l => l.MaxBorrowHours).Min();
                     // Load Min Expiration for extra safety in borrowing to guarantee until date.
                     minExpirationDate = licenses.Select(l => l.Expiration).Min();
                  }
               }
            }

            // Finally update the view after update the model
            this.dataGridLicenses.ItemsSource = licenses;
         }

         // Limits exist only after a load without a connection error. If the smallest limit is
         // zero, starting is hidden. Otherwise the last date is today plus the hour limit minus
         // one, capped by the day before the earliest expiration. With limits of 72 and 48 hours
         // the end is today + 47 hours, and an expiration of tomorrow lowers it to today.
         if (minMaxBorrowHours.HasValue)
         {
            if (minMaxBorrowHours.Value == 0)
            {
               buttonStart.Visibility = Visibility.Collapsed;
               MessageBox.Show(this, Messages.NO_BORROWABLE_FOUND, Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
               buttonStart.Visibility = Visibility.Visible;
               var lastBorrowDate = DateTime.Today.AddHours(minMaxBorrowHours.Value - 1);
               if(minExpirationDate.HasValue)
               {
                  minExpirationDate = minExpirationDate.Value.AddDays(-1);
                  if (minExpirationDate <= lastBorrowDate)
                  {
                     lastBorrowDate = minExpirationDate.Value;
                  }
               }
               this.datePickerEndBorrowing.DisplayDateEnd = lastBorrowDate;
            }
         }

         // Set focus on date picker to show it
         datePickerEndBorrowing.Focus();

         // Update cursor
         Mouse.OverrideCursor = null;

         // Update borrow and expiration view
         if (loadBorrowAndExpirationDates)
         {
            // After a load the notice is hidden; otherwise it is replaced by the prompt to check
            // the connection and press Refresh.
            textBlockLoading.Visibility = Visibility.Hidden;
         }
         else
         {
            textBlockLoading.Text = Messages.CHECK_CONNECTION_PRESS_REFRESH_MSG;
         }
      }

      // Return the collection of checked licenses in the array.
      private IEnumerable<LicenseLevel> GetCheckedLicenses()
      {
         // Lazily filters the shared collection, so the result reflects IsChecked at the moment it
         // is enumerated.
         return licenses.Where(l => l.IsChecked);
      }
      // Return the collection of borrowable licenses in the array.
      private IEnumerable<LicenseLevel> GetBorrowableLicenses()
      {
         // Only licenses with a positive MaxBorrowHours count as borrowable. The selection
         // commands touch just these, so other licenses keep the state UpdateUI gave them.
         return licenses.Where(l => 0 < l.MaxBorrowHours);
      }

      private void DoStartBorrowing()
      {
         string result = string.Empty;
         IEnumerable<LicenseLevel> llevels = GetCheckedLicenses();
         if (0 < llevels.Count())
         {
            // Start borrowing
            int errorCount = 0;
            // The picker's date is formatted as day, abbreviated month and year in the invariant
            // culture, so month names don't depend on the user's locale. An empty picker makes
            // Value throw, which buttonStart_Click reports as a failure.
            string realBorrowEnd = datePickerEndBorrowing.SelectedDate.Value.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
            var fm = FeatureManager.CreateNew();
            // One StartBorrowing call covers all licenses. The loop below counts every checked
            // license as failed when that single call returns nonzero: three checked licenses and
            // a failing call give an error count of three.
            int borrowError = fm.StartBorrowing(realBorrowEnd);
            foreach (var l in llevels)
            {
               if (0 != borrowError)
               {
                  errorCount++;
               }
            }
            fm.Dispose();

            if (0 < errorCount)
            {
               result = string.Format(Messages.BORROWING_ERROR_FOUND_FORMAT, errorCount);
            }
            else
            {
               result = string.Format(Messages.BORROWING_OK_UNTIL_FORMAT, realBorrowEnd);
            }
         }
         else
         {
            result = Messages.BORROWING_NOTHING_MSG;
         }
         MessageBox.Show(result, null, MessageBoxButton.OK, MessageBoxImage.Information);
      }

      private void DoReturnBorrowed()
      {
         string result = string.Empty;
         IEnumerable<LicenseLevel> llevels = GetCheckedLicenses();
         // With nothing checked, only the nothing-to-return message is shown.
         if (0 < llevels.Count())
         {
            // Return borrowing   
            int errorCount = 0;
            var fm = FeatureManager.CreateNew();
            foreach (var l in llevels)
            {
               errorCount++;
               foreach (var d in l.DependsOn)
               {
               }
            }
            fm.Dispose();

            if (0 < errorCount)
            {
               result = string.Format(Messages.RETURN_BORROWED_ERROR_FOUND_FORMAT, errorCount);
            }
            else
            {
               result = Messages.RETURN_BORROWED_OK_MSG;
            }
         }
         else
         {
            result = Messages.RETURN_BORROWED_NOTHING_MSG;
         }
         MessageBox.Show(result, null, MessageBoxButton.OK, MessageBoxImage.Information);
      }

      public void DoQuit()
      {
         // Close the Borrow Window
         Close();
      }

      private void DoChangeSelection(bool selected)
      {
         var llevels = GetBorrowableLicenses();
         foreach (var l in llevels)
         {
            l.IsChecked = selected;
         }
      }

      private void DoChangeServer()
      {
         LicenseInfo licenseInfo = new LicenseInfo();
         // Starts from the saved license settings when present, so the selection dialog opens on
         // the current values.
         if (BasicLicenseInfoXmlConfigurationFile.HasSettings)
         {
            BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref licenseInfo);
         }

         var llsw = new LicenseSelectionWindow();
         llsw.Init(licenseInfo, false);
         llsw.Owner = this;
         // The edited settings are saved and the new source remembered only on OK. UpdateUI
         // applies that source to FeatureManager, and the grid is reloaded only if the user
         // agrees.
         if (llsw.ShowDialog() == true)
         {
            BasicLicenseInfoXmlConfigurationFile.SaveLicenseInfo(licenseInfo);
            this.licenseSource = licenseInfo.ToString();
            if (MessageBoxResult.Yes == MessageBox.Show(Messages.LICENSE_RELOAD_MSG, System.Windows.Forms.Application.ProductName, MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
               UpdateUI(loadBorrowAndExpirationDates: true);
            }
         }
      }

      public void DoSelectAll()
      {
         DoChangeSelection(true);
       }

      public void DoUnselectAll()
      {
         DoChangeSelection(false);
      }

      public void DoInvertSelection()
      {
         var llevels = GetBorrowableLicenses();
         foreach (var l in llevels)
         {
            l.IsChecked = !l.IsChecked;
         }
      }

      // Start borrowing
      private void buttonStart_Click(object sender, RoutedEventArgs e)
      {
         // The wait cursor is reset after the catch, so it returns to the arrow whether borrowing
         // succeeds or throws; any exception is reduced to a generic message.
         this.Cursor = System.Windows.Input.Cursors.Wait;
         try
         {
            DoStartBorrowing();
         }
         catch (Exception)
         {
            MessageBox.Show(Messages.UNABLE_START_BORROWING_MSG, null, MessageBoxButton.OK, MessageBoxImage.Information);
         }
         this.Cursor = System.Windows.Input.Cursors.Arrow;
      }

      private void LicenseBorrowingWindow1_Loaded(object sender, RoutedEventArgs e)
      {
         // The first display skips reading borrow limits, which takes extra time; Refresh or the
         // load button fetches them.
         UpdateUI(loadBorrowAndExpirationDates: false);
      }

      // Return borrowing
      private void buttonReturn_Click(object sender, RoutedEventArgs e)
      {
         this.Cursor = System.Windows.Input.Cursors.Wait;
         try
         {
            DoReturnBorrowed();
         }
         catch (Exception)
         {
            MessageBox.Show(Messages.UNABLE_RETURN_BORROWED_MSG, null, MessageBoxButton.OK, MessageBoxImage.Information);
         }
         this.Cursor = System.Windows.Input.Cursors.Arrow;
      }

      private void buttonQuit_Click(object sender, RoutedEventArgs e)
      {
         DoQuit();
      }

      private void menuItemSelectAll_Click(object sender, RoutedEventArgs e)
      {
         DoSelectAll();
      }

      private void menuItemDeselectAll_Click(object sender, RoutedEventArgs e)
      {
         DoUnselectAll();
      }

      private void menuItemInvertSelection_Click(object sender, RoutedEventArgs e)
      {
         DoInvertSelection();
      }

      private void menuItemRefresh_Click(object sender, RoutedEventArgs e)
      {
         UpdateUI(loadBorrowAndExpirationDates: true);
      }

      private void buttonServer_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            DoChangeServer();
         }
         catch (Exception)
         {
            MessageBox.Show(this, Messages.UNABLE_CHANGE_LICENSESERVER_MSG, System.Windows.Forms.Application.ProductName, MessageBoxButton.OK, MessageBoxImage.Information);
         }
      }

      private void loadLicenseDataButton_Click(object sender, RoutedEventArgs e)
      {
         UpdateUI(loadBorrowAndExpirationDates: true);
      }
   }
}
