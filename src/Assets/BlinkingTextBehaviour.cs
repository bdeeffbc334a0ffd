using UnityEngine;
using UnityEngine.UI;

public class BlinkingTextBehaviour : MonoBehaviour
{

    private string mTextString = "";
    private Text mText;
    // Use this for initialization
    void Start()
    {
        mText = GetComponent<Text>();
        mTextString = mText.text;
    }

    // Update is called once per frame
    void Update()
    {
        if ((Time.fixedTime % 2) > 1.0f)
        {
            mText.text = "";
        }
        else
        {
            mText.text = mTextString;
        }
    }
}
