using System;
using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Click error types on Chartboost.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// Invalid Uri.
		/// </summary>
		UriInvalid,
		/// <summary>
		/// Unrecognized Uri.
		/// </summary>
		UriUnrecognized,
		/// <summary>
		/// Age gate failure.
		/// </summary>
		AgeGateFailure,
		/// <summary>
		/// An Internal Error.
		/// </summary>
		Internal
	};

	/// <summary>
	/// Level types within Chartboost.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Highest level reached.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		/// <summary>
		/// Current area.
		/// </summary>
		CURRENT_AREA = 2,
		/// <summary>
		/// Character Level.
		/// </summary>
		CHARACTER_LEVEL = 3,
		/// <summary>
		/// Sequential level.
		/// </summary>
		OTHER_SEQUENTIAL = 4,
		/// <summary>
		/// Non-sequential level.
		/// </summary>
		OTHER_NONSEQUENTIAL = 5
    };

	/// <summary>
	/// Status bar behaviors.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore the status bar.
		/// </summary>
		Ignore,
		/// <summary>
		/// Respect buttons on the status bar.
		/// </summary>
		RespectButtons,
		/// <summary>
		/// Respect the status bar.
		/// </summary>
		Respect
	};
}
