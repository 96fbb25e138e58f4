/*
 * Shows arrowHelp while the FirstTimeInstall preference is the string True, storing True on the
 * first run when the key is missing.
 */
using UnityEngine;

public class GameHelpSelectionLevel : MonoBehaviour
{


    public GameObject arrowHelp;
    void Start()
    {
        if (!PlayerPrefs.HasKey("FirstTimeInstall"))
        {
            PlayerPrefs.SetString("FirstTimeInstall", "True");
        }
        if (PlayerPrefs.GetString("FirstTimeInstall") == "True")
        {
            arrowHelp.SetActive(true);
        }


    }

    // Update is called once per frame
    void Update()
    {

    }


}
