using UnityEngine;

public class ridAI2 : MonoBehaviour
{

    bool all = true;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Resets all to true; nothing else in this class changes it.
    /// </summary>
    void makeall()
    {
        all = true;
    }

    void OnTriggerExit(Collider other)
    {
    }
}
