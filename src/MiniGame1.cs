/*
 * Runs a six-piece matching round. Each enable or Next shuffles the x slots of the six draggable
 * pieces, gives six pairs of main and reference materials randomly drawn textures, and records
 * each piece's home position. Update picks a piece tagged Drag_Objects by raycast and uses its
 * name as an integer index into Trans_Targets and the home positions. On release the piece either
 * snaps onto its target or animates home. Each snap disables the piece's collider and counts
 * toward six, which shows the Next button; Home and Next both restore the pieces through
 * Reset_OnHome.
 */
using UnityEngine;
using PRIDALIN;
public class MiniGame1 : MonoBehaviour
{
    #region Only Go for Gameplay-Follow Exact File Name
    public Texture2D[] _tex_Main, _tex_Referance;
    public Material[] _mat_Main, _mat_Referance;
    int Score1;
    Vector3 Actual_Scale;
    public Transform trans_ps;
    public ParticleSystem ps, ps_Fullscreen;
    public GameObject NextButton;

    Ray ray;
    RaycastHit hit;
    Transform trans_Dragging, trans_drag_targat;
    public Transform[] Trans_Targets, Trans_Drag;
    public PRIDALINAnimationCurve anim_curve;
    bool isobjclicked;

    //Random stuff
    int[] Random_Numbs = new int[6];
    int[] Random_pos = new int[6];

    /// <summary>
    /// Home local position of each piece by index, captured after the shuffle and used by both the
    /// snap-back animation and Reset_OnHome.
    /// </summary>
    Vector3[] OPos_TransDrag = new Vector3[6];
    System.Random rs = new System.Random();
    int no;
    #endregion

    void Start()
    {
        Score1 = 0;
        // Only piece 0's scale is read; Reset_OnHome gives this scale back to all six pieces,
        // undoing the target scale applied on a match.
        Actual_Scale = Trans_Drag[0].localScale;
        TouchDragManager.Instance.SetCamera(Camera.main);
    }
    void OnEnable()
    {
        // Unity calls OnEnable before Start, so the first layout exists before Start runs, and
        // each re-activation after Home deals a fresh round.
        Assign_Random_Texture();
    }
    void Reset_OnHome()
    {
        Score1 = 0;
        NextButton.SetActive(false);
        for (int i = 0; i < 6; i++)
        {
            Trans_Drag[i].localPosition = OPos_TransDrag[i];
            Trans_Drag[i].localScale = Actual_Scale;
            // A matched piece has its collider disabled, which keeps the raycast from picking it,
            // so the collider is switched back on here.
            Trans_Drag[i].GetComponent<Collider>().enabled = true;
        }
    }
    void Assign_Random_Texture()
    {
        // Random_Unique never returns 0 here, so this yields the values 1..6 in random order, and
        // subtracting 1 below turns them into indices 0..5.
        Random_pos = Random_Unique(0, 7, 6);
        // Slots are spaced 2 apart: the s-th drawn piece gets x = -5 + 2s, giving -5, -3, -1, 1,
        // 3, 5, while y and z are kept.
        float pos = -5f;
        for (int s = 0; s < Random_pos.Length; s++)
        {
            Random_pos[s] = Random_pos[s] - 1;
            Trans_Drag[Random_pos[s]].localPosition = new Vector3(pos, Trans_Drag[Random_pos[s]].localPosition.y, Trans_Drag[Random_pos[s]].localPosition.z);
            pos = pos + 2f;
        }
        // Six distinct texture indices from 1..17; the same index goes to main and reference
        // material i, so each pair of materials shows matching textures.
        Random_Numbs = Random_Unique(0, 18, 6);
        for (int i = 0; i < Random_Numbs.Length; i++)
        {
            _mat_Main[i].mainTexture =  _tex_Main[Random_Numbs[i]];
            _mat_Referance[i].mainTexture =  _tex_Referance[Random_Numbs[i]];
            // Read only after every x value is written, so each entry holds the shuffled position.
            OPos_TransDrag[i] = Trans_Drag[i].localPosition;
        }

    }

    #region Button Click
    public void Action_Button_Next1()
    {
        Sound_Controller.Instance.Play_Next_btn();
        // The reset first restores the old homes and scale; the new shuffle then overwrites x and
        // records new homes.
        Reset_OnHome();
        Assign_Random_Texture();
    }
    #endregion
    void Update()
    {
        this.ProcessInput(Camera.main);
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            Action_Button_Home();
        }

