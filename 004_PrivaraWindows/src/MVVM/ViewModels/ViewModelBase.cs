/*
 * Base for view models that raises PropertyChanged, refreshes command states and detects unsaved
 * edits. Change detection works by snapshot. Once a derived class has set its properties, it calls
 * OnViewModelInitialized, which reads every public serializable property with a plain getter into
 * a SerializationInfo. HasChanged later reads the same properties again and compares them with
 * that snapshot. Both sides turn non-string collections into Json.NET strings, so collections are
 * compared by content. Until OnViewModelInitialized runs, HasChanged reports false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.Converters;

namespace Privara.Windows.MVVM.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged, ISerializable
    {
        /// <summary>
        /// Null until OnViewModelInitialized runs, and also null when no property qualified, which
        /// makes HasChanged always return false.
        /// </summary>
        private SerializationInfo _initialViewModelSerializationInfo;

        #region NotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Does nothing when nobody is subscribed.
            if(PropertyChanged != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);

                PropertyChanged(this, e);
            }
            
        }
        #endregion

        protected virtual string RemoveGetAndSetFromPropertyName(MethodBase method)
        {
            string propName = string.Empty;

            // For an accessor such as set_Title the result is Title, and a null method gives an
            // empty string. Every occurrence of get_ and set_ is removed, not only a leading
            // prefix.
            if(method != null && !string.IsNullOrWhiteSpace(method.Name))
            {
                propName = method.Name.Replace("get_", string.Empty).Replace("set_", string.Empty);
            }

            return propName;
        }

        #region Section to Determine change in ViewModel and revert back to original ViewModel History handling
        /// <summary>
        /// This method is primarilly to be invoked after the derived class has completed its initialization of publicly exposed properties to signify
        /// the completion of the ViewModel initialization which this record serves as a record of the initial state of the ViewModel.
        /// </summary>
        public void OnViewModelInitialized()
        {
            // Calling this again replaces the snapshot, so HasChanged then compares against the
            // state at the latest call.
            _initialViewModelSerializationInfo = GetObjectData();
        }
        /// <summary>
        /// ISerializable entry point: records every public property whose declared type is
        /// serializable, under its name and declared type. Unlike the snapshot builder below, it
        /// keeps collections as objects, does not skip indexed properties and lets a getter's
        /// exception propagate; context is not used.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropertyInfo[] viewPropInfo = GetType().GetProperties();
            if (viewPropInfo != null && viewPropInfo.Length > 0)
            {
                foreach (PropertyInfo propInfo in viewPropInfo)
                {
                    if (propInfo.PropertyType.IsSerializable)
                    {
                        info.AddValue(propInfo.Name, propInfo.GetValue(this), propInfo.PropertyType);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the snapshot. The SerializationInfo is created only when the first qualifying
        /// property is found, so a view model with none yields null. An exception from one
        /// property's getter is swallowed and that property is left out, which later makes
        /// HasChanged's lookup for it throw and be skipped.
        /// </summary>
        SerializationInfo GetObjectData()
        {
            SerializationInfo info = null;

            try
            {
                PropertyInfo[] viewPropInfo = GetType().GetProperties();
                if (viewPropInfo != null && viewPropInfo.Length > 0)
                {
                    foreach (PropertyInfo propInfo in viewPropInfo)
                    {
                        //Verify type is serializable and its getter has no input parameters
                        if (propInfo.PropertyType.IsSerializable && propInfo != null
                            && (propInfo.GetGetMethod()?.GetParameters().Count() ?? default(int?)) == 0)
                        {
                            //If info is null create instance of it
                            if (info == null)
                            {
                                // The FormatterConverter lets SerializationInfo.GetValue convert a
                                // stored value when HasChanged asks for a different type than the
                                // one stored.
                                info = new SerializationInfo(this.GetType(), new FormatterConverter());
                            }

                            //Now add the value to the serialization info class
                            try
                            {
                                var val = propInfo.GetValue(this);
                                // Uses the declared type rather than the runtime type, so
                                // HasChanged can ask for the value with propInfo.PropertyType.
                                Type serializeAsType = propInfo.PropertyType; //safe to assume same type
                                // A non-string collection is stored as its JSON text; for example,
                                // a List<int> holding 1 and 2 becomes "[1,2]". Strings are
                                // excluded because a string is itself IEnumerable.
                                if (val != null && val.GetType() != typeof(string) && CanCastObjectToType(val, typeof(System.Collections.IEnumerable)))
                                {
                                    val = JsonConvert.SerializeObject(val);
                                    serializeAsType = typeof(string);
                                }
                                info.AddValue(propInfo.Name, val, serializeAsType);
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            catch (Exception) { }

            return info;
        }

        /// <summary>
        /// Iterate through all Command Properties and invoke the reevalute method.
        /// </summary>
        public virtual void ReevaluateAllCommands()
        {
            // Reads each public property that has a getter without parameters, which runs that
            // getter. An exception from any one property is ignored so the remaining commands are
            // still refreshed.
            PropertyInfo[] viewPropInfo = GetType().GetProperties();
            if (viewPropInfo != null && viewPropInfo.Length > 0)
            {
                foreach (PropertyInfo propInfo in viewPropInfo)
                {
                    try
                    {
                        if (propInfo != null
                        && (propInfo.GetGetMethod()?.GetParameters().Count() ?? default(int?)) == 0)
                        {
                            // Only properties whose current value is a CommandBase are affected; a
                            // null value fails the pattern match and is skipped.
                            if (propInfo.GetValue(this) is CommandBase cmd)
                            {
                                cmd.RaiseCanExecuteChanged();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //Do nothing
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether any property value differs from the state recorded by OnViewModelInitialized.
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            var totalTimer = new Stopwatch();
            totalTimer.Start();

            bool result = false;
            if (_initialViewModelSerializationInfo != null)
            {
                Stopwatch getPropInfoTimer = new Stopwatch();
                Stopwatch canProcessTimer = new Stopwatch();
                Stopwatch getThisValueTimer = new Stopwatch();
                Stopwatch getOldValueTimer = new Stopwatch();
                Stopwatch compareTimer = new Stopwatch();
                Stopwatch ienumerableCastingsTimer = new Stopwatch();


                getPropInfoTimer.Start();
                PropertyInfo[] viewPropInfo = GetType().GetProperties();
                getPropInfoTimer.Stop();
                if (viewPropInfo != null && viewPropInfo.Length > 0)
                {
                    object thisVal, initialVal;
                    Type serializedAsType;
                    foreach (PropertyInfo propInfo in viewPropInfo)
                    {
                        try
                        {
                            // Same filter the snapshot used: a serializable declared type and a
                            // public getter without parameters.
                            if (CanProcessPropertyInfo(propInfo, ref canProcessTimer))
                            {
                                getThisValueTimer.Start();
                                thisVal = propInfo.GetValue(this);
                                serializedAsType = propInfo.PropertyType;
                                getThisValueTimer.Stop();
                                // Converted the same way as when the snapshot was taken, so two
                                // lists with equal items give equal JSON and compare as unchanged.
                                if (thisVal != null && thisVal.GetType() != typeof(string) && CanCastObjectToType(thisVal, typeof(System.Collections.IEnumerable), ienumerableCastingsTimer))
                                {
                                    thisVal = JsonConvert.SerializeObject(thisVal);
                                    serializedAsType = typeof(string);
                                }
                                else if (thisVal == null && propInfo.PropertyType != typeof(string) && typeof(System.Collections.IEnumerable).IsAssignableFrom(propInfo.PropertyType))
                                {
                                    // A null collection asks the snapshot for a string, matching
                                    // the JSON form stored for a non-null initial collection, so
                                    // the lookup doesn't try to convert stored JSON text back into
                                    // the collection type.
                                    serializedAsType = typeof(string);
                                }

                                getOldValueTimer.Start();
                                // SerializationInfo.GetValue throws when the name was never
                                // recorded; the catch below then treats the property as unchanged.
                                initialVal = _initialViewModelSerializationInfo.GetValue(propInfo.Name, serializedAsType);
                                getOldValueTimer.Stop();

                                //Compare values
                                compareTimer.Start();
                                // Both null means this property is unchanged and the loop moves
                                // on.
                                if (initialVal == null && thisVal == null)
                                {
                                    result = false;
                                }
                                else if (initialVal == null && thisVal != null)
                                {
                                    result = true;
                                    break;
                                }
                                else if (initialVal != null && thisVal == null)
                                {
                                    result = true;
                                    break;
                                }
                                else if (serializedAsType == typeof(string) && CanCastObjectToType(initialVal, typeof(string), null) && CanCastObjectToType(thisVal, typeof(string), null))
                                {
                                    // Strings, including collection JSON, compare loosely: any two
                                    // blank values count as equal, and otherwise case is ignored,
                                    // so "Abc" against "abc" or "" against "   " is not a change.
                                    var s1 = initialVal as string;
                                    var s2 = thisVal as string;
                                    var s1isNullOrWhiteSpace = string.IsNullOrWhiteSpace(s1);
                                    var s2isNullOrWhiteSpace = string.IsNullOrWhiteSpace(s2);

                                    if (s1isNullOrWhiteSpace && s2isNullOrWhiteSpace)
                                    {
                                        result = false;
                                    }
                                    else if (s1isNullOrWhiteSpace && !s2isNullOrWhiteSpace)
                                    {
                                        result = true;
                                    }
                                    else if (!s1isNullOrWhiteSpace && s2isNullOrWhiteSpace)
                                    {
                                        result = true;
                                    }
                                    else
                                    {
                                        result = (string.Compare((string)initialVal, (string)thisVal, true) != 0);
                                    }
                                }
                                else
                                {
                                    // Other types use the snapshot value's Equals; for example,
                                    // boxed 5 against boxed 5 is unchanged.
                                    result = !initialVal.Equals(thisVal);
                                }
                                compareTimer.Stop();
                            }

                            // The first differing property ends the search with true. A property
                            // whose value can't be read or converted counts as unchanged.
                            if (result)
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            //Do nothing on invalid cast or value unable to be retrieved.
                        }
                    }
                }
            }

            totalTimer.Stop();
            return result;
        }
        /// <summary>
        /// Accepts only a non-null property with a serializable declared type and a public getter
        /// taking no parameters. A missing public getter turns the count into null, which does not
        /// equal 0.
        /// </summary>
        bool CanProcessPropertyInfo(PropertyInfo propInfo, ref Stopwatch timer)
        {
            if (timer == null) timer = new Stopwatch();

            timer.Start();
            bool result;
            if (propInfo != null && propInfo.PropertyType.IsSerializable)
            {
                result = (propInfo?.GetGetMethod()?.GetParameters()?.Count() ?? default(int?)) == 0;
            }
            else
            {
                result = false;
            }

            timer.Stop();
            return result;
        }

        /// <summary>
        /// Stopwatch is sent to determine how much time is spent determining if a cast can be performed,
        /// avoiding the actual cast itself
        /// </summary>
        bool CanCastObjectToType(object obj, Type type, Stopwatch ienumerableCastingsTimer = null)
        {
            if (ienumerableCastingsTimer != null) ienumerableCastingsTimer.Start();
            bool result = false;

            // A null object counts as castable to any reference type or Nullable<T>, but not to a
            // plain value type or a null type. Otherwise it is castable when the type is
            // assignable from its runtime type, with no numeric conversion: a List<int> is
            // castable to IEnumerable, but a boxed int is not castable to long.
            if (obj == null)
            {
                if (type != null && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else if (type != null)
            {
                if (type.IsAssignableFrom(obj.GetType()))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            if (ienumerableCastingsTimer != null) ienumerableCastingsTimer.Stop();
            return result;
        }
        #endregion
    }
}
