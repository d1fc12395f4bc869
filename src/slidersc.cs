/*
 * Saves a slider's value in PlayerPrefs under sliderz_ followed by mn, and shows it in a child
 * Text. Start restores the value, keeping the slider's current one when nothing is saved, and ic
 * stores a new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class slidersc : MonoBehaviour
{
    public int mn;
    Text myT;
    public float ff;
    // Use this for initialization
    void Start()
    {
        myT = transform.FindChild("Text").GetComponent<Text>();

        GetComponent<Slider>().value = PlayerPrefs.GetFloat("sliderz_" + mn.ToString(), GetComponent<Slider>().value);
        myT.text = GetComponent<Slider>().value.ToString();
    }

    public void ic(float value)
    {
        PlayerPrefs.SetFloat("sliderz_" + mn.ToString(), value);
        myT.text = value.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
