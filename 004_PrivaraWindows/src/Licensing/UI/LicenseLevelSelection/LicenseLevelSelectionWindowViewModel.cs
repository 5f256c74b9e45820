/*
 * Holds the license levels offered for selection and the one the user picks, raising a change
 * notification on each set. It reports a validation message while no level is chosen. The OK and
 * Cancel commands are plain settable properties that stay null until assigned from outside.
 */
using System.Collections.Generic;
using Privara.Licensing.UI;
using Core.GUI.MVVM.ViewModels;

namespace Privara.Windows.Licensing.UI.LicenseLevelSelection
{
   public class LicenseLevelSelectionWindowViewModel : ValidatableViewModelBase
   {
      private IEnumerable<LicenseLevel> myLicenseLevels;
      private LicenseLevel mySelectedLicenseLevel;

      public static string LicenseLevelsViewPropertyName
      {
         get
         {
            return "LicenseLevelsView";
         }
      }

      /// <summary>
      /// Shared by the setter's notification and OnValidateField, so the string must keep matching
      /// the property name for both to work.
      /// </summary>
      public static string SelectedLicenseLevelPropetyName
      {
         get
         {
            return "SelectedLicenseLevel";
         }
      }

      public IEnumerable<LicenseLevel> LicenseLevelsView
      {
         get
         {
            return myLicenseLevels;
         }

         set
         {
            myLicenseLevels = value;
            OnPropertyChanged(LicenseLevelsViewPropertyName);
         }
      }

      public LicenseLevel SelectedLicenseLevel
      {
         get
         {
            return mySelectedLicenseLevel;
         }

         set
         {
            mySelectedLicenseLevel = value;
            OnPropertyChanged(SelectedLicenseLevelPropetyName);
         }
      }

      /// <summary>
      /// Only the selected level is validated; every other field returns an empty string, which
      /// counts as valid.
      /// </summary>
      protected override string OnValidateField(string fieldName)
      {
         string result = string.Empty;

         if (fieldName == SelectedLicenseLevelPropetyName)
         {
            result = ValidateSelectedLicenseLevel();
         }
         return result;
      }

      public string ValidateSelectedLicenseLevel()
      {
         string result = string.Empty;
         if (SelectedLicenseLevel == null)
         {
            result = LicenseLevelSelectionWindowResources.LicenseLevelRequiredMsg;
         }
         
         return result;
      }

      public Core.GUI.MVVM.Commands.DelegateCommand<object> OkCommand
      {
         get;
         set;
      }

      public System.Windows.Input.ICommand CancelCommand
      {
         get;
         set;
      }
   }

}
