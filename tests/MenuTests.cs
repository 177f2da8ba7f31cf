using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuStartsAndLoadsTheChosenLevel()
    {
        var host = TestKit.Start();
        host.Execute("GESTIONEMENU.caricaliv 7");
        Assert.Equal("deserto", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(7, inizio.livelloscelto);
    }
}
