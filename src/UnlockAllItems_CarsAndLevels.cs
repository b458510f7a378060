using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Offer to unlock every car and every level at once.
/// </summary>
public class UnlockAllItems_CarsAndLevels : UnlockAllItems_Cars
{
    public LevelSelect levelSelect;

    public override bool AllUnlocked()
    {
        return base.AllUnlocked() && levelSelect.levelDatas.TrueForAll(level => level.isunlock);
    }

    protected override void UnlockSuccess()
    {
        List<GDELevelDataData> levelDatas = levelSelect.levelDatas;
        for (int i = 0; i < levelDatas.Count; i++)
        {
            levelDatas[i].isunlock = true;
        }
        base.UnlockSuccess();
    }
}
