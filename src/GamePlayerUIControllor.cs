using System.Collections;
using UnityEngine;

public enum LevelHintType
{
    BossIsComming,
    Win,
}

public class GamePlayerUIControllor : MonoBehaviour
{
    public static GamePlayerUIControllor Instance;
    public GameObject[] levelHints;//by LevelHintType

    void Awake()
    {
        Instance = this;
    }

    public void ShowLevelHint(LevelHintType type)
    {
        StartCoroutine(IEShowLevelHint(levelHints[(int)type]));
    }

    IEnumerator IEShowLevelHint(GameObject hint)
    {
        hint.SetActive(true);
        yield return new WaitForSeconds(2f);
        hint.SetActive(false);
    }
}
