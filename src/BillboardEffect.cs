/*
 * Each frame, turns this object to face the main camera while keeping it upright.
 */
using UnityEngine;

public class BillboardEffect : MonoBehaviour
{
    void Update()
    {
        transform.LookAt(Camera.main.transform.position, Vector3.up);
    }
}
