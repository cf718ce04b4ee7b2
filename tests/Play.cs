using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh from the example's levels, resetting what Unity's reload of the scripts would.
static class Play
{
    public static void Start()
    {
        // Statics outlive a test in the same process, so the singleton, the player list and the
        // player count are cleared before the game restarts.
        PlayerManager.INSTANCE = null;
        PlayerManager.m_Players.Clear();
        Player.PLAYER_COUNT = 0;
        Game.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Game.Command(command);
    }

    // Joins players 1 to count in the menu, starts, and waits until they have spawned.
    public static void Office(int count)
    {
        Start();
        // Waiting 4.2 s gets past the splash to the menu. Each A joins one player, P1's START
        // starts the game, and 1.2 s lets the players spawn.
        Do("wait 4.2");
        for (int id = 1; id <= count; id++)
            Do("press p" + id + "A");
        Do("wait 0.1", "press p1START", "wait 1.2");
    }

    public static Player P(int id)
    {
        // Ids start at 1.
        return PlayerManager.INSTANCE.GetPlayer(id);
    }
}
