using System.Collections;

namespace LanvoRix.SparkSoc
{
	using UnityEngine;
	using System;

	/// <summary>
	/// SparkSoc server.
	/// Attach to an object in the scene
	/// </summary>
	[Obsolete("Directly create an instance of SparkSocController")]
	public class SparkSocServer : MonoBehaviour, ICoroutine
	{
		/// <summary>
		/// The single spark soc controller instance.
		/// </summary>
		public SparkSocController sparkSocController;

		/// <summary>
		/// The intended game id -- must match what is on server
		/// </summary>
		public string sparkSocGameId;

		/// <summary>
		/// Addtl. version number not stored in ios/android build. Use for 
		/// scrapped versions in the app stores where you need a seperate install
		/// for some updates.
		/// </summary>
		public int buildVersion;

		/// <summary>
		/// Awake this instance.
		/// </summary>
		protected void Awake()
		{
			// Created in Awake so the controller exists before OnEnable and Start use it.
			sparkSocController = new SparkSocController(this, sparkSocGameId, buildVersion);
		}

		/// <summary>
		/// Called when the object is enabled
		/// </summary>
		void OnEnable()
		{
			// Runs after Awake, so the controller is already set up here; it gives the controller
			// this component for running its routines.
			sparkSocController.SetControllers(this);
		}

		/// <summary>
		/// Start this instance.
		/// </summary>
		protected void Start()
		{
			// Registers an install only when none is stored, so restarts reuse the existing
			// install instead of creating another.
			if (!sparkSocController.HasInstallUuid)
			{
				sparkSocController.CreateInstall();
			}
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
			StartCoroutine(name, func);
		}

		/// <summary>
		/// Stop the specified named coroutine
		/// </summary>
		public void Stop(string name)
		{
			StopCoroutine(name);
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="SparkSocServer"/> can log in.
		/// </summary>
		/// <value><c>true</c> if can log in; otherwise, <c>false</c>.</value>
		public bool CanLogIn
		{
			// Both the install id and its secret must be present; a null or empty value in either
			// means no login.
			get { return !string.IsNullOrEmpty(sparkSocController.InstallUuid) && !string.IsNullOrEmpty(sparkSocController.InstallSecret); }
		}
	}
}
