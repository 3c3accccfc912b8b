namespace LanvoRix
{
	/// <summary>
	/// Interface that allows an object to be stored in a persistent dictionary.
	/// </summary>
	public interface IStorable
	{
		/// <summary>
		/// Passes a dictionary that will be used to load the object.
		/// </summary>
		/// <param name='dict'>
		/// String->Object dictionary.
		/// </param>
		void FromStorage(System.Collections.Generic.Dictionary<string, object> dict);
		
		/// <summary>
		/// Fills a dictionary that will be used to save the object.
		/// </summary>
		/// <returns>
		/// String->Object dictionary.
		/// </returns>
		System.Collections.Generic.Dictionary<string, object> ToStorage();
	}
}
