/*
 * Wraps one ServiceController so that a UI can read a service's names and state and start, stop,
 * restart or delete it, with every controller access serialized through a single lock. The
 * read-only properties turn any exception into a fallback value instead of throwing. The control
 * methods report failures through a ref error message and a bool result. Start, Stop and Restart
 * each refresh the cached state and try the plain controller call, falling back to
 * ServiceManagement on InvalidOperationException. They then refresh again and wait briefly for the
 * target state. Afterwards they raise PropertyChanged for Status and StatusAsString so that bound
 * views re-read them.
 */
using System;
using System.ServiceProcess;

namespace Core.Windows.Service
{
    public class Service : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Guards every use of _serviceController. Monitor locks are re-entrant, which Delete
        /// depends on when it calls Status and Stop, and which the control methods depend on when
        /// they read ServiceName while already holding the lock.
        /// </summary>
        private readonly object _serviceLock = new object();
        /// <summary>
        /// Not readonly because Delete overwrites it with the result of a fresh lookup, leaving it
        /// null once the service is gone; the getters then return their fallback values, since the
        /// resulting exception is caught like any other.
        /// </summary>
        private ServiceController _serviceController;

        internal Service(ServiceController serviceController)
        {
            _serviceController = serviceController;
        }

        public string ServiceName
        {
            get
            {
                var serviceName = string.Empty;
                // Any failure while reading, such as lost access or a service that no longer
                // exists, yields the AccessInvalid resource text rather than an exception.
                lock (_serviceLock)
                {
                    try
                    {
                        serviceName = _serviceController.ServiceName;
                    }
                    catch
                    {
                        serviceName = Properties.Resources.AccessInvalid;
                    }
                }
                return serviceName;
            }

        }

        public string DisplayName
        {
            get
            {
                string serviceDisplayName = string.Empty;
                lock (_serviceLock)
                {
                    try
                    {
                        serviceDisplayName = _serviceController.DisplayName;
                    }
                    catch
                    {
                        serviceDisplayName = Properties.Resources.AccessInvalid;
                    }
                }
                return serviceDisplayName;
            }

        }

        public string MachineName
        {
            get
            {
                var machineName = string.Empty;
                lock (_serviceLock)
                {
                    try
                    {
                        machineName = _serviceController.MachineName;
                        // The controller reports the local machine as "."; this turns it into
                        // readable text, for example "localhost [BUILD01]" when
                        // Environment.MachineName is BUILD01.
                        if (machineName.CompareTo(".") == 0)
                        {
                            machineName = "localhost [" + System.Environment.MachineName + "]";
                        }
                    }
                    catch
                    {
                        machineName = Properties.Resources.AccessInvalid;
                    }
                }
                return machineName;
            }

        }

        public string StatusAsString
        {
            get
            {
                var status = string.Empty;
                lock (_serviceLock)
                {
                    try
                    {
                        // Refresh is needed because ServiceController caches Status from its last
                        // query; without it the text would stay stale after the service changes
                        // elsewhere.
                        _serviceController.Refresh();
                        // Each of the seven named states maps to its own resource string; a value
                        // outside them leaves the empty string.
                        switch (_serviceController.Status)
                        {
                            case ServiceControllerStatus.Running:
                                status = Properties.Resources.Running;
                                break;
                            case ServiceControllerStatus.Stopped:
                                status = Properties.Resources.Stopped;
                                break;
                            case ServiceControllerStatus.Paused:
                                status = Properties.Resources.Paused;
                                break;
                            case ServiceControllerStatus.StartPending:
                                status = Properties.Resources.StartPending;
                                break;
                            case ServiceControllerStatus.ContinuePending:
                                status = Properties.Resources.ContinuePending;
                                break;
                            case ServiceControllerStatus.PausePending:
                                status = Properties.Resources.PausePending;
                                break;
                            case ServiceControllerStatus.StopPending:
                                status = Properties.Resources.StopPending;
                                break;
                        }
                    }
                    catch
                    {
                        status = Properties.Resources.AccessInvalid;
                    }
                }
                return status;

            }
        }
        public ServiceControllerStatus Status
        {
            get
            {
                ServiceControllerStatus status = default(ServiceControllerStatus);
                lock (_serviceLock)
                {
                    try
                    {
                        _serviceController.Refresh();
                        status = _serviceController.Status;
                    }
                    catch
                    {
                        // On failure the result is the enum's zero value, which matches none of
                        // the named states, so callers such as Delete treat it as not Stopped.
                        status = default(ServiceControllerStatus);
                    }
                }
                return status;

            }
        }

