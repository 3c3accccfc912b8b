namespace LanvoRix.CrossSelling
{
	/// <summary>
	/// Represents a service that the game can call
	/// to finish the handshaking step for Cross selling 
	/// </summary>
	public interface ICrossSellService
	{
		/// <summary>
		/// Determines if the given app id belongs to the game or not
		/// </summary>
		/// <returns>
		/// a boolean value that indicates if the app id is one of the game's app ids or not.
		/// </returns>
		/// <param name='appid'>
		/// App id for the cross selling.
		/// </param>
		bool IsOwnApplicationId(string appid);
	}
}
