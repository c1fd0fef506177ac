/*
 * Shows the score in a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScoreUI : MonoBehaviour {
    [SerializeField] private Text label;

    public void UpdateScore (float points) {
        // The cast truncates toward zero, so 12.9 shows as 12.
        label.text = "Score: " + (int)points;
    }
}
