/*
 * Destroys its own object when a 2D collider tagged Destory enters its trigger.
 */
using UnityEngine;

//场景内的回收机制 
//如果进入此区域 认为任务失效 进行回收
public class DestroyTrigger : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Destory")
        {
            Destroy(this.gameObject);
        }
    }
}
