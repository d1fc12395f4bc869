using UnityEngine;
using ArabicSupport;

using UnityEngine.UI;

public class setAr : MonoBehaviour
{

    public string t;
    private string shaped;

    // Use this for initialization
    void Start()
    {
        tag = "ar";
        // The delay means Fix reads t when the invoke fires, so t can still be set until then.
        Invoke("manSet2", 0.01f);
    }

    public void manSet()
    {
        Invoke("manSet2", 0.1f);
    }

    public void manSet2()
    {
        // Shapes t with ArabicFixer before it is shown, replacing the Text content.
        shaped = ArabicFixer.Fix(t, false, true);
        GetComponent<Text>().text = shaped;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
