using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Launch_shows_full_volumes_no_medals_and_the_free_plane_unlocked()
    {
        string screen = Show();
        Assert.Contains("Scrollbar MusicVolume: 1.00\n", screen);
        Assert.Contains("Text Medal: 000000\n", screen);
        Assert.Contains("Text Energy: 100\n", screen);
        Assert.DoesNotContain("Button Upgrade", screen);
        Assert.DoesNotContain("Button InApp", screen);
    }
}
