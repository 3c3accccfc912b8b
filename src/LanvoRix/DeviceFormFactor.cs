namespace LanvoRix
{
	/// <summary>
	/// Enum representing device type.
	/// </summary>
	public enum DeviceFormFactor
	{
		/// <summary>
		/// Enviroment is set on Desktop or embedded computer.
		/// </summary>
		Desktop,
		
		/// <summary>
		/// Enviroment is set on tablet device.
		/// </summary>
		Tablet,
		
		/// <summary>
		/// Enviroment is set on smart phone device.
		/// </summary>
		Phone
	}
}
