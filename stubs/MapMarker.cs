// Stand-in for the minimap's marker component, which is not in this project.
using UnityEngine;

public class MapMarker : MonoBehaviour {

	public bool isActive;
}
