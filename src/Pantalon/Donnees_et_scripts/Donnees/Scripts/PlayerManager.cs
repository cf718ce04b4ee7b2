/*
 * Persistent singleton that creates the four players, tracks who has joined, and drives the game
 * through three states. In PLAYER_REGISTER, START or A joins a player and B leaves. Once more than
 * one player has joined, a START press from a joined player hides the others and loads scene 2. In
 * PLAYING, it loads scene 3 once at most one joined player has lives left, then waits in END_GAME.
 * Reloading scene 1 after a game rebuilds the players, and only scene 2 lets players act.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour {
    public enum State
    {
        PLAYER_REGISTER,
        PLAYING,
        END_GAME
    }

    public static PlayerManager INSTANCE;

    State m_State;
	public GameObject m_PlayerPrefab;
	/// <summary>
	/// Static, so the list outlives scene loads and any duplicate manager; it is filled through
	/// RegisterPlayer and emptied only by ResetPlayers.
	/// </summary>
	public static List<Player> m_Players = new List<Player>();
    bool m_Init;



    void Awake()
    {
        // A second manager, for example from reloading a scene that contains one, destroys itself
        // before generating players, so only the first instance creates the four.
        if (INSTANCE != null)
        { DestroyImmediate(gameObject); return; }

        INSTANCE = this;
        // Keeps the manager across scene loads so that its state and OnLevelWasLoaded carry on.
        DontDestroyOnLoad(gameObject);
        GeneratePlayers();
        m_Init = true;

  

    }

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

        // Escape quits from scene 1 and returns to scene 1 from any other scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevel == 1)
            {
                Application.Quit();
            }
            else
            {
                Application.LoadLevel(1);
            }
        }

        if (Input.GetButtonDown("p0START") && Application.loadedLevel == 3) { Application.LoadLevel(1); }
        switch (m_State)
        {
            case State.PLAYER_REGISTER:

                // The START checks run before this frame's join and leave input is applied, so a
                // START from a player not yet joined only joins them. Example: with players 1 and
                // 2 joined, p1START starts the game; with only player 1 joined, p2START joins
                // player 2, and a second press starts it.
                if (GetPlayingCount() > 1 && Input.GetButtonDown("p1START"))
                {
                    if (GetPlayer(1).GetPlaying())
                    {
                        m_State = State.PLAYING;

                        foreach (Player player in m_Players)
                        {
                            if (!player.GetPlaying())
                            {
                                // Players who did not join are deactivated rather than destroyed,
                                // so they stay in m_Players.
                                player.gameObject.SetActive(false);
                            }
                        }

                        Application.LoadLevel(2);
                    }
                }
                if (GetPlayingCount() > 1 && Input.GetButtonDown("p2START"))
                {
                    if (GetPlayer(2).GetPlaying())
                    {
                        m_State = State.PLAYING;

                        foreach (Player player in m_Players)
                        {
                            if (!player.GetPlaying())
                            {
                                player.gameObject.SetActive(false);
                            }
                        }

                        Application.LoadLevel(2);
                    }
                }
                if (GetPlayingCount() > 1 && Input.GetButtonDown("p3START"))
                {
                    if (GetPlayer(3).GetPlaying())
                    {
                        m_State = State.PLAYING;

                        foreach (Player player in m_Players)
                        {
                            if (!player.GetPlaying())
                            {
                                player.gameObject.SetActive(false);
                            }
                        }

                        Application.LoadLevel(2);
                    }
                }
                if (GetPlayingCount() > 1 && Input.GetButtonDown("p4START"))
                {
                    if (GetPlayer(4).GetPlaying() )
                    {
                        m_State = State.PLAYING;

                        foreach (Player player in m_Players)
                        {
                            if (!player.GetPlaying())
                            {
                                player.gameObject.SetActive(false);
                            }
                        }

                        Application.LoadLevel(2);
                    }
                }
                 
                    // Joins are applied before leaves, so a player pressing A and B in the same
                    // frame ends up not joined.
                    List<int> idList = GetPlayerStart();
                                foreach (int curPlayerID in idList)
                                {
                                    SetPlayerPlaying(curPlayerID,true);
                
                                }


                                List<int> idListUnregister = GetPlayerUnregister();
                foreach (int curPlayerID in idListUnregister)
                {
                    SetPlayerPlaying(curPlayerID, false);

                }

                break;

            case State.PLAYING:

                    // Counts joined players with lives above zero; at one or zero the round ends.
                    int aliveCount = GetAliveCount();
                    if (aliveCount <= 1) { Application.LoadLevel(3); m_State = State.END_GAME; }
                break; 

            case State.END_GAME:

                break;

               
                }

            }

    void GeneratePlayers()
    {
     // Player i takes mPlayerColors[i], so the array needs at least four entries.
     for(int i = 0; i < 4; i++){

            GameObject tPlayer = Instantiate(m_PlayerPrefab) as GameObject;
            tPlayer.GetComponent<Player>().mColor = mPlayerColors[i];

            }
    }



    public List<int> GetPlayerStart()
    {
        List<int> idList = new List<int>();
        // START and A are alternatives; pressing both in one frame still adds the id once.
        if (Input.GetButtonDown("p1START") || Input.GetButtonDown("p1A")) 
        {
            idList.Add(1) ; 
        }
        if (Input.GetButtonDown("p2START") || Input.GetButtonDown("p2A"))
        {
            idList.Add(2); 
        }
        if (Input.GetButtonDown("p3START") || Input.GetButtonDown("p3A"))
        {
            idList.Add(3); 
        }
        if (Input.GetButtonDown("p4START") || Input.GetButtonDown("p4A")) 
        {
            idList.Add(4); 
        }

        return idList;
    }


    public List<int> GetPlayerUnregister()
    {
        List<int> idList = new List<int>();
        if (Input.GetButtonDown("p1B"))
        {
            idList.Add(1);
        }
        if (Input.GetButtonDown("p2B"))
        {
            idList.Add(2);
        }
        if (Input.GetButtonDown("p3B"))
        {
            idList.Add(3);
        }
        if (Input.GetButtonDown("p4B"))
        {
            idList.Add(4);
        }

        return idList;
    }

    private void SwitchPlayerPlaying(int id)
    {
        foreach (Player player in m_Players)
        {
            if (player.GetID() == id)
                player.SwitchPlaying();
        }
    }

    private void SetPlayerPlaying(int id, bool play)
    {
        foreach (Player player in m_Players)
        {
            if (player.GetID() == id)
            {
                Debug.Log("SetPlayerPlaying");
                player.SetPlaying(play);
            }
        }
    }

    public static void RegisterPlayer(Player player)
    {
        m_Players.Add(player);
        Debug.Log("Player " + player.GetID() + " registered");
    }


    /// <summary>
    /// A player who has not joined never counts, whatever its lives.
    /// </summary>
    public int GetAliveCount()
    {
        int aliveCount = 0;

        foreach (Player player in m_Players)
        {
            if (player.GetPlaying())
            {
                if (player.GetComponent<PlayerLife>().m_Lifes > 0)
                {
                    aliveCount++;
                }
            }
        }

        return aliveCount;
    }

    public int GetPlayingCount()
    {
        int playingCount = 0;

        foreach (Player player in m_Players)
        {
            if (player.GetPlaying())
            {
                playingCount++;
            }
        }

        return playingCount;
    }

    /// <summary>
    /// Returns a new list on each call, in m_Players order, which PlayerHudManager relies on to
    /// pair HUD panels with players.
    /// </summary>
    public List<Player> GetPlayersPlaying()
    {
        List<Player> playingList = new List<Player>();

        foreach (Player player in m_Players)
        {
            if (player.GetPlaying())
            {
                playingList.Add(player);
            }
        }

        return playingList;
    }

    /// <summary>
    /// Linear search that returns the first player with the id, or null when none matches.
    /// </summary>
    public Player GetPlayer(int id)
    {
        foreach (Player player in m_Players)
        {
            if (player.GetID() == id)
            {
                return player;
            }
        }

        return null;
    }

    void OnLevelWasLoaded(int id)
    {
        // Only a return to scene 1 after leaving registration resets; a scene 1 load while still
        // registering keeps the players created in Awake.
        if(id == 1 && m_State != State.PLAYER_REGISTER)
        {
            Debug.Log("Returned to main menu, reseting players");
            m_State = State.PLAYER_REGISTER;
            ResetPlayers();
        }

        foreach(Player player in m_Players)
        {
            // Players may act only in scene 2; every other scene sets the flag false.
            player.m_AbleToDoStuff = id == 2;
        }
    }

    void ResetPlayers()
    {
        // Destroy is deferred to the end of the frame, while the list is cleared at once, so the
        // old objects linger briefly but are no longer tracked.
        foreach (Player player in m_Players)
        {
            GameObject.Destroy(player.gameObject);
        }

        m_Players.Clear();

        // This counter and m_Players are both static, so they must be reset by hand; destroying
        // the players does not clear them.
        Player.PLAYER_COUNT = 0;

        GeneratePlayers();
    }


    public Color[] mPlayerColors;
    int colorIndex = 0;
    /// <summary>
    /// Returns colors in array order, advancing colorIndex by one on each call.
    /// </summary>
    Color getPlayerColor()
    {
        Debug.Log(colorIndex + "   " + mPlayerColors[colorIndex]);
        Color col = mPlayerColors[colorIndex];
        colorIndex=colorIndex+1;
        return col;
    }

}
