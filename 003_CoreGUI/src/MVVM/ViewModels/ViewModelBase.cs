/*
 * Base for view models that raises property-change notifications and tracks whether public
 * property values differ from a snapshot. OnViewModelInitialized captures the snapshot from every
 * public property of serializable type with a parameterless public getter, turning non-string
 * collections into JSON text. HasChanged later reads the same properties, converts them the same
 * way and compares them with the stored values, stopping at the first difference.
 * ReevaluateAllCommands walks the public properties to prompt CommandBase values to re-query their
 * enablement. HasChanged reports false until OnViewModelInitialized has run.
 */
using Core.GUI.MVVM.Commands;
using Newtonsoft.Json;
using SRL.DataManagement;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Core.GUI.MVVM.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged, ISerializable
    {
        #region Properties
        /// <summary>
        /// Null until OnViewModelInitialized runs, and still null afterwards if no property
        /// qualified; HasChanged treats null as unchanged.
        /// </summary>
        private SerializationInfo _initialViewModelSerializationInfo = null;
        #endregion

        #region INotifyPropertyChanged event member

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event for the given property name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, args);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Removes get and set literals from property names
        /// </summary>
        protected virtual string RemoveGetAndSetFromPropertyName(MethodBase method)
        {
            var propName = string.Empty;
            if (method != null && !string.IsNullOrWhiteSpace(method.Name))
            {
                // Strips the accessor prefix from a method name, so "set_Title" becomes "Title"; a
                // null method or blank name yields an empty string.
                propName = method.Name.Replace("get_", string.Empty).Replace("set_", string.Empty);
            }
            return propName;
        }
        #endregion

        #region Serializable properties

        /// <summary>
        /// Call once the view model holds its starting values; every later HasChanged compares
        /// against what is read here, and calling again resets the baseline.
        /// </summary>
        public void OnViewModelInitialized()
        {
            _initialViewModelSerializationInfo = GetObjectData();
        }

        /// <summary>
        /// ISerializable entry point that adds every public property of serializable type, with its
        /// declared type, to the supplied info; it does not skip indexed properties or convert
        /// collections to JSON, and it catches no exceptions.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            var arrPis = GetType().GetProperties();
            if (arrPis != null && arrPis.Length > 0)
            {
                foreach (var pi in arrPis)
                {
                    if (pi.PropertyType.IsSerializable)
                    {
                        info.AddValue(pi.Name, pi.GetValue(this), pi.PropertyType);
                    }
                }
            }

        }

        private SerializationInfo GetObjectData()
        {
            // Created on the first qualifying property, so a view model with none returns null.
            SerializationInfo info = null;
            try
            {
                var arrPis = GetType().GetProperties();
                if (arrPis != null && arrPis.Length > 0)
                {
                    foreach (var pi in arrPis)
                    {
                        // Only properties of serializable type whose public getter exists and
                        // takes no parameters qualify; indexers, write-only properties and those
                        // with non-public getters are left out.
                        if (pi.PropertyType.IsSerializable && pi is not null && pi.GetGetMethod()?.GetParameters()?.Count() == 0)
                        {
                            if (info == null)
                            {
                                info = new SerializationInfo(GetType(), new FormatterConverter());
                            }

                            // A property whose read or serialization throws is left out of the
                            // snapshot; HasChanged then fails to look it up and skips it.
                            try
                            {
                                object value = pi.GetValue(this);
                                Type classType = pi.PropertyType;
                                // Collections other than strings are stored as JSON text, so
                                // HasChanged compares their contents rather than object identity.
                                if (value != null && value.GetType() != typeof(string) && CanCastObjectToType(value, typeof(System.Collections.IEnumerable)))
                                {
                                    value = JsonConvert.SerializeObject(value);
                                    classType = typeof(string);
                                }
                                info.AddValue(pi.Name, value, classType);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return info;
        }

        private static JsonSerializerSettings GetSerializingSettings()
        {
            return new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                Formatting = Formatting.None,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                NullValueHandling = NullValueHandling.Ignore,
                ReferenceResolverProvider = () => new ReferenceSolver()
            };
        }

        /// <summary>
        /// Reads every public property with a parameterless public getter and calls
        /// RaiseCanExecuteChanged on any value that is a CommandBase; RelayCommand values implement
        /// ICommand directly and are not reached.
        /// </summary>
        public void ReevaluateAllCommands()
        {
            foreach (PropertyInfo pi in GetType().GetProperties() ?? Array.Empty<PropertyInfo>())
            {
                try
                {
                    if (pi is not null)
                    {
                        if (pi.GetGetMethod()?.GetParameters()?.Count() == 0)
                        {
                            (pi.GetValue(this) as CommandBase)?.RaiseCanExecuteChanged();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing getter is written to the console and the loop moves on to the next
                    // property.
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Walks the properties in GetProperties order and stops at the first one found changed; a
        /// property that throws while being read or looked up is skipped.
        /// </summary>
        public bool HasChanged()
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            bool hasChanged = false;
            if (_initialViewModelSerializationInfo != null)
            {
                Stopwatch fstGetGetProperties = new Stopwatch();
                Stopwatch processPropertyInfoTimer = new Stopwatch();
                Stopwatch valueCompareIsAssignableFrom = new Stopwatch();
                Stopwatch additionalGetValueTimer = new Stopwatch();
                Stopwatch ienumerableCastingsTimer = new Stopwatch();
                Stopwatch huge = new Stopwatch();
                fstGetGetProperties.Start();
                var arrPis = GetType().GetProperties();
                fstGetGetProperties.Stop();
                if (arrPis != null && arrPis.Length > 0)
                {
                    foreach (var pi in arrPis)
                    {

                        try
                        {
                            // Uses the same filter as the snapshot, so the names looked up below
                            // are ones that were stored.
                            if (CanProcessPropertyInfo(pi, ref processPropertyInfoTimer))
                            {
                                valueCompareIsAssignableFrom.Start();
                                object obj2 = pi.GetValue(this);
                                Type classType = pi.PropertyType;

                                valueCompareIsAssignableFrom.Stop();
                                // Applies the same JSON conversion as the snapshot, so a list
                                // whose items are unchanged yields identical text and compares
                                // equal.
                                if (obj2 != null && obj2.GetType() != typeof(string) && CanCastObjectToType(obj2, typeof(System.Collections.IEnumerable), huge))
                                {
                                    obj2 = JsonConvert.SerializeObject(obj2);
                                    classType = typeof(string);
                                }
                                additionalGetValueTimer.Start();
                                // For a null current value the stored value is requested as
                                // object; a name absent from the snapshot makes GetValue throw and
                                // the catch skips the property.
                                var obj1 = _initialViewModelSerializationInfo.GetValue(pi.Name, obj2 == null ? typeof(object) : classType);
                                additionalGetValueTimer.Stop();
                                // Both null counts as unchanged and only one side null counts as
                                // changed, so an initial empty string against a current null
                                // reports a change.
                                if (obj1 == null && obj2 == null)
                                {
                                    hasChanged = false;
                                }
                                else if (obj1 == null && obj2 != null)
                                {
                                    hasChanged = true;
                                }
                                else if (obj1 != null && obj2 == null)
                                {
                                    hasChanged = true;
                                }
                                else
                                {
                                    valueCompareIsAssignableFrom.Start();
                                    // Strings are compared ignoring case, and null-or-whitespace
                                    // strings equal each other: "  " against "" is unchanged,
                                    // "Abc" against "abc" is unchanged, "" against "a" is changed.
                                    if (classType == typeof(string) && CanCastObjectToType(obj1, typeof(string)) && CanCastObjectToType(obj2, typeof(string)))
                                    {
                                        bool obj1IsWs = string.IsNullOrWhiteSpace(obj1 as string);
                                        bool obj2IsWs = string.IsNullOrWhiteSpace(obj2 as string);
                                        if (obj1IsWs && obj2IsWs)
                                        {
                                            hasChanged = false;
                                        }
                                        else if (obj1IsWs && !obj2IsWs)
                                        {
                                            hasChanged = true;
                                        }
                                        else if (!obj1IsWs && obj2IsWs)
                                        {
                                            hasChanged = true;
                                        }
                                        else
                                        {
                                            hasChanged = string.Compare((string)obj1, (string)obj2, true) != 0;
                                        }
                                    }
                                    else
                                    {
                                        // Non-string values are compared with the stored value's
                                        // own Equals.
                                        hasChanged = !obj1.Equals(obj2);
                                    }
                                    
                                    valueCompareIsAssignableFrom.Stop();
                                }
                            }
                            // hasChanged is reassigned for each examined property, so the loop
                            // must stop as soon as it becomes true, or a later equal property
                            // would overwrite it.
                            if (hasChanged)
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
                }
            }
            watch.Stop();
            return hasChanged;
        }

        /// <summary>
        /// Creates the ref timer when null and applies the snapshot filter: non-null, serializable
        /// type, parameterless public getter.
        /// </summary>
        private bool CanProcessPropertyInfo(PropertyInfo propInfo, ref Stopwatch timer)
        {
            if (timer == null)
            {
                timer = new Stopwatch();
            }

            timer.Start();
            var canProcess = propInfo is not null &&
                    propInfo.PropertyType.IsSerializable &&
                    propInfo?.GetGetMethod()?.GetParameters()?.Count() == 0;
            timer.Stop();
            return canProcess;
        }

        /// <summary>
        /// Tests whether obj can be held in a variable of the given type: a null obj fits any
        /// reference or Nullable type (false for int, true for int?), a non-null obj needs
        /// IsAssignableFrom, and a null type gives false. The optional timer is started and stopped
        /// around the check.
        /// </summary>
        private bool CanCastObjectToType(object obj, Type type, Stopwatch ienumerableCastingsTimer = null)
        {
            if (ienumerableCastingsTimer != null)
            {
                ienumerableCastingsTimer.Start();
            }
            bool ret = false;
            if (obj == null)
            {
                if (type != null)
                {
                    if ((type.IsValueType && (Nullable.GetUnderlyingType(type) != null)) || !type.IsValueType)
                    {
                        ret = true;
                    }
                }
            }
            else
            {
                if (type != null)
                {
                    if (type.IsAssignableFrom(obj.GetType()))
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
            }
            if (ienumerableCastingsTimer != null)
            {
                ienumerableCastingsTimer.Stop();
            }
            return ret;
        }
        #endregion
    }
}
