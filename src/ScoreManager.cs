/*
 * Copies the static score and lives from PCInfo into two labels and their shadow copies every
 * frame; adding points raises both PCInfo.score and PCInfo.cScore.
 */
using UnityEngine;

public class ScoreManager : Singleton<ScoreManager>
{
	public GUIText scoreGUI;
	public GUIText liveGUI;
	
	public GUIText scoreGUI_shadow;
	public GUIText liveGUI_shadow;
	
	public static int hiScore = 0;
	
	// Update is called once per frame
	void Update ()
	{
		scoreGUI.text = PCInfo.score.ToString();
		liveGUI.text = PCInfo.lives.ToString();
		
		scoreGUI_shadow.text = PCInfo.score.ToString();
		liveGUI_shadow.text = PCInfo.lives.ToString();
	}
	
	public void AddScore(int score){
		PCInfo.score += score;
		PCInfo.cScore += score;
	}
	
	public void BonusScore(int bscore){
		PCInfo.score += bscore;	
		PCInfo.cScore += bscore;
	}
}
