/*
 * On each left click while game time runs, moves the next child effect group to the clicked world
 * point and plays it, reusing the children in turn.
 */
using UnityEngine;

public class TapAction : MonoBehaviour {
	
	EffectGroup[] effectPrefabs;
	int effectNum;
	
	Camera cam;
	
	void Start () {
		cam = transform.parent.GetComponent<Camera>() as Camera;
		effectPrefabs = GetComponentsInChildren<EffectGroup>();
	}
	
	// Update is called once per frame
	void Update () {
		if ( GameTime.TimeScale > 0f ) {
			if( Input.GetMouseButtonDown( 0 ) ) {
				
				Vector3 clickPoint = Input.mousePosition;
				Vector3 worldPoint1 = cam.ScreenToWorldPoint( clickPoint );
				worldPoint1.z = 1.0f;
				
				effectPrefabs[ effectNum ].gameObject.transform.position = worldPoint1;
				effectPrefabs[ effectNum ].Play (false);
				// Wraps the index after the last child, so with three effects the clicks use 0, 1,
				// 2, 0.
				if ( ( effectNum += 1 ) > effectPrefabs.Length - 1 )
					effectNum = 0;
			}
		}
	}


}
