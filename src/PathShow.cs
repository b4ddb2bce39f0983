/*
 * Draws editor-only gizmo lines joining consecutive transforms under this object, in hierarchy
 * order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
public Transform[] AllPaths;
public Color Cgizmoz;

	void OnDrawGizmos(){
		AllPaths = GetComponentsInChildren<Transform>();
	
		for(int i=0;i<AllPaths.Length;i++){
			
			// Lines start at index 2, so nothing joins entries 0 and 1.
			if(i > 1 && AllPaths[i] != transform){
				int previous = i - 1;
				Gizmos.DrawLine(AllPaths[previous].position,AllPaths[i].position);	
			}
		}
	}
}
