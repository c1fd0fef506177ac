using System;
using UnityEngine;

//Prefix with "Utilities"/Custom Namespace so that the SceneField Class does not conflict with anything
namespace Utilities
{
	/// <summary> A wrapper for the scene field. Used as a serialized field reference in the inspecter </summary>
	[Serializable]
	public class SceneField
	{
		[SerializeField]
		public UnityEngine.Object sceneAsset;
		/// <summary>
		/// Only sceneName is returned; sceneAsset is never read in this class.
		/// </summary>
		public string SceneName
		{
			get { return sceneName; }
		}
		[SerializeField]
		private string sceneName = "";

		/// <summary>
		/// Lets a SceneField be passed wherever a scene name string is expected; a null field
		/// throws.
		/// </summary>
		public static implicit operator string(SceneField sceneField)
		{
			return sceneField.SceneName;
		}
	}
}
