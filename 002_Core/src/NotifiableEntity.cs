using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Core
{
    /// <summary>
    /// NotifiableEntity is class that provides an #INotifyPropertyChanged
    /// interface implementation.
    ///
    /// <para> It also allows checking whether a given handler is already registered. </para>
    /// </summary>
    public class NotifiableEntity : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        /// <summary>
        /// Multicast event for property change notifications.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies listeners that a property value has changed. <br/>
        ///
        /// Automatically obtains the name of the property that invokes this method unless it is
        /// provided.
        ///
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no explicit argument, CallerMemberName supplies the name of the calling
            // property.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Determines whether a given prospective #PropertyChangedHandler is already registered.
        /// </summary>
        /// <param name="prospectiveHandler">The prospective #PropertyChangedHandler to search for</param>
        /// <returns>Boolean value indicating existance or not of the registered event</returns>
        public bool IsPropertyChangedtHandlerRegistered(Delegate prospectiveHandler)
        {
            bool isPropertyChangedHandlerRegistered = false;

            if (this.PropertyChanged != null)
            {
                foreach (Delegate existingHandler in this.PropertyChanged.GetInvocationList())
                {
                    // Delegate == compares by value, so a handler built anew for the same method
                    // and target still matches.
                    if (existingHandler == prospectiveHandler)
                    {
                        isPropertyChangedHandlerRegistered = true;
                        break;
                    }
                }
            }

            return isPropertyChangedHandlerRegistered;
        }

        /// <summary>
        /// Determines whether a given MethodInfo is already registered as event handler for PropertyChanged.
        /// </summary>
        /// <param name="methodInfo">The <see cref="System.Reflection.MethodInfo"/></param>
        /// <returns>Boolean value indicating the existance of such an event handler registration</returns>
        public bool IsPropertyChangedtHandlerRegistered(MethodInfo methodInfo)
        {
            bool isPropertyChangedHandlerRegistered = false;

            // A null methodInfo returns false and is never compared.
            if (this.PropertyChanged != null && methodInfo != null)
            {
                foreach (Delegate existingHandler in this.PropertyChanged.GetInvocationList())
                {
                    isPropertyChangedHandlerRegistered = NotifiableEntity.AreEqual(existingHandler.GetMethodInfo(), methodInfo);
                    if (isPropertyChangedHandlerRegistered)
                    {
                        break;
                    }
                }
            }
            return isPropertyChangedHandlerRegistered;
        }

        /// <summary>
        /// Determines whether a given MemberInfo is already registered.
        /// </summary>
        /// <param name="memberInfo"><see cref="System.Reflection.MemberInfo"/></param>
        /// <returns>Boolean value indicating the existance of such an event handler registration</returns>
        public bool IsPropertyChangedtHandlerRegistered(MemberInfo memberInfo)
        {
            bool isPropertyChangedHandlerRegistered = false;

            if (this.PropertyChanged != null && memberInfo != null)
            {
                foreach (Delegate existingHandler in this.PropertyChanged.GetInvocationList())
                {
                    isPropertyChangedHandlerRegistered = NotifiableEntity.AreEqual(existingHandler.GetMethodInfo(), memberInfo);
                    if (isPropertyChangedHandlerRegistered)
                    {
                        break;
                    }
                }
            }

            return isPropertyChangedHandlerRegistered;
        }

        #endregion INotifyPropertyChanged

        /// <summary>
        /// Two methods are equal when they have the same declaring type and the same case-sensitive
        /// name. Overloads with different parameters therefore count as equal.
        /// </summary>
        private static bool AreEqual(MethodInfo methodInfo1, MethodInfo methodInfo2)
        {
            bool isEqual = false;

            // Two nulls count as equal.
            if (methodInfo1 == null && methodInfo2 == null)
            {
                isEqual = true;
            }
            else if (methodInfo1 != null && methodInfo2 != null)
            {
                // This is not being compared to the MemberInfo Module property.
                isEqual = (methodInfo1.DeclaringType == methodInfo2.DeclaringType &&
                           String.Compare(methodInfo1.Name, methodInfo2.Name, false) == 0);
            }
            return isEqual;
        }
        private static bool AreEqual(MemberInfo memberInfo1, MemberInfo memberInfo2)
        {
            bool isEqual = false;

            if (memberInfo1 == null && memberInfo2 == null)
            {
                isEqual = true;
            }
            else if (memberInfo1 != null && memberInfo2 != null)
            {
                // This is not being compared to the MemberInfo Module property.
                isEqual = (memberInfo1.DeclaringType == memberInfo2.DeclaringType &&
                           String.Compare(memberInfo1.Name, memberInfo2.Name, false) == 0);
            }
            return isEqual;
        }
        #region Constructor

        /// <summary>
        /// This constructor initializes the instance's attributes.
        /// </summary>
        public NotifiableEntity()
        {
        }

        #endregion Constructor
    }
}
