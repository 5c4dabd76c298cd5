using UnityEngine;

/// <summary>
/// Keeps the kills and the score of the level that is being played. Start zeroes the level's own
/// counts, so each level counts from nothing; totalScore adds up all levels of this run.
/// </summary>
public class DamageManager : MonoBehaviour {

    public static int enemyCount;
    public static int Score;
    public static int totalScore;

	// Use this for initialization
	void Start () {
        enemyCount = 0;
        Score = 0;
	}
}
