using UnityEngine;

public class GameManager : MonoBehaviour {

    public int levelTarget;
    bool levelComplete;
    bool gameWin;

	// Use this for initialization
	void Start () {
       levelComplete = false;
        
	}



	// Update is called once per frame
	void Update () {
	
		// Fires once per level: levelComplete stops the unlock count rising every frame while
		// kills stay at or above the target. A replay of a mission already won (scene Level1.N with
		// N at or below the count) leaves the count as it is.
		if(levelTarget <= DamageManager.enemyCount && levelComplete == false)
        {
            Debug.Log("levelcomplete true");
            levelComplete = true;
            Invoke("LoadingLevelComplete", 2);
            // Saved at once, before the two-second delay ends, so the win counts even if the scene
            // never changes.
            if (SelectLevel.levelUnlockCount < int.Parse(Application.loadedLevelName.Substring("Level1.".Length)))
                SelectLevel.levelUnlockCount = SelectLevel.levelUnlockCount + 1;
            PlayerPrefs.SetInt("Level_Unlock_Count", SelectLevel.levelUnlockCount);
            PlayerPrefs.Save();

        }
        

	}

    public void LoadingLevelComplete()
    {
        if (levelComplete == true)
        {
            

            Application.LoadLevel("LevelComplete");
            levelComplete = false;
        }
    }
}
