/*
 * In the editor, draws gizmo lines joining consecutive descendant transforms in hierarchy order,
 * so the children trace a path and the root itself is skipped.
 */
using UnityEngine;

public class PathShow : MonoBehaviour
{

		public Transform[] AllPaths;
		public Color Cgizmoz;

		void OnDrawGizmos ()
		{
				AllPaths = transform.GetComponentsInChildren<Transform> ();
				for (int i = 0; i < AllPaths.Length; i++) {
						if (i > 1 && AllPaths [i] != transform) {
								int j = i - 1;
								Gizmos.DrawLine (AllPaths [j].position, AllPaths [i].position);
						}
				}
	
		}
}
