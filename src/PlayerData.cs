using System;

public class PlayerData : SingletonBase<PlayerData>
{
    public enum GameMode
    {
        Level,
        WuJin,
    }

    public GameMode gameMode;
    public int selectedLevel = 1;
    public int selectedPet = 1;

    public void SetGameMode(string mode)
    {
        gameMode = (GameMode)Enum.Parse(typeof(GameMode), mode);
    }

    public bool IsWuJinGameMode()
    {
        return gameMode == GameMode.WuJin;
    }

    public int GetSelectedLevel()
    {
        return selectedLevel;
    }

    public int GetSelectedPet()
    {
        return selectedPet;
    }
}
