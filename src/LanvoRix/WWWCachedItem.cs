using System;
using System.Collections.Generic;

using UnityEngine;

namespace LanvoRix
{
	/// <summary>
	/// Special IStorable item that holds a WWW file and may expire.
	/// </summary>
	public class WWWCachedItem : IStorable
	{
		// ****************************** Fields ****************************** //
		#region Fields
		
		public const string UrlKey = "url";
		public const string FilePathKey = "filepath";
		public const string ExpireDateKey = "expires";
		
		#endregion

		// ****************************** Constructors ****************************** //
		#region Constructors

		/// <summary>
		/// Creates an empty item. Must call FromStorage() afterwards.
		/// </summary>
		public WWWCachedItem()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name='url'>Url.</param>
		/// <param name='filepath'>Filepath.</param>
		public WWWCachedItem(string url, string filepath)
		{
			this.Url = url;
			this.FilePath = filepath;
			// A new item expires at its creation time, so it reads as expired almost at once
			// unless ExpireDate is set later.
			this.ExpireDate = DateTime.UtcNow;
		}

		#endregion

		// ****************************** Properties ****************************** //
		#region Properties

		/// <summary>
		/// Gets the source Url.
		/// </summary>
		public string Url { get; private set; }

		/// <summary>
		/// Gets the cached file path.
		/// </summary>
		public string FilePath { get; private set; }

		/// <summary>
		/// Gets the expiration date (with second resolution).
		/// </summary>
		public DateTime ExpireDate { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is expired.
		/// </summary>
		public bool IsExpired
		{
			get
			{
				// Both sides are UTC and the comparison is strict, so an item is not yet expired
				// at exactly ExpireDate.
				return DateTime.UtcNow > this.ExpireDate;
			}
		}

		#endregion

		// ****************************** IStorable ****************************** //
		#region IStorable

		public void FromStorage(Dictionary<string, object> dict)
		{
			// Keys that are absent leave the current values untouched, so an empty dictionary
			// changes nothing.
			if(dict.ContainsKey(UrlKey))
			{
				this.Url = (string)dict[UrlKey];
			}
			if(dict.ContainsKey(FilePathKey))
			{
				this.FilePath = (string)dict[FilePathKey];
			}
			if(dict.ContainsKey(ExpireDateKey))
			{
				// The stored value must be a boxed long, because the unboxing cast throws
				// InvalidCastException for any other numeric type.
				this.ExpireDate = new DateTime((long)dict[ExpireDateKey], DateTimeKind.Utc);
			}
		}

		public Dictionary<string, object> ToStorage()
		{
			Dictionary<string, object> rval = new Dictionary<string, object>();
			rval[UrlKey] = this.Url;
			rval[FilePathKey] = this.FilePath;
			// Stored as ticks, so a round trip through FromStorage keeps the full value, read back
			// as UTC.
			rval[ExpireDateKey] = this.ExpireDate.Ticks;
			return rval;
		}

		#endregion

		// ****************************** WWWCachedItem ****************************** //
		#region WWWCachedItem
		
		/// <summary>
		/// Loads the file from FilePath.
		/// </summary>
		/// <returns>
		/// The WWW object.
		/// </returns>
		public WWW Load()
		{
			// The WWW starts loading at once, so callers must wait for it to finish before reading
			// its data.
			return new WWW ("file:///" + FilePath);
		}
		
		#endregion
	}
}
