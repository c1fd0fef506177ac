using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes a given high score into a label after a fixed prefix.
/// </summary>
public class UpdateHighScoreUI : MonoBehaviour {
    [SerializeField] private Text label;

    public void UpdateHighScore (int score) {
        label.text = "High Score: " + score;
    }
}
