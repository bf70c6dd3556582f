/*
 * Fills this object's Text, Image or RawImage from XLocalization on Awake. It checks them in that
 * order and uses only the first one found.
 */
using UnityEngine;
using UnityEngine.UI;

public class XLocalize : MonoBehaviour
{
    public string Key;
    [HideInInspector]
    public string filePath;

    void Awake()
    {
        LoadKey();
    }

    void Start()
    {
    }

    public void LoadKey()
    {
        if (GetComponent<Text>() != null)
        {
            GetComponent<Text>().text = XLocalization.Get(gameObject, Key);
        }
        else if (GetComponent<Image>() != null)
        {
            filePath = XLocalization.Get(gameObject, "FilePath");
            // Loads from Resources at the FilePath entry joined to the localized value of Key;
            // Resources.Load returns null when nothing is there, which clears the image.
            Sprite sprite = Resources.Load<Sprite>(filePath + XLocalization.Get(gameObject, Key));
            GetComponent<Image>().sprite = sprite;
        }
        else if (GetComponent<RawImage>() != null)
        {
            filePath = XLocalization.Get(gameObject, "FilePath");
            Texture tex = Resources.Load<Texture>(filePath + XLocalization.Get(gameObject, Key));
            GetComponent<RawImage>().texture = tex;
        }
    }


}
