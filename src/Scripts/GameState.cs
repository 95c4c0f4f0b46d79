/*
 * Runs the round timer, holds three team scores and redraws each score, its ritual base's
 * multiplier and the time every frame. When the timer reaches zero, EndGame shows the banner of a
 * strict leader. If the top score is tied it adds ten seconds and resumes, otherwise it waits five
 * seconds and loads scene 0. RitualBase changes the scores through AlterScore, passing its base
 * number 1 to 3.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameState : MonoBehaviour {

    Text greenScore, redScore, blueScore, time;
    public float timer = 60;
    GameObject greenWin, redWin, blueWin;
    /// <summary>
    /// Indices 0, 1 and 2 hold the scores for player or base numbers 1, 2 and 3 (green, red, blue),
    /// as mapped in AlterScore.
    /// </summary>
    public int[] scores = new int[3];
    public bool playing = true;
	// Use this for initialization
	void Start () {
        greenScore = GameObject.Find("GreenScore").GetComponent<Text>();
        redScore = GameObject.Find("RedScore").GetComponent<Text>();
        blueScore = GameObject.Find("BlueScore").GetComponent<Text>();
        time = GameObject.Find("Time").GetComponent<Text>();

        greenWin = GameObject.Find("GreenWins");
        redWin = GameObject.Find("RedWins");
        blueWin = GameObject.Find("BlueWins");

        // The banners are looked up while still active, because GameObject.Find does not return
        // inactive objects, and are hidden only afterwards until EndGame.
        greenWin.SetActive(false);
        redWin.SetActive(false);
        blueWin.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (playing) {
            timer -= Time.deltaTime;
            if(timer <= 0){
                timer = 0;
                EndGame();
            }
        }

        // The display keeps updating after play stops, so final scores and multipliers stay
        // visible while the winner banner shows.
        greenScore.text = scores[0].ToString() 
            + "\t\tX" 
            + GameObject.Find("RitualBase_1").GetComponent<RitualBase>().multiplier.ToString();
        redScore.text = scores[1].ToString()
            + "\t\tX"
            + GameObject.Find("RitualBase_2").GetComponent<RitualBase>().multiplier.ToString();
        blueScore.text = scores[2].ToString() 
            + "\t\tX"
            + GameObject.Find("RitualBase_3").GetComponent<RitualBase>().multiplier.ToString();
        // The cast truncates, so 4.7 seconds left shows as "Time: 4".
        time.text = "Time: " + ((int)timer).ToString();
	}

    void OnGUI(){
    }

    void EndGame(){
        playing = false;
        if(scores[0] > scores[1] && scores[0] > scores[2]){
            greenWin.SetActive(true);
        }
        if (scores[1] > scores[0] && scores[1] > scores[2]){
            redWin.SetActive(true);
        }
        if (scores[2] > scores[0] && scores[2] > scores[1]){
            blueWin.SetActive(true);
        }
        // No banner is active only when the top score is shared, e.g. 300, 300, 100; the round
        // gets ten more seconds and Update calls EndGame again when they run out.
        if (!greenWin.activeSelf && !redWin.activeSelf && !blueWin.activeSelf){
            timer += 10;
            playing = true;
            return;
        }

        StartCoroutine(BackToMenu());
    }

    IEnumerator BackToMenu(){
        print(Time.time);
        yield return new WaitForSeconds(5);
        print(Time.time);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// A playerNumber outside 1 to 3 changes nothing, and a score never drops below zero, e.g. 50
    /// plus -100 gives 0.
    /// </summary>
    public void AlterScore(int playerNumber, int amount){
        switch(playerNumber){
            case 1: 
                scores[0]+= amount;
                if (scores[0] < 0)
                {
                    scores[0] = 0;
                }
            break;
            case 2:
                scores[1]+=amount;
                if(scores[1] < 0){
                    scores[1] = 0;
                }
            break;
            case 3:
                scores[2]+=amount;
                if(scores[2] < 0){
                    scores[2] = 0;
                }
            break;
        }
    }
}
