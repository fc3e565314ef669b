using UnityEngine;

// 아빠눈사람, 엄마눈사람에 대한 item을 fitting 시켜 주는 script
public class SnowClothing : MonoBehaviour
{
    public int snowIndex;       // 0 아빠 눈사람 1 엄마 눈사람

	// Use this for initialization
	void Start ()
    {
        if (snowIndex == 0)
        {
            // The first snowman reads saved slots 0 to 3 and the second reads 4 to 7, matching the
            // order GameController filled them in.
            for(int i = 0; i <= 3; i++)
            {
                string clothName = PlayerPrefs.GetString("204_C3_snowCloth_" + i);
                // An empty or missing key leaves that garment hidden.
                if (clothName != string.Empty && clothName != null)
                {
                    transform.FindChild(clothName).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for(int i = 4; i <= 7; i++)
            {
                string clothName = PlayerPrefs.GetString("204_C3_snowCloth_" + i);
                if (clothName != string.Empty && clothName != null)
                {
                    transform.FindChild(clothName).gameObject.SetActive(true);
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

}
