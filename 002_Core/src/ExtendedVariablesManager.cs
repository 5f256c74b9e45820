/*
 * Attaches named values to objects or to strings through a two-level dictionary: an outer key
 * picks an owner's inner dictionary of name/value pairs. ExtendedVariablesManager keys the outer
 * level by the owner's GetHashCode result, ExtendedVariablesManagerByString by the string itself;
 * otherwise both classes follow the same steps. Adding creates an owner's inner dictionary on
 * first use, and single or bulk removal disposes IDisposable values. Detach and restore let a
 * caller take an owner's dictionary out of the cache and later put it back without disposing
 * anything. Most members take _cacheLock; Clear, Dispose and GetAllExtendedVariablesByObject do
 * not.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace Core
{
	/// <summary>
	/// Objects whose GetHashCode results are equal reach the same inner dictionary, so values
	/// follow the hash code rather than the object reference.
	/// </summary>
	public class ExtendedVariablesManager : IDisposable
	{
		[CLSCompliant(false)]
		public IDictionary<int, IDictionary<string, object>> _extendedVariablesCache;
		/// <summary>
		/// Private to each instance, so separate managers never wait on one another.
		/// </summary>
		private readonly object _cacheLock = new object();

		public ExtendedVariablesManager()
		{
			_extendedVariablesCache = null;
			_extendedVariablesCache = new Dictionary<int, IDictionary<string, object>>();
		}
		/// <summary>
		/// Returns false only for a null owner; otherwise stores the value and returns true. An
		/// existing entry under key is removed first, so a repeated name never makes Add throw:
		/// adding ("color", 1) then ("color", 2) leaves one entry holding 2. The replaced value is
		/// not disposed.
		/// </summary>
		public  bool AddOrReplaceExtendedVariable(object extendedObject, string key, object value)
		{
			bool result = false;
			if (extendedObject != null)
			{
				lock (_cacheLock)
				{
					int hashKey = extendedObject.GetHashCode();

					IDictionary<string, object> variables = null;
					// The first value stored for an owner creates and registers its inner
					// dictionary.
					if (!_extendedVariablesCache.TryGetValue(hashKey, out variables))
					{
						variables = new Dictionary<string, object>();
						_extendedVariablesCache.Add(hashKey, variables);
					}

					if (variables != null)
					{
						if (variables.ContainsKey(key))
						{
							variables.Remove(key);
						}

						variables.Add(key, RuntimeHelpers.GetObjectValue(value));
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true whenever the owner has an entry named key, even when that entry is null or
		/// not assignable to T; resValue is then default(T). Example: a stored int 5 read as string
		/// gives true with resValue null.
		/// </summary>
		public bool GetExtendedVariable<T>(object extendedObject, string key, out T resValue)
		{
			bool result = false;
			object objectCache=null;



			if (extendedObject != null)
			{
				lock (_cacheLock)
				{
					int hashKey = extendedObject.GetHashCode();

					IDictionary<string, object> variables = null;

					if (_extendedVariablesCache.TryGetValue(hashKey, out variables))
					{
						if (variables != null)
						{

							if (variables != null && variables.ContainsKey(key))
							{
								// Only the reference is taken inside the lock; the type test below
								// runs on this local after the lock is released.
								objectCache = RuntimeHelpers.GetObjectValue(variables[key]);
								result = true;
							}
							else
							{
								objectCache = null;
							}

						}
					}
				}
			}
			else
			{
				objectCache = null;
			}

			// Pas ensemble sinon ca fera de la valeur null *sale*
			if (objectCache != null)
			{
				// on regarde si l'object est du type demandé avant de l'assigné
				if (typeof(T).IsAssignableFrom(objectCache.GetType()))
					resValue = (T)objectCache;
				else
					resValue = default(T);

			}
			else
			{
				resValue = default(T);
			}
			return result;
		}

		/// <summary>
		/// Returns false for a null owner, an unknown owner or a missing key. The inner dictionary
		/// stays registered even after its last entry is removed.
		/// </summary>
		public  bool RemoveExtendedVariable(object extendedObject, string key)
		{
			bool result = false;
			if (extendedObject != null)
			{
				lock (_cacheLock)
				{
					int hashKey = extendedObject.GetHashCode();

					IDictionary<string, object> variables = null;

					if (_extendedVariablesCache.TryGetValue(hashKey, out variables))
					{
						if (variables != null && variables.ContainsKey(key))
						{
                            // An exception from Dispose leaves this method before Remove, so the
                            // entry stays in place; the bulk removal instead logs and continues.
                            if (variables[key] is IDisposable)
                            {
                                (variables[key] as IDisposable).Dispose();
                            }
                            variables.Remove(key);
							result = true;
						}
						else
						{
							result = false;
						}
					}
				}
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Removes the owner's whole dictionary and disposes each IDisposable value in it.
		/// </summary>
		public  bool RemoveExtendedVariables(object extendedObject)
		{
			IDictionary<string, object> value = null;
			return RemoveExtendedVariables_Internal(RuntimeHelpers.GetObjectValue(extendedObject), true, out value);
		}

		/// <summary>
		/// Shared by RemoveExtendedVariables (destroyCache true) and
		/// DetachAllExtendedVariablesByObject (false); in both cases the owner's entry is taken out
		/// of the outer map before its values are handled.
		/// </summary>
		private bool RemoveExtendedVariables_Internal(object extendedObject, bool destroyCache, out IDictionary<string, object> detachedVariables)
		{
			bool result = false;
			detachedVariables = null;
			if (extendedObject != null)
			{
				lock (_cacheLock)
				{
					// An empty cache counts as success, so removing from an empty manager returns
					// true, while an unknown owner in a non-empty cache returns false.
					if (_extendedVariablesCache != null && _extendedVariablesCache.Count > 0)
					{
						int hashKey = extendedObject.GetHashCode();

						IDictionary<string, object> variables = null;
						if (_extendedVariablesCache.TryGetValue(hashKey, out variables))
						{
							_extendedVariablesCache.Remove(hashKey);
						}

						if (variables != null)
						{
							if (destroyCache)
							{
								// A failing Dispose is logged and the loop goes on, so one bad
								// value does not stop the rest from being disposed.
								foreach (var pair in variables)
								{
									try
									{
										if (pair.Value != null && pair.Value is IDisposable)
										{
											(pair.Value as IDisposable).Dispose();
										}
									}
									catch (Exception ex)
									{
										Core.Logging.CoreLog.GetInstance().WriteException(ex);
									}
								}
								// Anyone still holding this dictionary, for example from
								// GetAllExtendedVariablesByObject, sees it emptied.
								variables.Clear();
								result = true;
							}
							else
							{
								// The live dictionary is handed over without being disposed or
								// cleared; the caller now holds it and can return it with
								// RestoreAllExtendedVariablesByObject.
								detachedVariables = variables;
								result = true;
							}
						}
						else
						{
							result = false;
						}
					}
					else
					{
						result = true;
					}
				}
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Returns null for a null owner or an owner with no dictionary.
		/// </summary>
		public  IDictionary<string, object> DetachAllExtendedVariablesByObject(object extendedObject)
		{
			IDictionary<string, object> resValue = null;

			this.RemoveExtendedVariables_Internal(RuntimeHelpers.GetObjectValue(extendedObject), false, out resValue);

			return resValue;
		}

		/// <summary>
		/// Returns the live inner dictionary, not a copy, so changes made through it show in later
		/// lookups; null when the owner has none. extendedObject must not be null, since
		/// GetHashCode is called on it directly.
		/// </summary>
		public IDictionary<string, object> GetAllExtendedVariablesByObject(object extendedObject)
		{
			IDictionary<string, object> resValue = null;
			int hashKey = extendedObject.GetHashCode();
			this._extendedVariablesCache.TryGetValue(hashKey, out resValue);

			return resValue;
		}

		/// <summary>
		/// Runs under the lock. When a different dictionary is replaced, the old one is cleared
		/// without disposing its values.
		/// </summary>
		public void RestoreAllExtendedVariablesByObject(object extendedObject, System.Collections.Generic.IDictionary<string, object> variables)
		{
			// Null arguments or a disposed manager make this a no-op.
			if (extendedObject == null || variables == null || this._extendedVariablesCache == null)
			{
				return;
			}

			int hashKey = extendedObject.GetHashCode();
			IDictionary<string, object> objectCache = null;

			lock (_cacheLock)
			{
				if (this._extendedVariablesCache.TryGetValue(hashKey, out objectCache))
				{
					// Restoring the instance that is already registered changes nothing; clearing
					// it here would wipe the very values being restored.
					if (!object.ReferenceEquals(objectCache, variables))
					{
						if (objectCache != null)
						{
							objectCache.Clear();
						}
						this._extendedVariablesCache[hashKey] = variables;
					}
				}
				else
				{
					this._extendedVariablesCache.Add(hashKey, variables);
				}
			}
		}

		/// <summary>
		/// Empties each inner dictionary and then the outer map without disposing any value. A
		/// dictionary already detached is no longer in the map and keeps its values.
		/// </summary>
		public void Clear()
		{
			if (this._extendedVariablesCache == null)
				return;

			foreach (KeyValuePair<int, IDictionary<string, object>> pair in this._extendedVariablesCache)
			{
				pair.Value?.Clear();
			}

			this._extendedVariablesCache.Clear();
		}

		/// <summary>
		/// After this the outer map is null; RestoreAllExtendedVariablesByObject returns early in
		/// that state.
		/// </summary>
		public void Dispose()
		{
			this.Clear();
			this._extendedVariablesCache = null;
		}
	}
	
	/// <summary>
	/// Same operations keyed by the string value under the dictionary's default string equality, so
	/// keys are case-sensitive and equal strings share one set of values.
	/// </summary>
	[CLSCompliant(false)]
	public class ExtendedVariablesManagerByString : IDisposable
	{
		public IDictionary<string, IDictionary<string, object>> _extendedVariablesCache;
		private readonly object _cacheLock = new object();

		public ExtendedVariablesManagerByString()
		{
			_extendedVariablesCache = null;
			_extendedVariablesCache = new Dictionary<string, IDictionary<string, object>>();
		}

		public bool AddOrReplaceExtendedVariable(string stringObject, string key, object value)
		{
			bool result = false;

			if (stringObject != null)
			{
				lock (_cacheLock)
				{
					IDictionary<string, object> variables = null;

					if (!_extendedVariablesCache.TryGetValue(stringObject, out variables))
					{
						variables = new Dictionary<string, object>();
						_extendedVariablesCache.Add(stringObject, variables);

					}


					if (variables != null)
					{
						if (variables.ContainsKey(key))
						{
							variables.Remove(key);
						}

						variables.Add(key, RuntimeHelpers.GetObjectValue(value));
						result = true;
					}
				}
			}

			return result;
		}

		public bool GetExtendedVariable<T>(string stringObject, string key, out T resValue)
		{
			bool result = false;
			object objectCache=null;

			if (stringObject != null)
			{
				lock (_cacheLock)
				{
					IDictionary<string, object> variables = null;

					// A missing owner leaves variables null, so result stays false.
					_extendedVariablesCache.TryGetValue(stringObject, out variables);

					if (variables != null)
					{
						if (variables != null && variables.ContainsKey(key))
						{
							objectCache = RuntimeHelpers.GetObjectValue(variables[key]);
							result = true;
						}
						else
						{
							objectCache = null;
						}

					}
				}
			}
			else
			{
				objectCache = null;
			}
			// Pas ensemble sinon ca fera de la valeur null *sale*
			if (objectCache != null)
			{
				// on regarde si l'object est du type demandé avant de l'assigné
				if (typeof(T).IsAssignableFrom(objectCache.GetType()))
					resValue = (T)objectCache;
				else
					resValue = default(T);

			}
			else
			{
				resValue = default(T);
			}
			return result;
		}
		
		public bool RemoveExtendedVariable(string stringObject, string key)
		{
			bool result = false;
			if (stringObject != null)
			{
				lock (_cacheLock)
				{
					IDictionary<string, object> variables = null;

					if (_extendedVariablesCache.TryGetValue(stringObject, out variables))
					{
						if (variables != null && variables.ContainsKey(key))
						{
							// As in the object-keyed version, an exception from Dispose skips the
							// Remove below.
							if (variables[key] is IDisposable)
							{
								(variables[key] as IDisposable).Dispose();
							}
							variables.Remove(key);
							result = true;
						}
						else
						{
							result = false;
						}
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool RemoveExtendedVariables(string stringObject)
		{
			IDictionary<string, object> value = null;
			return this.RemoveExtendedVariables_Internal(stringObject, true, out value);
		}

		/// <summary>
		/// Same return rules as the object-keyed version: true for an empty cache or a found owner,
		/// false otherwise.
		/// </summary>
		private bool RemoveExtendedVariables_Internal(string stringObject, bool destroyCache, out IDictionary<string, object> detachedVariables)
		{
			bool result = false;
			detachedVariables = null;
			if (stringObject != null)
			{
				lock (this._cacheLock)
				{
					if (this._extendedVariablesCache != null && this._extendedVariablesCache.Count > 0)
					{
						IDictionary<string, object> variables = null;

						if (this._extendedVariablesCache.TryGetValue(stringObject, out variables))
						{
							this._extendedVariablesCache.Remove(stringObject);
						}

						if (variables != null)
						{
							if (destroyCache)
							{
								foreach (KeyValuePair<string, object> pair in variables)
								{
									try
									{
										if (pair.Value != null && pair.Value is IDisposable)
										{
											(pair.Value as IDisposable).Dispose();
										}
									}
									catch (Exception ex)
									{
										Core.Logging.CoreLog.GetInstance().WriteException(ex);
									}
								}

								variables.Clear();
								result = true;
							}
							else
							{
								detachedVariables = variables;
								result = true;
							}
						}
						else
						{
							result = false;
						}
					}

					else
					{
						result = true;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public IDictionary<string, object> DetachAllExtendedVariablesByObject(string stringObject)
		{
			IDictionary<string, object> resValue = null;

			this.RemoveExtendedVariables_Internal(stringObject, false, out resValue);

			return resValue;
		}

		public IDictionary<string, object> GetAllExtendedVariablesByObject(string stringObject)
		{
			IDictionary<string, object> resValue = null;

			this._extendedVariablesCache.TryGetValue(stringObject, out resValue);

			return resValue;
		}

		/// <summary>
		/// Runs under the lock. A replaced dictionary is cleared without disposing its values.
		/// </summary>
		public void RestoreAllExtendedVariablesByObject(string stringObject, System.Collections.Generic.IDictionary<string, object> variables)
		{
			if (stringObject == null || variables == null || this._extendedVariablesCache == null)
			{
				return;
			}

			IDictionary<string, object> objectCache = null;

			lock (_cacheLock)
			{
				if (this._extendedVariablesCache.TryGetValue(stringObject, out objectCache))
				{
					if (!object.ReferenceEquals(objectCache, variables))
					{
						// The old dictionary is emptied before the new one takes its place, so
						// holders of the old reference see it empty.
						objectCache.Clear();
						this._extendedVariablesCache[stringObject] = variables;
					}
				}
				else
				{
					this._extendedVariablesCache.Add(stringObject, variables);
				}
			}
		}

		public void Clear()
		{
			if (this._extendedVariablesCache == null)
				return;

			foreach (KeyValuePair<string, IDictionary<string, object>> pair in this._extendedVariablesCache)
			{
				pair.Value?.Clear();
			}

			this._extendedVariablesCache.Clear();
		}

		public void Dispose()
		{
			this.Clear();
			this._extendedVariablesCache = null;
		}

		/// <summary>
		/// Forwards to the public Dispose, so disposing through the interface does the same work.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.Dispose();
		}
	}
}
