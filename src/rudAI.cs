/*
 * Holds a flag that makeall sets to true; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class rudAI : MonoBehaviour
{
    bool all = true;

    Text myT;

    void Start()
    {
    }

    void makeall()
    {
        all = true;
    }

    void Update()
    {
    }
}
