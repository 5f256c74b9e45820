/*
 * Base class for multi-value converters: subclasses supply Convert, and the default ConvertBack
 * never updates any source. A string value is split on single spaces, and each piece yields one
 * Binding.DoNothing, so the array length follows the word count.
 */
using SRL.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Core.GUI.Converters
{
   public abstract class BaseMultiValueConverter : IMultiValueConverter
   {
      private static readonly string[] WhiteSpacesSeparators = new[] { " " };

      public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

      public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
         object[] returnedObjects = null;

         if (value.TryCastObjectToType<string>(out string stringValue))
         {
            // StringSplitOptions.None keeps empty entries, so "a  b" (two spaces) gives three
            // pieces and three DoNothing entries.
            string[] splittedStringValues = stringValue.Split(WhiteSpacesSeparators, StringSplitOptions.None);
            returnedObjects = new object[splittedStringValues.Length];

            int i = 0;

            foreach (string stringItemValue in splittedStringValues)
            {
               returnedObjects[i] = Binding.DoNothing;
               i++;
            }
         }

         // Null when the value could not be taken as a string.
         return returnedObjects;
      }
   }
}
