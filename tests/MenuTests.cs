using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void SoloModeOnAFirstRunStartsTheMenuWithANewSave()
    {
        ZGameManager.level_played = 0;
        ALoad load = Menu();
        UnityPlayer.Frame();
        load.SoloMode();
        UnityPlayer.Frame();

        Assert.True(ZGameManager.solo);
        Assert.Null(GameObject.Find("ALoad"));
        Assert.Equal("100000000000", PlayerPrefs.GetString("lvl_unblock"));
        Assert.Equal("000000000000", PlayerPrefs.GetString("heros_lvl_max"));
        Assert.Equal("0000.0000", PlayerPrefs.GetString("score12"));
        Assert.Equal("0", GameObject.Find("TotalPoints1").GetComponent<Text>().text);
        Assert.False(AMenu.arrow_menu.activeSelf);
        Assert.Same(ZDataBase.level_solo_description_english, ZDataBase.level_solo_description);
    }
}
