/*
 * Each frame, snaps this object's world position to FollowObj's, when assigned.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject FollowObj;

    void Update()
    {
        if(FollowObj != null)
            transform.position = FollowObj.transform.position;
    }
}
