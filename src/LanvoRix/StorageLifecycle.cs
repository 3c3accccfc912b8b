namespace LanvoRix
{
	/// <summary>
	/// Storage lifecycle. Determines the lifespan of stored data.
	/// </summary>
	public enum StorageLifecycle
	{
		/// <summary>
		/// The object lives as long as its player.
		/// </summary>
		Forever,
		
		/// <summary>
		/// The object is deleted when the player logs out.
		/// </summary>
		Player,
		
		/// <summary>
		/// The object is deleted when the game is closed.
		/// </summary>
		Game,
		
		/// <summary>
		/// The object is deleted at the end of the session.
		/// </summary>
		Session,
		
		/// <summary>
		/// Marks stored purchase data.
		/// </summary>
		Purchases
	}
}
