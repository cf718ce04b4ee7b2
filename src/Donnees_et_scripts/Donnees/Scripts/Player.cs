/*
 * Runs one local player. Awake raises a shared static counter to pick this player's ID, and Init
 * derives the input prefix, colour name and sprite layers from that ID. Awake then registers the
 * player with PlayerManager and hands it to the movement, weapon and dash components, and the
 * object survives scene loads. Update records QTE presses and then runs dash, weapons and movement
 * in that order, while FixedUpdate applies dash or movement physics to the Rigidbody2D. Both loops
 * stop early while a velocity override is active or m_AbleToDoStuff is false.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(PlayerVelocityOverrider))]
public class Player : MonoBehaviour {

	/// <summary>
	/// Raised once per Awake, so the Nth player created gets ID N; nothing here lowers it.
	/// </summary>
	public static int PLAYER_COUNT = 0;
	
	private int m_ID = -1;
    private string m_PrefixStr = string.Empty;


	private bool m_Playing;

    public bool m_AbleToDoStuff = true;
	public GameObject m_VisionSprite;
    public SpriteRenderer m_Shadow;
    public string m_ColorStr = "white";

	private Rigidbody2D mBody;


    public Transform m_PointTransform;
    public GameObject m_PlusUn;
    public GameObject m_MoinsUn;
    public PlayerLife m_PlayerLife;


    public void DieFromColor(Color color)
    {
     GameObject moinUn =   GameObject.Instantiate(m_MoinsUn);
     moinUn.transform.position = m_PointTransform.position;
     moinUn.GetComponent<FadeAndUp>().Init(color);
    }

    public void KilledColor(Color color)
    {
        GameObject plusUn = GameObject.Instantiate(m_PlusUn);
        plusUn.transform.position = m_PointTransform.position;
        plusUn.GetComponent<FadeAndUp>().Init(color);
    }
    public void StartDeskPhase()
    {
        m_DeskConfirmedTime = 0;
        m_DeskConfirmed = false;
    }

    /// <summary>
    /// Confirmation counts only once m_DeskConfirmedTime exceeds a quarter second, and
    /// StartDeskPhase resets both values.
    /// </summary>
    public bool GetDeskConfirmed()
    {
        return m_DeskConfirmed && m_DeskConfirmedTime > 0.25f;
    }

	public PlayerVelocityOverrider mVelocityOverrider;
	public PlayerMovment mMotion;
    public PlayerWeaponManager mWeaponMan;
	public PlayerDash mDash;
	public Transform mModel;
	public Transform m_WeaponAttachement;
    public GameObject m_ButonReload;
    public float m_DeskConfirmedTime;
    public bool m_DeskConfirmed;
	public bool m_IsDoingQTE;
    public GameObject m_SpriteIwa;


    public void EndQTE()
    {
        m_IsDoingQTE = false ;
    }

	public List<Button> m_CurrentQTE = new List<Button>();

	/// <summary>
	/// GetButtonDown is true only on the frame of the press, so each press adds one entry; presses
	/// in the same frame are added in A, B, X, Y order.
	/// </summary>
	void UpdateKeysQTE()
	{

		if (Input.GetButtonDown(m_PrefixStr + "A"))
			m_CurrentQTE.Add (Button.A);
		
		if (Input.GetButtonDown(m_PrefixStr + "B"))
			m_CurrentQTE.Add (Button.B);
		
		if (Input.GetButtonDown(m_PrefixStr + "X"))
			m_CurrentQTE.Add (Button.X);
		
		if (Input.GetButtonDown(m_PrefixStr + "Y"))
			m_CurrentQTE.Add (Button.Y);
	}

	public void StartNewQTE()
	{
		m_IsDoingQTE = true;
		m_CurrentQTE.Clear ();
	}

	/// <summary>
	/// For id 2 this gives "RED", prefix "p2", Iwa sprite layer 17 and vision layer 12. Ids outside
	/// 1 to 4 keep the previous colour string.
	/// </summary>
	public void Init(int id)
	{
		m_ID = id;
        if (id == 1) { m_ColorStr = "GREEN"; }
        if (id == 2) { m_ColorStr = "RED"; }
        if (id == 3) { m_ColorStr = "BLUE"; }
        if (id == 4) { m_ColorStr = "YELLOW"; }
        m_SpriteIwa.layer = 15 + id;
        m_PrefixStr = "p" + id;
        name = "PLAYER_" + id;
        Debug.Log("Player " + m_ID + " created");
		m_VisionSprite.layer = 10 + m_ID; 
	}

    public Color mColor;

	void Awake ()
    {
        PLAYER_COUNT++;
        // Init runs before registration and before the components' init, so all of them see the
        // final ID and prefix.
        Init(PLAYER_COUNT);

        PlayerManager.RegisterPlayer (this);
		

		mBody = GetComponent<Rigidbody2D> ();
		mVelocityOverrider = GetComponent<PlayerVelocityOverrider> ();

		mMotion.init (this);
		mWeaponMan.init (this);
        mDash.init (this);

		DontDestroyOnLoad (this.gameObject);
	}


	void Update () {

		if (m_IsDoingQTE)
			UpdateKeysQTE ();

        // A dead player's reload button is hidden even while later checks return early.
        if (!GetComponent<PlayerLife>().mIsAlive)
            m_ButonReload.SetActive(false);

        if (mVelocityOverrider.isActive())
			return;

        if (!m_AbleToDoStuff)
            return;

        if (!GetComponent<PlayerLife>().m_IsSpawning && m_PlayerLife.mIsAlive)
        {
            mDash.update();
        }
        // Dash updates first, so a dash that starts this frame already skips the weapon and
        // movement updates.
        if (mDash.mIsDashing)
			return;

        if(!GetComponent<PlayerLife>().m_IsSpawning && m_PlayerLife.mIsAlive && !mDash.mIsDashing)
        mWeaponMan.update ();

        // The flag is true while spawning, dead or reloading, and movement still updates in those
        // cases.
        mMotion.update(GetComponent<PlayerLife>().m_IsSpawning || !m_PlayerLife.mIsAlive || mWeaponMan.mCurrentWeapon.mIsReloading,mModel);
	}




	void FixedUpdate()
	{
        if (!m_AbleToDoStuff)
            return;

        if (mVelocityOverrider.isActive())
			return;

		// Dash physics go first; while dashing, the regular motion is not applied.
		mDash.applyMotion (mBody);

		if (mDash.mIsDashing)
			return;

		mMotion.applyMotion (mBody);
	}

	public int GetID()
	{
		return m_ID;
	}

	public bool GetPlaying()
	{
		return m_Playing;
	}

	public bool SwitchPlaying()
	{
		SetPlaying (!m_Playing);

		return m_Playing;
	}

	/// <summary>
	/// Returns false and changes nothing when the state is unchanged. Otherwise it notifies the
	/// selection panel if one exists and tints the shadow with mColor at alpha 0.325.
	/// </summary>
	public bool SetPlaying(bool play)
	{
		if (m_Playing == play)
			return false;

		m_Playing = play;

        Debug.Log("Player " + m_ID + " playing state switched to : " + m_Playing);

        if (PlayerSelectionPannelManager.INSTANCE != null)
            PlayerSelectionPannelManager.INSTANCE.SetRegistered(m_ID, m_Playing);


        Color col = mColor;

        col.a = 0.325f;
        m_Shadow.color = col;
        return true;
	}

    /// <summary>
    /// A dead player reports false whatever the input. Otherwise the result is true if the weapon
    /// is reloading, any listed button is held or any listed axis is nonzero.
    /// </summary>
    public bool GetDoingSomeShit()
    {
        if (!m_PlayerLife.mIsAlive)
        {
            return false;
        }
        if (mWeaponMan.mCurrentWeapon.mIsReloading)
        {
            return true;
        }
        if (Input.GetButton(m_PrefixStr + "BR"))
        {
            return true;
        }
        if (Input.GetButton(m_PrefixStr + "BL"))
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "H") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "HR") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "V") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "VR") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "TL") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "TR") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "DPX") != 0)
        {
            return true;
        }
        if (Input.GetAxis(m_PrefixStr + "DPY") != 0)
        {
            return true;
        }
        if (Input.GetButton(m_PrefixStr + "HatR"))
        {
            return true;
        }
        if (Input.GetButton(m_PrefixStr + "HatL"))
        {
            return true;
        }
        return false;
    }
}
