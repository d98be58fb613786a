/*
 * Holds an array of colliders assigned in the inspector; the class has no behaviour of its own.
 */
using UnityEngine;

public class triggerChildrenCollider : MonoBehaviour 
{
		public Collider[] childrenColliderList;
}
