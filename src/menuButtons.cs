/*
 * Runs the main menu. On Start it writes default PlayerPrefs values for any missing keys
 * (menuLevel, customPlanets, volume, gameScore) and mirrors them in the UI, showing either the
 * Main or the Custom panel. Every button click goes through buttonName, which switches on the
 * clicked object's name. Depending on the name it loads the game scene, toggles volume, steps the
 * custom planet count within 6 to 16, swaps panels or shows the info overlay. The state it keeps
 * lives only in PlayerPrefs keys such as volume, gameMode and menuLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menuButtons : MonoBehaviour {

    public Sprite VolOn, VolOff, Load;
    public GameObject Volume, planetsNom, Main, Custom, Information, Score_text;

    /// <summary>
    /// Creates the key with 0 when it is absent, then shows the stored score as text on Score_text.
    /// </summary>
    void scoreOnStart()
    {
        if (!PlayerPrefs.HasKey("gameScore"))
        {
            PlayerPrefs.SetInt("gameScore", 0);
        }
        Score_text.GetComponent<Text>().text = PlayerPrefs.GetInt("gameScore").ToString();
    }

    /// <summary>
    /// Makes the volume button's sprite match the stored setting. A missing key is stored as 1 and
    /// shown as VolOn, and any stored value other than 1 shows VolOff.
    /// </summary>
    void volumeOnStart()
    {
        if (!PlayerPrefs.HasKey("volume"))
        {
            PlayerPrefs.SetInt("volume", 1);
            Volume.GetComponent<Image>().sprite = VolOn;
        }
        else
        {
            if (PlayerPrefs.GetInt("volume") == 1)
            {
                Volume.GetComponent<Image>().sprite = VolOn;
            }
            else
            {
                Volume.GetComponent<Image>().sprite = VolOff;
            }
        }
    }

	// Use this for initialization
	void Start () {
        // A missing menuLevel defaults to 1, which shows Main. Any other stored value opens the
        // Custom panel directly.
        if (!PlayerPrefs.HasKey("menuLevel"))
        {
            PlayerPrefs.SetInt("menuLevel", 1);
        }
        if (PlayerPrefs.GetInt("menuLevel") == 1)
        {
            Main.SetActive(true);
            Custom.SetActive(false);
        }
        else
        {
            Main.SetActive(false);
            Custom.SetActive(true);
        }

        // The count starts at 6, the same floor that Button_minus enforces. The label is filled in
        // both branches.
        if (!PlayerPrefs.HasKey("customPlanets"))
        {
            PlayerPrefs.SetInt("customPlanets", 6);
            planetsNom.GetComponent<Text>().text = PlayerPrefs.GetInt("customPlanets").ToString();
            Debug.Log(PlayerPrefs.GetInt("customPlanets"));
        }
        else
        {
            planetsNom.GetComponent<Text>().text = PlayerPrefs.GetInt("customPlanets").ToString();
        }
        
        volumeOnStart();
        scoreOnStart();

    }

    /// <summary>
    /// Each button passes itself, and the GameObject's name chooses the action. A button whose name
    /// matches no case falls to default and does nothing.
    /// </summary>
    public void buttonName(GameObject obj)
    {
        switch (obj.name)
        {
            case "Button_play":
                // The sprite is swapped before LoadScene. gameMode separates this button (1) from
                // Button_random_play (2); both load the same scene.
                obj.GetComponent<Image>().sprite = Load;
                PlayerPrefs.SetInt("gameMode", 1);
                SceneManager.LoadScene("game 1");
                break;

            case "Button_prop":
                // Toggles between 1 and 0. If the key is absent it is set to 1 instead of toggled,
                // so the first press leaves sound on.
                if (!PlayerPrefs.HasKey("volume"))
                {
                    PlayerPrefs.SetInt("volume", 1);
                    obj.GetComponent<Image>().sprite = VolOn;
                }
                else
                {
                    if (PlayerPrefs.GetInt("volume") == 1)
                    {
                        PlayerPrefs.SetInt("volume", 0);
                        obj.GetComponent<Image>().sprite = VolOff;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("volume", 1);
                        obj.GetComponent<Image>().sprite = VolOn;
                    }
                    Debug.Log(PlayerPrefs.GetInt("volume"));
                }

                break;

            case "Button_like":
                Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
                break;

            case "Button_exit":
                Application.Quit();
                break;

            case "Button_random_play":
                PlayerPrefs.SetInt("gameMode", 2);
                obj.GetComponent<Image>().sprite = Load;
                // Resetting menuLevel to 1 makes the menu open on Main, not Custom, the next time
                // Start runs.
                PlayerPrefs.SetInt("menuLevel", 1);
                SceneManager.LoadScene("game 1");
                break;

            case "Button_minus":
                // Keeps customPlanets within 6..16: minus stops at 6 and plus stops at 16. For
                // example, pressing plus at 16 changes nothing and leaves the label as it is.
                if (PlayerPrefs.GetInt("customPlanets") > 6)
                {
                    PlayerPrefs.SetInt("customPlanets", PlayerPrefs.GetInt("customPlanets") - 1);
                    planetsNom.GetComponent<Text>().text = PlayerPrefs.GetInt("customPlanets").ToString();
                    Debug.Log(PlayerPrefs.GetInt("customPlanets"));
                }
                break;

            case "Button_plus":
                if (PlayerPrefs.GetInt("customPlanets") < 16)
                {
                    PlayerPrefs.SetInt("customPlanets", PlayerPrefs.GetInt("customPlanets") + 1);
                    planetsNom.GetComponent<Text>().text = PlayerPrefs.GetInt("customPlanets").ToString();
                    Debug.Log(PlayerPrefs.GetInt("customPlanets"));
                }
                break;

            case "Button_random":
                // Only the panels are swapped here; menuLevel is left unchanged.
                Main.SetActive(false);
                Custom.SetActive(true);
                break;

            case "Button_backTomain":
                Custom.SetActive(false);
                Main.SetActive(true);
                PlayerPrefs.SetInt("menuLevel", 1);
                break;
            case "Button_Info":
                Information.SetActive(true);
                break;

            // The Information overlay is itself a clickable object named Information, so clicking
            // it hides it again.
            case "Information":
                Information.SetActive(false);
                break;
            default:
                break;
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
