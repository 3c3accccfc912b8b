namespace LanvoRix.SparkSoc
{
	using UnityEngine;
	using System;
	using System.Collections;

	/// <summary>
	/// Leaderboard server.
	/// Attach to an object in the scene
	/// </summary>
	[Obsolete("Directly create an instance of LeaderboardController")]
	public class LeaderboardServer : MonoBehaviour, ICoroutine
	{
		/// <summary>
		/// The single leaderboard controller instance.
		/// </summary>
		public LeaderboardController leaderboardController;

		/// <summary>
		/// Called when the object is enabled
		/// </summary>
		void OnEnable()
		{
			// Hands this component to the controller as its coroutine host, so the controller can
			// only start routines once this object is enabled.
			leaderboardController.SetControllers(this);
		}

		/// <summary>
		/// Run the specified unnamed coroutine 
		/// </summary>
		public void Run(IEnumerator func)
		{
			StartCoroutine(func);
		}

		/// <summary>
		/// Run the specified named coroutine
		/// </summary>
		public void Run(string name, IEnumerator func)
		{
			// A coroutine started by name can later be halted by Stop with the same name; an
			// unnamed one cannot.
			StartCoroutine(name, func);
		}

		/// <summary>
		/// Stop the specified named coroutine
		/// </summary>
		public void Stop(string name)
		{
			StopCoroutine(name);
		}
	}
}
