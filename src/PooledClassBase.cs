/*
 * Base for pooled objects: empty virtual lifecycle hooks and a helper that stops a Rigidbody's
 * motion.
 */
using UnityEngine;


public class PooledClassBase : MonoBehaviour {

	public virtual void Init(){
	}
	protected virtual void Awake(){
	}
	protected virtual void Start(){
	}
	protected virtual void Update(){
	}

	protected void ResetRigidbody(Rigidbody r){
		r.velocity = Vector3.zero;
		r.angularVelocity = Vector3.zero;
	}
}
