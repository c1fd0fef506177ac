/*
 * Shows the high score saved in PlayerPrefs once at start, defaulting to 0 when the key is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateEndlessStatsMenuHighscore : MonoBehaviour {

    [SerializeField] public Text text;

    void Start(){
        if(PlayerPrefs.HasKey("Highscore")){
            text.text = PlayerPrefs.GetInt("Highscore").ToString();
        } 
        else {
            text.text = "0";
        }
    }

}
