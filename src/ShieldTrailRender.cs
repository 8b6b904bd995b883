/*
 * Puts the trail renderer on the Default sorting layer with order 11.
 */
using UnityEngine;

public class ShieldTrailRender : MonoBehaviour {

	void Start () {
        TrailRenderer trail = GetComponent<TrailRenderer>();
        trail.sortingLayerName = "Default";
        trail.sortingOrder = 11;
	}
	
}
