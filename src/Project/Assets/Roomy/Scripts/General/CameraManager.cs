/*
 * At Start, creates one camera per playing player and lays them out on screen. With more than two
 * players each camera takes a quarter of the viewport; otherwise each takes a vertical half, and
 * the orthographic sizes are set to match. Each camera is then given its player's id so that it
 * follows that player.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour {

    public static CameraManager INSTANCE;
    public GameObject m_CameraPrefab;

    List<CameraBehaviour> m_Cameras = new List<CameraBehaviour>();


	// Use this for initialization
	void Start () {


        int _Count = PlayerManager.INSTANCE.GetPlayingCount();
        Debug.Log("Playing count : " + _Count);

        GameObject _CamToInstantiate;

        // Screen slot, counted by position in the playing list, not by player id.
        int _CurrentId = 0;
        foreach (Player _Cur in PlayerManager.INSTANCE.GetPlayersPlaying())
        {
            _CamToInstantiate = GameObject.Instantiate(m_CameraPrefab);
            CameraBehaviour _CamBe = _CamToInstantiate.GetComponent<CameraBehaviour>();

            // Viewport y starts at the bottom, so slot 0 is top-left and slot 2 is bottom-left.
            // With 3 players the bottom-right quarter stays empty. Slots past the handled cases
            // keep the prefab's rect.
            if (_Count > 2)
            {
                _CamToInstantiate.GetComponent<CameraBehaviour>().m_CamShaderIwa.orthographicSize = 1.15f;
                _CamToInstantiate.GetComponent<Camera>().orthographicSize = 1.05f;
                switch (_CurrentId)
                {
                    case 0:
                        _CamToInstantiate.GetComponent<Camera>().rect = new Rect(0, 0.5f, 0.5f, 0.5f);
                        break;
                    case 1:
                        _CamToInstantiate.GetComponent<Camera>().rect = new Rect(0.5f, 0.5f, 0.5f, 0.5f);
                        break;
                    case 2:
                        _CamToInstantiate.GetComponent<Camera>().rect = new Rect(0, 0, 0.5f, 0.5f);
                        break;
                    case 3:
                        _CamToInstantiate.GetComponent<Camera>().rect = new Rect(0.5f, 0, 0.5f, 0.5f);
                        break;
                }
            }
            else
            {
                _CamToInstantiate.GetComponent<CameraBehaviour>().m_CamShaderIwa.orthographicSize = 1.75f;
                _CamToInstantiate.GetComponent<Camera>().orthographicSize = 1.75f;
                switch (_CurrentId)
                {
                    case 0:
                        _CamToInstantiate.GetComponent<Camera>().rect = new Rect(0, 0, 0.5f, 1f);
                        break;
                    case 1:
                        _CamToInstantiate.GetComponent<Camera>().rect = new Rect(0.5f, 0, 0.5f, 1f);
                        break;
                }
            }

            _CamBe.Init(_Cur.GetID());
            m_Cameras.Add(_CamBe);
            _CurrentId++;
        }
	}
}
