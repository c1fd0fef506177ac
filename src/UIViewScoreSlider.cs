/*
 * Mirrors the score and its maximum onto a UI slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIViewScoreSlider : MonoBehaviour {
    [SerializeField] private Slider slider;

    public void OnScoreChanged (float score) {
        // The slider clamps its value to its range, so set the maximum first.
        slider.value = score;
    }

    public void OnMaxScoreSet (float maxScore) {
        slider.maxValue = maxScore;
    }
}
