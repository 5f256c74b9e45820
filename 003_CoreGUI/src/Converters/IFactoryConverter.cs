/*
 * Holds named value converters grouped by the type they convert. Converters are added with a
 * display name, listed for a type as type and name pairs, and run by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.Converters
{
	public interface IFactoryConverter
	{
		HashSet<Tuple<Type, string>> GetCollectionOfConvertersByRelatedType(Type theTypeOfTheObjectToConvert);
		object Convert(string converterName, object value, Type targetType = null, object parameter = null, CultureInfo culture = null);
		void AddConverter(Type typeToConvert, IValueConverter converter, string converterNameToShow);
	}
}
