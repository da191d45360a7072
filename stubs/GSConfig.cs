// Stand-in for GSConfig, the game services' achievements: no service is reached; each level whose
// "ach"+level key is 1 is reported in the log.
using UnityEngine;

public class GSConfig
{
	public static void checkAchievments()
	{
		for (int level = 1; level <= 10; level++)
			if (PlayerPrefs.GetInt("ach" + level) == 1) Debug.Log("achievement reported: level " + level);
	}
}
