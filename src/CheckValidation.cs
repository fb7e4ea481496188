using UnityEngine;
using UnityEngine.UI;

public class CheckValidation : MonoBehaviour
{
    void Awake()
    {
        Validation();
    }

    public void Validation()
    {
        if (PlayerPrefs.GetString("PlayerTeam") == string.Empty) {
            if (!PlayerPrefsX.GetBool("single_player_mode")) {
                GetComponent<Button>().interactable = false;
                Color imageColor = GetComponent<Image>().color;
                imageColor = Color.gray;
                GetComponent<Image>().color = imageColor;
            }
            else {
                GetComponent<Button>().interactable = true;
                Color imageColor = GetComponent<Image>().color;
                imageColor = Color.white;
                GetComponent<Image>().color = imageColor;
            }
        } else {
            GetComponent<Button>().interactable = true;
            Color imageColor = GetComponent<Image>().color;
            imageColor = Color.white;
            GetComponent<Image>().color = imageColor;
        }
    }
}
