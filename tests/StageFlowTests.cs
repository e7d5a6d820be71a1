using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StageFlowTests : Stage
{
    // J11: a clear button counts its clear and loads the menu, which lifts the next mode's cover.
    [Fact]
    public void EasyClearUnlocksNormal()
    {
        GameObject cover = null, clearText = null;
        Host.Register("Menu", () =>
        {
            var menu = Thing("Menu").AddComponent<NormalPlayer>();
            menu.normalCover = cover = Thing("NormalCover");
            menu.clearText = clearText = Thing("ClearText");
        });
        SceneManager.LoadScene("Menu");
        Host.Frame();
        Assert.True(cover.activeSelf);
        Assert.False(clearText.activeSelf);

        var clear = Thing("ClearButton").AddComponent<E_ClearCount>();
        Host.Set(clear, "_name", "Menu");
        clear.Onclick();
        Host.Frame();

        Assert.Equal("Menu", Host.Scene);
        Assert.Equal(1, Count.Instance.ECount);
        Assert.False(cover.activeSelf);
        Assert.True(clearText.activeSelf);
    }
}