        if (InputX.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
            if (Physics.Raycast(ray, out hit) && hit.transform.tag == "Drag_Objects")
            {
                Sound_Controller.Instance.Play_Tap_Common(0);
                isobjclicked = true;
                trans_Dragging = hit.transform;
                trans_Dragging.AddToCurrentlyDraggingObject();
                // The piece's name must parse as an integer, which selects its target and its home
                // position; a non-numeric name makes Int32.Parse throw.
                trans_drag_targat = Trans_Targets[System.Int32.Parse(trans_Dragging.name)];
            }
        }
        if (InputX.GetMouseButtonUp(0) && isobjclicked)
        {
            isobjclicked = false;
            trans_Dragging.RemoveDragListener();
            if(IsReach(trans_Dragging.position,trans_drag_targat.position,1f))
            {
                Fix_Object2TargetScale();
            }
            else
            {
                // A miss animates the piece back to its recorded home over 0.5 seconds.
                Animation2D.DoAnimate(trans_Dragging, OPos_TransDrag[System.Int32.Parse(trans_Dragging.name)], Animation2D.AnimationMode.LocalPosition, false, 0f, anim_curve, 0.5f, Vector3.one);
                Sound_Controller.Instance.Play_Wrong_vocals();
            }
        }
    }

    #region Unity Functions
    /// <summary>
    /// Compares only x and y, each strictly under error, and ignores z; with error 1, an offset of
    /// (0.6, -0.9, 4) is a hit and (1.0, 0, 0) a miss.
    /// </summary>
    bool IsReach(Vector3 v1,Vector3 v2,float error)
    {
        Vector3 offset = (v1 - v2);
        if (Mathf.Abs(offset.x) < error && Mathf.Abs(offset.y) < error)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region  Game Element Function
    void Fix_Object2TargetScale()
    {
        Sound_Controller.Instance.Play_Sparkle_Common();
        Sound_Controller.Instance.Play_Correct_vocals();
        // The burst goes at the target's x and y, but 2 units below the piece's z.
        trans_ps.position = new Vector3(trans_drag_targat.position.x, trans_drag_targat.position.y, trans_Dragging.position.z - 2f);
        ps.Play();
        // lossyScale is the target's world scale, and it is written here as the piece's local
        // scale.
        trans_Dragging.localScale = trans_drag_targat.lossyScale;
        trans_Dragging.position = new Vector3(trans_drag_targat.position.x, trans_drag_targat.position.y, trans_Dragging.position.z+0.5f);
        // With the collider off the raycast can no longer pick this piece, so each piece scores at
        // most once per round.
        trans_Dragging.GetComponent<Collider>().enabled = false;
        Score1++;
        // Six hits, one per piece, complete the round.
        if(Score1==6)
        {
            NextButton.SetActive(true);
            ps_Fullscreen.Play();
        }
    }
    #region Unique_Random_Function
    /// <summary>
    /// Draws total_number distinct ints from rs.Next(start, end), that is start..end-1, and retries
    /// on repeats. The new array is all zeros and the repeat check scans every slot, so a drawn 0
    /// always counts as present and is never stored; for (0, 7, 6) the result is a permutation of
    /// 1..6. Logs an error and returns null when the span of absolute values is below total_number
    /// or total_number is 0.
    /// </summary>
    public int[] Random_Unique(int start, int end, int total_number)
    {
        int[] array = null;
        if (Mathf.Abs(Mathf.Abs(end) - Mathf.Abs(start)) >= total_number && total_number != 0)
        {
            array = new int[total_number];
            int z = 0;
            while (z < total_number)
            {
                no = rs.Next(start, end);
                bool exists = false;
                for (int j = 0; j < total_number; j++)
                {
                    if (array[j] == no)
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists)
                {
                    continue;
                }
                array[z] = no;
                z++;
            }
            return array;
        }
        else
        {
            Debug.LogError("Total Number Must Less then Range");
            return null;
        }
    }
    #endregion
    #endregion
    #region On_Button_Click
    /// <summary>
    /// Reactivating the object later runs OnEnable and deals a new round; Reset_OnHome still runs
    /// after SetActive(false) because this method keeps executing.
    /// </summary>
    public void Action_Button_Home()
    {
        gameObject.SetActive(false);
        Main_Screen.Instance.Goto_HomeScreen();
        Reset_OnHome();
    }
    #endregion
}
