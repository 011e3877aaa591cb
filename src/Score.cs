/*
 * Shows the current MyScore value in the score text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class Score : MonoBehaviour
{
    public ObscuredInt MyScore;
    public Text ScoreTXT;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ScoreTXT.text = MyScore.ToString();
    }
}
