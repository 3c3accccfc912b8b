using System;
using System.Globalization;
using System.Collections.Generic;

using UnityEngine;

namespace LanvoRix
{
	/// <summary>
	/// Usefull extensions to IDictionary that gets a value or return a default
	/// value if the value is not present.
	/// </summary>
	/// <example> 
	/// int sum = dict.Get("key1", 0) + dict.Get("key2", 0);
	/// </example>
	public static class IDictionary_DefaultValues
	{
		/// <summary>
		/// Gets a value from the dictionary or returns the default value if not present.
		/// </summary>
		/// <param name="dictionary">Dictionary.</param>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <typeparam name="TKey">The 1st type parameter.</typeparam>
		/// <typeparam name="TValue">The 2st type parameter.</typeparam>
		public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
		{
			TValue rval;
			// A missing key returns defaultValue, but a key that is present with a null value
			// returns that null, not the default.
			return dictionary.TryGetValue (key, out rval) ? rval : defaultValue;
		}

		/// <summary>
		/// Gets a value from the dictionary as a string or returns the default value if not present.
		/// </summary>
		/// <returns>The value as string or default.</returns>
		/// <param name="dictionary">Dictionary.</param>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <typeparam name="TKey">The 1st type parameter.</typeparam>
		/// <typeparam name="TValue">The 2st type parameter.</typeparam>
		public static string GetString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, string defaultValue)
		{
			TValue o;
			if(dictionary.TryGetValue(key, out o))
			{
				// A present value that fails conversion also returns defaultValue; the exception
				// is logged and never rethrown.
				string rval = defaultValue;
				try 
				{
					// InvariantCulture keeps the text independent of the device locale, so 1.5
					// becomes "1.5" and never "1,5".
					rval = Convert.ToString(o, CultureInfo.InvariantCulture);
				}
				catch(Exception ex) 
				{
					Debug.LogException(ex);
				}
				
			    return rval;
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Gets a value from the dictionary as an int or returns the default value if not present.
		/// </summary>
		/// <returns>The value as int or default.</returns>
		/// <param name="dictionary">Dictionary.</param>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <typeparam name="TKey">The 1st type parameter.</typeparam>
		/// <typeparam name="TValue">The 2st type parameter.</typeparam>
		public static int GetInt<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, int defaultValue)
		{
			TValue o;
			if(dictionary.TryGetValue(key, out o))
			{
				int rval = defaultValue;
				try 
				{
					// Strings are parsed and doubles rounded to the nearest even number, so 2.5
					// gives 2 and 3.5 gives 4; values outside the int range overflow into the
					// catch and return defaultValue.
					rval = Convert.ToInt32(o, CultureInfo.InvariantCulture);
				}
				catch(Exception ex) 
				{
					Debug.LogException(ex);
				}
				
			    return rval;
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Gets a value from the dictionary as a long or returns the default value if not present.
		/// </summary>
		/// <returns>The value as long or default.</returns>
		/// <param name="dictionary">Dictionary.</param>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <typeparam name="TKey">The 1st type parameter.</typeparam>
		/// <typeparam name="TValue">The 2st type parameter.</typeparam>
		public static long GetLong<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, long defaultValue)
		{
			TValue o;
			if(dictionary.TryGetValue(key, out o))
			{
				long rval = defaultValue;
				try 
				{
					// Same rules as GetInt, but with the wider long range.
					rval = Convert.ToInt64(o, CultureInfo.InvariantCulture);
				}
				catch(Exception ex) 
				{
					Debug.LogException(ex);
				}
				
			    return rval;
			}
			else
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Gets a value from the dictionary as a bool or returns the default value if not present.
		/// </summary>
		/// <returns>The value as bool or default.</returns>
		/// <param name="dictionary">Dictionary.</param>
		/// <param name="key">Key.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <typeparam name="TKey">The 1st type parameter.</typeparam>
		/// <typeparam name="TValue">The 2st type parameter.</typeparam>
		public static bool GetBoolean<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, bool defaultValue)
		{
			TValue o;
			if(dictionary.TryGetValue(key, out o))
			{
				bool rval = defaultValue;
				try 
				{
					// Strings convert only from "true" or "false" in any case, so the text "1"
					// logs and returns defaultValue, while the number 1 gives true.
					rval = Convert.ToBoolean(o, CultureInfo.InvariantCulture);
				}
				catch(Exception ex) 
				{
					Debug.LogException(ex);
				}
				
			    return rval;
			}
			else
			{
				return defaultValue;
			}
		}
	}
}
