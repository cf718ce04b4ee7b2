/*
 * Exercises the boss cycle end to end through the Play helpers: each test joins players with
 * Play.Office, advances game time with "wait" commands, and reads the boss state, desks, lives and
 * the on-screen state text. WaitFor lets a test reach a phase without knowing how long the phases
 * before it last, and the fixed waits that follow then pin down timings measured from that phase.
 * Every test starts from Play.Office, so none depends on what an earlier test left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Steps time in 0.02-second frames until the boss reaches the state, giving up after 2000
    /// frames (40 seconds of game time); the final assert then reports the state it was stuck in.
    /// </summary>
    static void WaitFor(Boss.State state)
    {
        for (int frame = 0; frame < 2000 && Boss.INSTANCE.GetState() != state; frame++)
            Play.Do("wait 0.02");
        Assert.Equal(state, Boss.INSTANCE.GetState());
    }

    static string StateText()
    {
        // Uses the first UpdateBossStateText found, so it throws when the loaded level has none.
        return Object.FindObjectsOfType<UpdateBossStateText>()[0].GetComponent<Text>().text;
    }

    [Fact]
    public void TheBossComesInAndFiresTheOneLeftWithoutADesk()
    {
        Play.Office(2);
        Assert.Equal("Boss doin' some shit and stuff", StateText());
        // Player 2 is placed on the first collectible spawn point and takes its pick-up within two
        // frames; the same point is checked again later to show it refills by the time the boss
        // checks.
        CollectibleSpawnPoint point = CollectibleSpawningManager.INSTANCE.mPoints[0];
        Play.P(2).transform.position = point.transform.position;
        Play.Do("wait 0.04");
        Assert.False(point.mCurrentCollectible);

        // The boss entering starts the boss camera's shake, and 0.3 seconds later that camera
        // covers the whole viewport.
        WaitFor(Boss.State.ENTERING);
        Assert.True(CameraBossBehaviour.INSTANCE.GetComponent<CamShake>().shakeDuration > 0);
        Play.Do("wait 0.3");
        Assert.Equal(new Rect(0, 0, 1, 1), CameraBossBehaviour.INSTANCE.GetComponent<Camera>().rect);
        WaitFor(Boss.State.CHECKING_VICTIM);
        Assert.Equal("Boss checking for a victim...", StateText());
        Assert.True(point.mCurrentCollectible);
        Assert.Empty(Object.FindObjectsOfType<Desk>());

        // 1.02 seconds into the check one desk has appeared, on one of DeskManager's spawn points;
        // two players get one desk, one fewer than players, as the four-player test also shows.
        Play.Do("wait 1.02");
        Desk desk = Assert.Single(Object.FindObjectsOfType<Desk>());
        Assert.Contains(DeskManager.INSTANCE.m_SpawnsPoints, spawn => spawn.transform.position.Equals(desk.transform.position));
        // Player 1 takes the desk; the boss is still checking at 0.2 seconds and killing by 0.3,
        // and only the deskless player 2 drops from 2 lives to 1.
        Play.P(1).transform.position = desk.transform.position;
        Play.Do("wait 0.2");
        Assert.Equal(Boss.State.CHECKING_VICTIM, Boss.INSTANCE.GetState());
        Play.Do("wait 0.1");
        Assert.Equal(Boss.State.KILLING, Boss.INSTANCE.GetState());
        Assert.Equal(1, Play.P(2).m_PlayerLife.m_Lifes);
        Assert.Equal(2, Play.P(1).m_PlayerLife.m_Lifes);
        Assert.Equal("Boss kicking p2's ass !", StateText());

        // One frame after the boss returns to loading, the desk is gone and the idle text is back.
        WaitFor(Boss.State.LOADING);
        Play.Do("wait 0.02");
        Assert.Empty(Object.FindObjectsOfType<Desk>());
        Assert.Equal("Boss doin' some shit and stuff", StateText());
    }

    [Fact]
    public void WhenTimeRunsOutEveryoneWithoutADeskIsFired()
    {
        // Nobody moves, so nobody takes a desk: lives are untouched 4.9 seconds into the check and
        // both players have lost one by 5.1, which brackets the check's time limit.
        Play.Office(2);
        WaitFor(Boss.State.CHECKING_VICTIM);
        Play.Do("wait 4.9");
        Assert.Equal(2, Play.P(1).m_PlayerLife.m_Lifes);
        Play.Do("wait 0.2");
        Assert.Equal(Boss.State.KILLING, Boss.INSTANCE.GetState());
        Assert.Equal(1, Play.P(1).m_PlayerLife.m_Lifes);
        Assert.Equal(1, Play.P(2).m_PlayerLife.m_Lifes);
        Assert.Equal("Boss kicking p2's ass !", StateText());
    }

    [Fact]
    public void FourPlayersGetThreeDesksOnThreeSpawnsRoundAfterRound()
    {
        Play.Office(4);
        // Five lives each keep the players fired in the first round in play for the second.
        PlayerManager.m_Players.ForEach(p => p.m_PlayerLife.m_Lifes = 5);
        for (int round = 0; round < 2; round++)
        {
            WaitFor(Boss.State.CHECKING_VICTIM);
            Play.Do("wait 1.02");
            Desk[] desks = Object.FindObjectsOfType<Desk>();
            Assert.Equal(3, desks.Length);
            // Putting the positions in a HashSet checks that no two of the three desks share a
            // spawn point.
            Assert.Equal(3, new System.Collections.Generic.HashSet<Vector3>(System.Array.ConvertAll(desks, d => d.transform.position)).Count);
            WaitFor(Boss.State.LOADING);
        }
    }

    [Fact]
    public void TheBossCameraKeysRunTheirMoves()
    {
        Play.Office(2);
        Camera camera = CameraBossBehaviour.INSTANCE.GetComponent<Camera>();
        // E and 1.6 seconds leave the boss camera in a small centred rect at size 0.16 with its
        // container on the boss; A then restores the full rect within 0.3 seconds.
        Play.Do("key E", "wait 1.6");
        Assert.Equal(new Rect(0.45f, 0.45f, 0.1f, 0.1f), camera.rect);
        Assert.Equal(0.16f, camera.orthographicSize);
        Assert.Equal(Boss.INSTANCE.transform.position, CameraBossBehaviour.INSTANCE.m_Container.position);
        Play.Do("key A", "wait 0.3");
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
        // Z sets size 1.6 and returns the container to the origin; E followed by R ends back at
        // the full rect and size 1.6.
        Play.Do("key Z", "wait 0.6");
        Assert.Equal(1.6f, camera.orthographicSize);
        Assert.Equal(Vector3.zero, CameraBossBehaviour.INSTANCE.m_Container.position);
        Play.Do("key E", "wait 1.6", "key R", "wait 1.6");
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
        Assert.Equal(1.6f, camera.orthographicSize);
    }
}
