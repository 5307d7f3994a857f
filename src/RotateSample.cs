/*
 * Starts an endless ping-pong tween that rotates the object a quarter of a full turn on x and
 * back, after a 0.4 s delay.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour{
	void Start(){
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
