/*
 * Covers the scenes around a match by reading Application.loadedLevel after simulated presses and
 * waits: level 0 is the splash, 1 the player selection menu, 2 the office and 3 the score screen.
 * Button commands name a player id and a button, and every test starts the game afresh through
 * Play.Start or Play.Office.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheSplashShakesWhenItsItemLandsThenLoadsTheMenu()
    {
        // While the item trigger is off the origin the camera stays at z -10; once it is at the
        // origin the camera shakes and settles within 0.34 seconds.
        Play.Start();
        CamShakeIntro intro = Object.FindObjectsOfType<CamShakeIntro>()[0];
        Transform camera = intro.m_Shake.transform;
        intro.m_ItemTrigger.position = new Vector3(0, 0, 1);
        Play.Do("wait 0.1");
        Assert.Equal(-10, camera.position.z);

        intro.m_ItemTrigger.position = Vector3.zero;
        Play.Do("wait 0.04");
        Assert.NotEqual(-10, camera.position.z);
        Play.Do("wait 0.3");
        Assert.Equal(-10, camera.position.z);
        // The menu is not loaded 0.44 seconds in but is by 4.04, which is why Play.Office waits
        // 4.2 before joining.
        Assert.Equal(0, Application.loadedLevel);
        Play.Do("wait 3.6");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Theory]
    [InlineData("p0START")]
    [InlineData("p0A")]
    public void APressSkipsTheSplash(string button)
    {
        Play.Start();
        // Either button skips the splash within one 0.02-second frame.
        Play.Do("press " + button, "wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void JoinedPlayersShowTheirColourAndTheOthersABlinkingPressA()
    {
        Play.Start();
        Play.Do("wait 4.2");
        // The four players exist from the menu on, coloured in this order, so player 2 is red.
        Assert.Equal(new[] { "GREEN", "RED", "BLUE", "YELLOW" }, PlayerManager.m_Players.ConvertAll(p => p.m_ColorStr));
        Assert.Equal(new Color(1, 0, 0, 1), Play.P(2).mColor);

        // Player 1 joins with A and player 2 with START, while player 3 stays out; panel index is
        // player id minus one, so pannels[1] belongs to player 2.
        Play.Do("press p1A", "press p2START", "wait 0.1");
        PlayerSelectionPannel[] pannels = PlayerSelectionPannelManager.INSTANCE.m_Pannels;
        Assert.True(Play.P(1).GetPlaying() && Play.P(2).GetPlaying() && !Play.P(3).GetPlaying());
        Assert.True(pannels[1].m_SelectedIndicator.activeSelf);
        Assert.False(pannels[1].m_ButonA.activeSelf);
        Assert.Equal(Play.P(2).mColor, pannels[1].m_SelectedIndicator.GetComponent<Image>().color);
        // An unjoined panel's A prompt blinks, so its alpha differs after 0.1 seconds.
        float alpha = pannels[2].m_ButonA.GetComponent<Image>().color.a;
        Play.Do("wait 0.1");
        Assert.NotEqual(alpha, pannels[2].m_ButonA.GetComponent<Image>().color.a);

        // B leaves the game again and swaps the panel from the colour indicator back to the A
        // prompt.
        Play.Do("press p2B", "wait 0.02");
        Assert.False(Play.P(2).GetPlaying());
        Assert.False(pannels[1].m_SelectedIndicator.activeSelf);
        Assert.True(pannels[1].m_ButonA.activeSelf);
    }

    [Fact]
    public void StartNeedsTwoJoinedAndHidesThoseWhoDidNotJoin()
    {
        Play.Start();
        // START with only player 3 joined keeps the menu; player 4's first START joins it and the
        // second starts the office.
        Play.Do("wait 4.2", "press p3A", "wait 0.1", "press p3START", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);

        Play.Do("press p4START", "wait 0.1", "press p4START", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        // Players who did not join, such as player 1 here, are deactivated.
        Assert.False(Play.P(1).gameObject.activeSelf);
        Assert.True(Play.P(3).gameObject.activeSelf && Play.P(4).gameObject.activeSelf);
    }

    [Fact]
    public void TheLastWithLivesWinsAndStartGoesBackToFreshPlayers()
    {
        Play.Office(2);
        Player first = Play.P(1);
        // Each DieFromBoss costs a life and 2.1 seconds lets the player come back; player 1,
        // starting with 2 lives, is out after the second death, so player 2 wins.
        first.m_PlayerLife.DieFromBoss();
        Play.Do("wait 2.1");
        first.m_PlayerLife.DieFromBoss();
        Play.Do("wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        Text score = Object.FindObjectsOfType<GetScoreText>()[0].GetComponent<Text>();
        Assert.Equal("Player RED, you are less pitiful than the others...", score.text);
        Assert.Equal(Play.P(2).mColor, score.color);

        Play.Do("press p0START", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        // START on the score screen returns to the menu; the old player is destroyed, so Unity's
        // bool test on it is false, and four fresh unjoined players with 2 lives replace them.
        Assert.False(first);
        Assert.Equal(4, PlayerManager.m_Players.Count);
        Assert.True(PlayerManager.m_Players.TrueForAll(p => p && !p.GetPlaying() && p.m_PlayerLife.m_Lifes == 2));
    }

    [Fact]
    public void NobodyWinsWhenTheLastLivesGoTogether()
    {
        Play.Office(2);
        for (int round = 0; round < 2; round++)
        {
            // Both players lose a life together each round, so both run out in the second round
            // and no winner is named.
            Play.P(1).m_PlayerLife.DieFromBoss();
            Play.P(2).m_PlayerLife.DieFromBoss();
            Play.Do("wait 2.1");
        }
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("Nobody won, you suck.", Object.FindObjectsOfType<Text>()[0].text);
    }

    [Fact]
    public void EscapeGoesBackToTheMenuAndQuitsFromIt()
    {
        Play.Office(2);
        // Escape in the office returns to the menu with everyone unjoined, and Escape in the menu
        // stops the application.
        Play.Do("key Escape", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(PlayerManager.m_Players.TrueForAll(p => !p.GetPlaying()));
        Assert.True(Application.isPlaying);

        Play.Do("key Escape", "wait 0.02");
        Assert.False(Application.isPlaying);
    }
}
