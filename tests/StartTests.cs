/*
 * Checks a new player's start state in the menu, and checks that Play reports lines it can't run
 * without stopping the rest of the script.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void NewPlayerStartsInTheMenu()
    {
        var data = Play.NewPlayer();
        var shown = Play.Lines("show");
        // A new player has 0 gold, sails the Fortuna and has only the first mission unlocked.
        Assert.Contains("Gold: 0", shown);
        Assert.Equal("Fortuna", data.currentPlayerShip.shipName);
        Assert.True(data.missionData.missions[0].Unlock);
        Assert.False(data.missionData.missions[1].Unlock);
    }

    [Fact]
    public void UnknownLinesAreReportedAndPlayGoesOn()
    {
        Play.NewPlayer();
        // The last two lines still run after the bad ones, which proves that errors don't end the
        // script.
        var shown = Play.Lines("fly away", "click Nowhere", "wait soon", "click Missions", "show");
        Assert.Contains("Unknown line: fly away", shown);
        Assert.Contains("No button \"Nowhere\" here.", shown);
        Assert.Contains("Unknown line: wait soon", shown);
        // show: the active texts as path: text; a button that can't be pressed is greyed out.
        Assert.Contains("Canvas/MissionsScreen/Levels/Level1/Text: MISSION 1\n", shown);
        Assert.Contains("Canvas/MissionsScreen/Levels/Level2/Text: MISSION 2 (greyed out)", shown);
        Assert.DoesNotContain("Canvas/Main/", shown);
    }
}
