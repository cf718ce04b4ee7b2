/*
 * Sets up one player's split-screen camera. It names the camera after the player id, adds that
 * player's vision and light layers to the two cameras' culling masks and makes it follow the
 * player.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
    int m_ID;

    public Camera m_CamShaderIwa;



    public void Init(int id)
    {
        m_ID = id;
        this.name = "CAM_" + m_ID;

        Debug.Log(PlayerManager.INSTANCE.GetPlayer(m_ID).gameObject.name);


        GetComponent<Camera>().cullingMask |= 1 << LayerMask.NameToLayer("VISION_P" + m_ID);
        m_CamShaderIwa.cullingMask |= 1 << LayerMask.NameToLayer("Light_P" + m_ID);

        GetComponent<FollowObject>().setTarget(PlayerManager.INSTANCE.GetPlayer(m_ID).gameObject.transform);
    }

}
