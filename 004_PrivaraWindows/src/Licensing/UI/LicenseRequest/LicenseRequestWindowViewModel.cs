/*
 * Holds the values shown and entered in the license request window and checks the four contact
 * fields. OnValidateField maps a property name to its check. Each check returns an empty string
 * when valid, or a resource message when its field is null, empty or whitespace. Product,
 * ProductVersion, Prekey and Serial are display values and are never checked.
 */
using System;
using System.Windows.Input;

using Core.GUI.MVVM.ViewModels;

namespace Privara.Windows.Licensing.UI.LicenseRequest
{
	public class LicenseRequestWindowViewModel : ValidatableViewModelBase
	{
		#region Fields

		/// <summary>
		/// The names come from nameof, so renaming a property keeps the comparisons in
		/// OnValidateField in step.
		/// </summary>
		public readonly string NamePropertyName = nameof(Name);
		public readonly string CompanyPropertyName = nameof(Company);
		public readonly string TelephonePropertyName = nameof(Telephone);
		public readonly string EmailPropertyName = nameof(Email);

		#endregion Fields

		#region Public Properties

		public string Product { get; set; }
		public string ProductVersion { get; set; }
		public string Prekey { get; set; }
		public string Serial { get; set; }

		public string Name { get; set; }
		public string Company { get; set; }
		public string Telephone { get; set; }
		public string Email { get; set; }

		public ICommand OkCommand { get; set; }
		public ICommand CancelCommand { get; set; }
		public ICommand SendManuallyCommand { get; set; }

		#endregion Public Properties

		#region Constructor

		public LicenseRequestWindowViewModel() { }

		#endregion Constructor

		#region Private methods

		/// <summary>
		/// Any other name, such as "Prekey", yields an empty string, meaning no error. For example,
		/// "Email" with Email set to "  " returns EmailRequiredMsg.
		/// </summary>
		protected override string OnValidateField(string fieldName)
		{
			if (fieldName == NamePropertyName)
			{
				return ValidateName();
			}
			else if (fieldName == CompanyPropertyName)
			{
				return ValidateCompany();
			}
			else if (fieldName == TelephonePropertyName)
			{
				return ValidateTelephone();
			}
			else if (fieldName == EmailPropertyName)
			{
				return ValidateEmail();
			}

			return String.Empty;
		}

		#endregion Private methods

		#region Public methods

		public string ValidateName()
		{
			// IsNullOrWhiteSpace rejects null, "" and whitespace alike. Any other text passes,
			// since no format is checked here or in the other three validators.
			if (String.IsNullOrWhiteSpace(this.Name))
			{
				return LicenseRequestWindowResources.NameRequiredMsg;
			}

			return String.Empty;
		}

		public string ValidateCompany()
		{
			if (String.IsNullOrWhiteSpace(this.Company))
			{
				return LicenseRequestWindowResources.CompanyRequiredMsg;
			}

			return String.Empty;
		}

		public string ValidateTelephone()
		{
			if (String.IsNullOrWhiteSpace(this.Telephone))
			{
				return LicenseRequestWindowResources.TelephoneRequiredMsg;
			}

			return String.Empty;
		}

		public string ValidateEmail()
		{
			if (String.IsNullOrWhiteSpace(this.Email))
			{
				return LicenseRequestWindowResources.EmailRequiredMsg;
			}

			return String.Empty;
		}

		#endregion Public methods
	}
}
