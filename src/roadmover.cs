/*
 * Moves this object along its own z axis by 0.75 each physics step, and puts it back at local z
 * 164.3 once it passes -104.7.
 */
using UnityEngine;

public class roadmover : MonoBehaviour
{
    public int loc;

    void Start()
    {
    }

    Vector3 mypos;

    void FixedUpdate()
    {
        transform.Translate(0, 0, -0.75f);

        if (transform.localPosition.z < -104.7f)
        {
            mypos = transform.localPosition;
            mypos.z += 209.4f;
            mypos.z = 164.3f;
            transform.localPosition = mypos;
        }
    }
}
