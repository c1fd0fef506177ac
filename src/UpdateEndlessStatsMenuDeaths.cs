/*
 * Shows the death count saved in PlayerPrefs once at start, or 0 if none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateEndlessStatsMenuDeaths : MonoBehaviour {

    [SerializeField] public Text text;

    void Start(){
        if(PlayerPrefs.HasKey("Deaths")){
            text.text = PlayerPrefs.GetInt("Deaths").ToString();
        } 
        else {
            text.text = "0";
        }
    }

}