        /// <summary>
        /// Returns true at once, with an empty errorMessage, when the service is already Running or
        /// StartPending. The Refresh before the try is not guarded, so an exception from it reaches
        /// the caller instead of errorMessage.
        /// </summary>
        public bool Start(ref string errorMessage)
        {
            var retVal = false;
            errorMessage = string.Empty;
            lock (_serviceLock)
            {
                _serviceController.Refresh();
                retVal = (_serviceController.Status == ServiceControllerStatus.Running ||
                          _serviceController.Status == ServiceControllerStatus.StartPending);
                if (!retVal)
                {
                    try
                    {
                        // ServiceController.Start returns once the request is sent, without
                        // waiting, so the outcome is checked in the finally block.
                        _serviceController.Start();
                    }
                    catch (System.InvalidOperationException)
                    {
                        //if we get an InvalidOperationException, then try to start the service with elevated permissions
                        ServiceManagement.StartService(_serviceController.ServiceName);
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        retVal = false;
                    }
                    finally
                    {
                        // An empty errorMessage here means Start or the ServiceManagement fallback
                        // returned normally, so the state is read again rather than assumed.
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            _serviceController.Refresh();
                            retVal = (_serviceController.Status == ServiceControllerStatus.Running ||
                                      _serviceController.Status == ServiceControllerStatus.StartPending);
                            if (retVal)
                            {
                                try
                                {
                                    // Waits at most three seconds for Running; a service still in
                                    // StartPending after that counts as a failure and gets the
                                    // timeout message.
                                    _serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 0, 3));
                                }
                                catch (System.ServiceProcess.TimeoutException)
                                {
                                    retVal = false;
                                    errorMessage = string.Format(Properties.Resources.CouldNotStartServiceCheckEventViewerTimeOut, ServiceName);
                                }
                            }
                            else
                            {
                                errorMessage = string.Format(Properties.Resources.CouldNotStartServiceCheckEventViewer, ServiceName);
                            }
                        }
                    }
                }
            }
            // Raised after the lock is released, and also on the already-running and failure
            // paths, so listeners re-read both status properties.
            NotifyStatusChanged();
            return retVal;
        }

        /// <summary>
        /// Mirrors Start, with Stopped and StopPending as the target states and only a one-second
        /// wait for Stopped.
        /// </summary>
        public bool Stop(ref string errorMessage)
        {
            var retVal = false;
            errorMessage = string.Empty;
            lock (_serviceLock)
            {
                _serviceController.Refresh();
                retVal = (_serviceController.Status == ServiceControllerStatus.Stopped ||
                          _serviceController.Status == ServiceControllerStatus.StopPending);
                if (!retVal)
                {
                    try
                    {
                        _serviceController.Stop();
                    }
                    catch (System.InvalidOperationException)
                    {
                        //if we get an InvalidOperationException, then try to stop the service with elevated permissions
                        ServiceManagement.StopService(_serviceController.ServiceName);
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        retVal = false;
                    }
                    finally
                    {
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            _serviceController.Refresh();
                            retVal = (_serviceController.Status == ServiceControllerStatus.Stopped ||
                                      _serviceController.Status == ServiceControllerStatus.StopPending);
                            if (retVal)
                            {
                                try
                                {
                                    _serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 0, 1));
                                }
                                catch (System.ServiceProcess.TimeoutException)
                                {
                                    retVal = false;
                                    errorMessage = string.Format(Properties.Resources.CouldNotStopServiceCheckEventViewerTimeOut, ServiceName);
                                }
                            }
                            else
                            {
                                errorMessage = string.Format(Properties.Resources.CouldNotStopServiceCheckEventViewer, ServiceName);
                            }
                        }
                    }
                }
            }
            NotifyStatusChanged();
            return retVal;
        }

        /// <summary>
        /// Stops the service first if needed, deletes it by name, then confirms the deletion by
        /// looking the service up again; no PropertyChanged event is raised here.
        /// </summary>
        public bool Delete(ref string errorMessage)
        {
            var retVal = false;
            errorMessage = string.Empty;
            lock (_serviceLock)
            {
                // Status refreshes on each read, and because the lock is re-entrant, calling
                // Status and Stop here does not deadlock. A failed Status read gives zero, so Stop
                // is still attempted.
                if (Status != ServiceControllerStatus.Stopped)
                {
                    Stop(ref errorMessage);
                }
                // If the service did not reach Stopped, deletion is skipped and the method returns
                // false with whatever message Stop produced.
                if (Status == ServiceControllerStatus.Stopped)
                {
                    try
                    {
                        ServiceManagement.DeleteService(_serviceController.ServiceName);
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        retVal = false;
                    }
                    finally
                    {
                        if (string.IsNullOrWhiteSpace(errorMessage))
                        {
                            // The out parameter replaces the field: a null result means no service
                            // with that name remains, which is the success case; otherwise the
                            // found controller is kept and its name goes into the message.
                            ServiceManagement.TryGetServiceController(_serviceController.ServiceName, out _serviceController);
                            if (_serviceController == null)
                            {
                                retVal = true;
                            }
                            else
                            {
                                errorMessage = string.Format(Properties.Resources.ServiceCouldNotBeDeleted, _serviceController.ServiceName);
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Prefer restart instead of stop, start.  UAC allows for one elevated event to occur
        /// and better handles any necessary UAC popups.
        /// </summary>
        /// <param name="errorMessage">The error message, if any.</param>
        /// <returns>True, if the service was restarted.</returns>
        public bool Restart(ref string errorMessage)
        {
            // Stop and Start share one try, so a single InvalidOperationException from either call
            // routes the whole operation to one ServiceManagement call.
            var retVal = false;
            errorMessage = string.Empty;
            lock (_serviceLock)
            {
                _serviceController.Refresh();
                // Only Running counts here; a service in StartPending or Paused gets just the
                // Start call.
                var servicedWasRunning = _serviceController.Status == ServiceControllerStatus.Running;
                try
                {
                    if (servicedWasRunning)
                    {
                        _serviceController.Stop();
                    }
                    _serviceController.Start();
                }
                catch (System.InvalidOperationException)
                {
                    //if we get an InvalidOperationException, then try to start the service with elevated permissions
                    if (servicedWasRunning)
                    {
                        // RestartService is used when the service had been running, and
                        // StartService otherwise, both addressed by the service name.
                        ServiceManagement.RestartService(_serviceController.ServiceName);
                    }
                    else
                    {
                        ServiceManagement.StartService(_serviceController.ServiceName);
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    retVal = false;
                }
                finally
                {
                    if (string.IsNullOrWhiteSpace(errorMessage))
                    {
                        _serviceController.Refresh();
                        // Stopped and StopPending are accepted as well, because right after
                        // stop-then-start the service may not have begun starting yet; the wait
                        // below decides the outcome.
                        retVal = (_serviceController.Status == ServiceControllerStatus.Running ||
                                  _serviceController.Status == ServiceControllerStatus.StartPending ||
                                  _serviceController.Status == ServiceControllerStatus.Stopped ||
                                  _serviceController.Status == ServiceControllerStatus.StopPending);

                        if (retVal)
                        {
                            try
                            {
                                // Waits up to five seconds for Running. For example, a service
                                // that is StopPending at the check and reaches Running two seconds
                                // later returns true; one still stopped after five seconds returns
                                // false with the start timeout message.
                                _serviceController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, new System.TimeSpan(0, 0, 0, 5));
                            }
                            catch (System.ServiceProcess.TimeoutException)
                            {
                                retVal = false;
                                errorMessage = string.Format(Properties.Resources.CouldNotStartServiceCheckEventViewerTimeOut, ServiceName);
                            }
                        }
                        else
                        {
                            errorMessage = string.Format(Properties.Resources.CouldNotStartServiceCheckEventViewer, ServiceName);
                        }
                    }
                }
            }
            NotifyStatusChanged();
            return retVal;
        }

        /// <summary>
        /// Announces only the two properties whose values follow the service state; the name
        /// properties are not re-announced.
        /// </summary>
        private void NotifyStatusChanged()
        {
            OnPropertyChanged("Status");
            OnPropertyChanged("StatusAsString");
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so outside code can raise the event too; when no handler is attached, nothing is
        /// raised.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
