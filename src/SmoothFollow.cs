using UnityEngine;

/// <summary>
/// The main camera's follow script: keeps the camera distance behind and height above target,
/// damped by Time.deltaTime, and looks at it. SetTar turns it to tar; SetTar2 and ChangeTarget
/// turn it to tar2.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
		public Transform target;
		public Transform tar, tar2;
		public float distance = 10f;
		public float height = 5f;
		public float damping = 3f;

		void LateUpdate ()
		{
				if (!target)
						return;
				Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
				transform.position = Vector3.Lerp (transform.position, wanted, damping * Time.deltaTime);
				transform.LookAt (target);
		}

		void SetTar ()
		{
				target = tar;
		}

		void SetTar2 ()
		{
				target = tar2;
		}

		void ChangeTarget ()
		{
				target = tar2;
		}
}
