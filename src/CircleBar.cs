/*
 * Shows the saved game level as a fraction of 120 in a fill image and a percentage label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleBar : MonoBehaviour {
	public Image img;
	public float value;
	public GameObject progress;

	private float maxValue = 120;

	private void Start () {
		// Float maxValue forces float division: level 60 gives 0.5, shown as "50%".
		this.value = PlayerPrefs.GetInt("gameLevel") / maxValue;
		this.img.fillAmount = this.value;

		this.progress.GetComponent<Text>().text = Mathf.RoundToInt(this.value * 100) + "%";
	}
}
