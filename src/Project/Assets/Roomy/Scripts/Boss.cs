/*
 * Runs the boss as a timed state machine that Update steps each frame. LOADING counts down a
 * randomised delay, shows the approaching door for its last seconds and then calls GoToEnter.
 * ENTERING waits one second; then CHECKING_VICTIM spawns collectibles and desks and fires any
 * player whose desk is not confirmed. KILLING holds while the fire sprite plays, and then
 * EndCheckVictime clears desk confirmations and returns to LOADING. Each switch also starts camera
 * moves on CameraBossBehaviour.INSTANCE and coroutine fades that cross-fade the two audio sources,
 * while a QTE section builds a random button sequence, shows it and compares players' entries with
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Boss : MonoBehaviour
{
    /// <summary>
    /// KILLING_QTE has no case in Update, so nothing advances while the boss is in that state.
    /// </summary>
    public enum State
    {
        LOADING,
        ENTERING,
        CHECKING_VICTIM,
        KILLING,
        KILLING_QTE,

    };

    #region values in inspector
    public Sprite[] m_SpritesQTE;

    public static Boss INSTANCE;

    public AudioSource m_AudioLulz;
    public AudioSource m_AudioEpic;

    #region occlusion sprites (doors)
    public GameObject m_SpriteDoorBase = null;
    public GameObject m_SpriteDoorApproach = null;
    public GameObject m_SpriteOpenDoor = null;
    #endregion

    #region occlusions sprites (actions)
    public GameObject m_SpriteLook = null;
    public GameObject m_SpriteFire = null;
    public GameObject m_SpriteClose = null;
    #endregion

    #region camera movement transforms
    public Transform m_FiredTransform = null;
    public Transform m_FermeTransform = null;
    public Transform m_ObserveTransform = null;
    public Transform m_OuvreTransform = null;
    #endregion
    #endregion

    #region attributes
    /// <summary>
    /// Range in seconds from which each later LOADING duration is drawn once the boss has entered.
    /// The first wait uses the initial 10 seconds of m_MaxTimeLoad.
    /// </summary>
    Vector2 m_RandomLoad = new Vector2(3, 20);
    float m_MaxTimeLoad = 10.0f;
    float m_MaxEnteringTime = 1.0f;
    float m_MaxTimeCheckingVictim = 5.0f;
    float m_MaxTimeKilling = 1.5f;
    /// <summary>
    /// The approach sprite appears when this much loading time remains. With a 10 second load, it
    /// shows at 7.5 seconds.
    /// </summary>
    float m_ApproachDuration = 2.5f;

    float m_TimeCheckVictimeIncrease = 0.25f;


    State m_State = State.LOADING;
    float m_CurTimeLoad = 0f;
    float m_CurEnteringTime = 0f;
    float m_CurTimeCheckingVictim = 0;
    float m_CurTimeKilling = 0f;
    /// <summary>
    /// Added to m_MaxTimeCheckingVictim wherever the checking duration is used: the end test, the
    /// progress ratio and the QTE sprite timing.
    /// </summary>
    float m_TimeCheckVictimeAdded = 0f;
    /// <summary>
    /// Incremented once at each switch from ENTERING to CHECKING_VICTIM.
    /// </summary>
    int m_BossTimeEntered = 0;
    /// <summary>
    /// The last player fired. It stays null until the first firing, and GetVictimID depends on it
    /// being set.
    /// </summary>
    Player m_Victim;
    /// <summary>
    /// Makes the approach step run only once per loading phase. GoToEnter clears it again.
    /// </summary>
    bool m_Approaching = false;
    #endregion

    #region QTE Stuff

    /// <summary>
    /// The sequence the players must reproduce. m_VictimQTE collects the players whose entry did
    /// not match it.
    /// </summary>
    List<Button> m_CurrentQTE = new List<Button>();
    List<Player> m_VictimQTE = new List<Player>();

    public UnityEngine.UI.Image m_QTEImg;

    int m_DisplayQTEid = 0;
    void UpdateQTEDisplay()
    {
        StartCoroutine(CRUpdateQTEDisplay());
    }

    /// <summary>
    /// Waits 0.25 s, then shows each button's sprite for an equal share of the checking time minus
    /// one second. With 5 s of checking and 4 buttons, each sprite shows for 1 s. The enum value
    /// indexes m_SpritesQTE directly.
    /// </summary>
    IEnumerator CRUpdateQTEDisplay()
    {
        yield return new WaitForSeconds(0.25f);
        m_QTEImg.enabled = true;
        for (int i = 0; i < m_CurrentQTE.Count; i++)
        {
            m_QTEImg.sprite = m_SpritesQTE[(int)m_CurrentQTE[i]];
            yield return new WaitForSeconds((m_MaxTimeCheckingVictim + m_TimeCheckVictimeAdded - 1) / m_CurrentQTE.Count);
        }

        m_QTEImg.enabled = false;
    }

    /// <summary>
    /// A match needs the same length and the same button at every position, so order matters.
    /// </summary>
    bool CheckPlayerQTE(Player p)
    {
        if (p.m_CurrentQTE.Count != m_CurrentQTE.Count)
            return false;

        for (int j = 0; j < p.m_CurrentQTE.Count; j++)
        {
            if (p.m_CurrentQTE[j] != m_CurrentQTE[j])
            {
                return false;
            }
        }

        return true;
    }

    bool m_QTEEnd = false;
    #endregion

    #region audio fade functions
    void FadeAudioep(float time) { StartCoroutine(CRAudioepFadeOut(time)); }
    /// <summary>
    /// Lowers the volume linearly from its value at the start to zero over time seconds. Starting
    /// at 0.5 over 1 s, the volume is 0.375 after 0.25 s.
    /// </summary>
    IEnumerator CRAudioepFadeOut(float time)
    {
        float _MaxTime = time;
        float _AudioBaseVol = m_AudioEpic.volume;
        while (time > 0)
        {
            time -= Time.deltaTime;
            m_AudioEpic.volume = (time / _MaxTime) * _AudioBaseVol;
            yield return new WaitForEndOfFrame();
        }
    }

    void FadeInAudioep(float time, float maxVol = 0.5f) { StartCoroutine(CRAudioepFadeIn(time, maxVol)); }
    /// <summary>
    /// Raises the volume from zero toward maxVol. The current volume is ignored, so the first frame
    /// sets it near zero.
    /// </summary>
    IEnumerator CRAudioepFadeIn(float time, float maxVol)
    {
        float _MaxTime = time;
        float _AudioBaseVol = maxVol;
        while (time > 0)
        {
            time -= Time.deltaTime;
            m_AudioEpic.volume = (1.0f - (time / _MaxTime)) * _AudioBaseVol;
            yield return new WaitForEndOfFrame();
        }
    }
    void FadeAudioLulz(float time) { StartCoroutine(CRAudioLulzFadeOut(time)); }
    /// <summary>
    /// Same fade-out ramp as above, applied to m_AudioLulz.
    /// </summary>
    IEnumerator CRAudioLulzFadeOut(float time)
    {
        float _MaxTime = time;
        float _AudioBaseVol = m_AudioLulz.volume;
        while (time > 0)
        {
            time -= Time.deltaTime;
            m_AudioLulz.volume = (time / _MaxTime) * _AudioBaseVol;
            yield return new WaitForEndOfFrame();
        }
    }
    void FadeInAudioLulz(float time, float maxVol = 0.5f) { StartCoroutine(CRAudioLulzFadeIn(time, maxVol)); }
    /// <summary>
    /// Same fade-in ramp as above, applied to m_AudioLulz.
    /// </summary>
    IEnumerator CRAudioLulzFadeIn(float time, float maxVol)
    {
        float _MaxTime = time;
        float _AudioBaseVol = maxVol;
        while (time > 0)
        {
            time -= Time.deltaTime;
            m_AudioLulz.volume = (1.0f - (time / _MaxTime)) * _AudioBaseVol;
            yield return new WaitForEndOfFrame();
        }
    }

    #endregion

    /// <summary>
    /// Builds count random buttons and re-rolls any pick that equals the one before it, so no
    /// button repeats back to back. Button.COUNT is both the number of choices and the first
    /// "previous" value; integer Random.Range never returns it, so the first pick is free. When
    /// count is above one, at least two real button values are needed, or the re-roll loop never
    /// ends.
    /// </summary>
    void GenerateQTE(int count)
    {
        m_CurrentQTE.Clear();
        m_QTEEnd = false;
        int _MaxButton = (int)(Button.COUNT);
        Button _Prev = Button.COUNT;
        Button _Cur;
        for (int i = 0; i < count; i++)
        {
            _Cur = (Button)Random.Range(0, _MaxButton);

            while (_Cur == _Prev)
                _Cur = (Button)Random.Range(0, _MaxButton);

            _Prev = _Cur;
            m_CurrentQTE.Add(_Cur);
        }

        // Every playing player starts a fresh entry only after the whole sequence exists.
        foreach (Player _Curp in PlayerManager.INSTANCE.GetPlayersPlaying())
        {
            _Curp.StartNewQTE();
        }
    }

    void CheckAllQTE()
    {
        // Players whose entry differs are queued in m_VictimQTE, and each player's QTE is ended
        // whether it matched or not.
        foreach (Player _Curp in PlayerManager.INSTANCE.GetPlayersPlaying())
        {
            if (!CheckPlayerQTE(_Curp))
            {
                m_VictimQTE.Add(_Curp);
            }
            _Curp.EndQTE();
        }
    }


    void Awake()
    {
        INSTANCE = this;
    }

    #region Update & States functions
    // Update is called once per frame
    void Update()
    {
        switch (m_State)
        {
            case State.LOADING:
                UpdateLoad();
                break;
            case State.ENTERING:
                UpdateEnter();
                break;
            case State.CHECKING_VICTIM:
                UpdateCheckingVictim();
                break;
            case State.KILLING:
                UpdateKilling();
                break;
        }
    }

    public void GoToEnter(bool force = false)
    {
        // force sets the loading audio to zero at once. Without it, the volume is whatever the
        // approach fade left.
        if (force)
            m_AudioLulz.volume = 0.0f;

        m_Approaching = false;
        GameObject open = GameObject.Instantiate(m_SpriteOpenDoor);
        open.transform.position = m_OuvreTransform.position;
        // Resetting here lets the next LOADING phase count from zero once the check ends.
        m_CurTimeLoad = 0.0f;
        CameraBossBehaviour.INSTANCE.GetComponent<CamShake>().Shake(0.25f);
        m_State = State.ENTERING;
        CameraBossBehaviour.INSTANCE.ExtBossOpenDoor(0.2f);
        Debug.Log("Switch to ENTERING");
    }
    void UpdateLoad()
    {

        m_CurTimeLoad += Time.deltaTime;

        // Runs once per loading phase, when the time left drops to m_ApproachDuration. The
        // approach sprite lives exactly that long, until GoToEnter opens the door.
        if (!m_Approaching && m_CurTimeLoad + m_ApproachDuration >= m_MaxTimeLoad)
        {
            FadeAudioLulz(1.0f);
            m_Approaching = true;
            GameObject appr = GameObject.Instantiate(m_SpriteDoorApproach);
            appr.transform.position = transform.position;
            appr.GetComponent<DestroyAfterTime>().SetTimeMax(m_ApproachDuration);
            m_SpriteDoorBase.SetActive(false);
        }

        if (m_CurTimeLoad >= m_MaxTimeLoad)
        {
            GoToEnter();
        }
    }
    void UpdateEnter()
    {
        m_CurEnteringTime += Time.deltaTime;
        if (m_CurEnteringTime >= m_MaxEnteringTime)
        {
            // Draws the next load as a random float from 3 to 20 seconds. It is drawn here, before
            // LOADING resumes, so UpdateLoad's approach test uses the new value.
            m_MaxTimeLoad = Random.Range(m_RandomLoad.x, m_RandomLoad.y);
            m_CurEnteringTime = 0.0f;
            m_BossTimeEntered++;
            FadeInAudioep(1);
            m_State = State.CHECKING_VICTIM;
            CameraBossBehaviour.INSTANCE.ExtDezoomOnAllMap(0.5f);
            m_SpriteLook.SetActive(true);

            
            CollectibleSpawningManager.getInstance().spawnCollectibles();
            // Desks appear one second into the check, and EndCheckVictime deletes them again.
            GenerateDeskAfterTime(1.0f);

            Debug.Log("Switch to CHECKING_VICTIM");

        }
    }


    void GenerateDeskAfterTime(float time)
    {
        StartCoroutine(CRGenerateDeskAfterTime(time));
    }

    IEnumerator CRGenerateDeskAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        DeskManager.INSTANCE.GenerateDesks();
    }

    void UpdateCheckingVictim()
    {
        m_CurTimeCheckingVictim += Time.deltaTime;
        if (m_CurTimeCheckingVictim >= m_MaxTimeCheckingVictim + m_TimeCheckVictimeAdded)
        {
            // Time is up, so every playing player without a confirmed desk is fired. If several
            // are fired, m_Victim ends up as the last one in iteration order.
            bool _FireAll = false;

            foreach (Player _Curp in PlayerManager.INSTANCE.GetPlayersPlaying())
            {
                if (!_Curp.GetDeskConfirmed())
                {
                    _FireAll = true;
                    m_Victim = _Curp;
                    _Curp.m_PlayerLife.DieFromBoss();
                }
            }

            // If anyone was fired, KILLING waits m_MaxTimeKilling, the same time the fire sprite
            // lives. Otherwise the round ends at once.
            if (_FireAll)
            {
                m_SpriteLook.SetActive(false);
                GameObject o = GameObject.Instantiate(m_SpriteFire);
                o.transform.position = m_FiredTransform.position;
                o.GetComponent<DestroyAfterTime>().SetTimeMax(m_MaxTimeKilling);
                m_State = State.KILLING;
                FadeAudioep(0.5f);
            }
            else
            {
                FadeAudioep(0.5f);
                EndCheckVictime();
            }
        }
        else
        {
            #region chech all other desk

            // Before the time runs out, if exactly one playing player lacks a confirmed desk, that
            // player is fired early. With 4 players and 3 confirmed, the fourth is fired on that
            // frame. With a single player, that player is fired on the first frame unless already
            // confirmed.
            int _DeskGood = 0;
            Player _PlayerWithoutDesk = null;

            foreach (Player _Cur in PlayerManager.INSTANCE.GetPlayersPlaying())
            {
                if (_Cur.GetDeskConfirmed())
                    _DeskGood++;
                else
                    _PlayerWithoutDesk = _Cur;
            }

            if (_DeskGood == PlayerManager.INSTANCE.GetPlayersPlaying().Count - 1 && _PlayerWithoutDesk != null)
            {
                #region FireHim from good desk

                m_Victim = _PlayerWithoutDesk;

                m_SpriteLook.SetActive(false);
                GameObject o = GameObject.Instantiate(m_SpriteFire);
                o.transform.position = m_FiredTransform.position;
                o.GetComponent<DestroyAfterTime>().SetTimeMax(m_MaxTimeKilling);
                m_Victim.m_PlayerLife.DieFromBoss();
                FadeAudioep(0.5f);
                m_State = State.KILLING;

                Debug.Log("PLAYER " + m_Victim.GetID() + " !    YOU'RE FIRED, LITTLE PIECE OF SHIT !");



                #endregion
            }
            #endregion
        }
    }

    /// <summary>
    /// Ends a round and returns to LOADING. It clears every player's desk confirmation so the next
    /// check starts unconfirmed, resets the check timer, restores the closed-door sprite, moves the
    /// camera back to the boss and deletes the desks. The load timer was already reset by
    /// GoToEnter.
    /// </summary>
    void EndCheckVictime()
    {
        foreach (Player _Curp in PlayerManager.INSTANCE.GetPlayersPlaying())
        {
            _Curp.m_DeskConfirmed = false;
        }
        FadeInAudioLulz(2.5f, 0.5f);
        m_CurTimeCheckingVictim = 0.0f;
        m_SpriteDoorBase.SetActive(true);
        m_SpriteLook.SetActive(false);
        GameObject o = GameObject.Instantiate(m_SpriteClose);
        o.transform.position = m_FermeTransform.position;
        CameraBossBehaviour.INSTANCE.GetComponent<CamShake>().Shake(0.25f);
        FadeAudioep(0.5f);
        m_State = State.LOADING;
        CameraBossBehaviour.INSTANCE.ExtGoToBossAndScaleDown(0.75f);
        Debug.Log("Switch to LOADING");
        DeskManager.INSTANCE.DeleteDesks();
    }

    void UpdateKilling()
    {
        // Holds for m_MaxTimeKilling, 1.5 s, so the fire sprite runs out before the round closes.
        m_CurTimeKilling += Time.deltaTime;

        if (m_CurTimeKilling >= m_MaxTimeKilling)
        {
            m_CurTimeKilling = 0.0f;
            m_SpriteLook.SetActive(true);
            EndCheckVictime();
        }
    }
    #endregion

    #region getters
    public float GetRatioLoad()
    {
        // Goes from 0 at the start of the load to 1 when GoToEnter triggers.
        return m_CurTimeLoad / m_MaxTimeLoad;
    }

    public float GetRatioCheckingVictim()
    {
        return m_CurTimeCheckingVictim / (m_MaxTimeCheckingVictim + m_TimeCheckVictimeAdded);
    }

    public float GetRatioCurentState()
    {
        // ENTERING, KILLING and KILLING_QTE report 0.
        switch (m_State)
        {
            case State.LOADING: return GetRatioLoad();
            case State.CHECKING_VICTIM: return GetRatioCheckingVictim();
        }

        return 0;
    }

    public State GetState()
    {
        return m_State;
    }

    public int GetVictimID()
    {
        // Needs a fired player first. UpdateBossStateText asks only during KILLING, after m_Victim
        // has been set.
        return m_Victim.GetID();
    }
    #endregion
}
