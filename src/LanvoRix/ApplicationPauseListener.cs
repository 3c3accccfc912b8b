using UnityEngine;

namespace LanvoRix
{
	/// <summary>
	/// Returns call to Application.OnPause() as event.
	/// </summary>
	public class ApplicationPauseListener : MonoBehaviour
	{
		#region Event Handling

		/// <summary>
		/// Delegate for event handling.
		/// </summary>
		public delegate void ApplicationPauseHandler(bool pause);
		
		/// <summary>
		/// Event for OnApplicationPause() method.
		/// </summary>
		public event ApplicationPauseHandler applicationPauseEvent;

		/// <summary>
		/// Unity method for when the application is paused.
		/// </summary>
		/// <param name="pause">
		/// If set to <c>true</c> the application is paused.
		/// </param>
		protected void OnApplicationPause(bool pause)
		{
			// The null check skips the call when nothing has subscribed, since raising an event
			// with no subscribers throws a NullReferenceException.
			if(applicationPauseEvent != null)
			{
				applicationPauseEvent(pause);
			}
		}
		
		#endregion // Event Handling
	}
}
