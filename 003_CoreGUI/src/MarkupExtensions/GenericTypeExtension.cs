/*
 * XAML markup extension that builds a closed generic type from an open type's full name, its
 * assembly name and the type arguments.
 */
using SRL.Utils;
using System;
using System.Windows.Markup;

namespace Core.GUI.MarkupExtensions
{
	public class GenericTypeExtension : MarkupExtension
	{
		/// <summary>
		/// Adds the arity suffix, so "MyNs.Box" with two arguments and assembly "MyAsm" gives
		/// "MyNs.Box`2,MyAsm".
		/// </summary>
		private const string GENERIC_TYPE_FORMAT = "{0}`{1},{2}";
		public string GenericTypeFullName { get; set; }
		public string GenericTypeAssemblyName { get; set; }
		public Type[] GenericArguments { get; set; }
		public override object? ProvideValue(IServiceProvider serviceProvider)
		{
			bool success = true;
			if (GenericArguments != null && GenericArguments.Length > 0)
			{
				foreach (var ga in GenericArguments)
				{
					if (!ga.CanCastObjectToType(typeof(Type), false))
					{
						success = false;
						break;
					}
				}
			}
			else
			{
				success = false;
			}
			if (success && 
				!string.IsNullOrWhiteSpace(GenericTypeFullName) && 
				!string.IsNullOrWhiteSpace(GenericTypeAssemblyName))
			{
				if (GenericArguments !=null && GenericArguments.Length > 0)
				{
					var gtype = Type.GetType(string.Format(GENERIC_TYPE_FORMAT, GenericTypeFullName, GenericArguments.Length, GenericTypeAssemblyName));
					if (gtype != null)
					{
						return gtype.MakeGenericType(GenericArguments);
					}
				}
			}

			// Null or empty GenericArguments, a failed argument check, a blank name, or a type
			// that Type.GetType can't find all return null instead of throwing.
			return null;
		}
	}
}
