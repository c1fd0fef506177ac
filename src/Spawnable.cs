using UnityEngine;

/// <summary>
/// The component on each obstacle prefab, which SpawnerManager picks and instantiates.
/// </summary>
public class Spawnable : MonoBehaviour {
}
