/*
 * Runs a times-three round with three draggable pieces. Each round picks three distinct
 * multipliers, labels each line "3 X n", shows 3n child props under each box, and shuffles the
 * pieces into y slots while recording their home positions. Update picks a piece by raycast and
 * uses its numeric name as the index into targets, labels and homes; on release the piece snaps to
 * its target or animates home. Each snap plays a timed label animation ending in "3 X n = 3n", and
 * the third snap schedules the Next button two seconds later. Reset_OnHome cancels that pending
 * call and any running animations before restoring the pieces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;
public class MiniGame2 : MonoBehaviour
{
    #region Only Go for Gameplay-Follow Exact File Name
    public Transform[] Trans_Drag;
    /// <summary>
    /// Home local position of each piece by index, used by the snap-back animation and by
    /// Reset_OnHome.
    /// </summary>
    Vector3[] OPos_TransDrag = new Vector3[3];
    Vector3 Actual_Scale;
    int Score2;
    public Transform trans_ps;
    public ParticleSystem ps, ps_Fullscreen2;

    #region Text_Stuff
    public TextMesh[] txt_lbl;
    public Transform[] trans_Boxprops;
    public Material mat_props;
    public Texture2D[] tex_props;
    int[] rno = new int[3];
    /// <summary>
    /// total[a] is 3 * rno[a], the product shown as the answer and the number of visible props in
    /// box a.
    /// </summary>
    int[] total = new int[3];
    #endregion

    public GameObject NextButton;
    Ray ray;
    RaycastHit hit;
    Transform trans_Dragging, trans_drag_targat;
    public Transform[] trans_targets;
    public PRIDALINAnimationCurve anim_curve;
    bool isReach;
    bool isobjclicked;

    //Random stuff
    System.Random rs = new System.Random();
    int no;
    int[] Random_pos = new int[3];

    
    #endregion


    void Start()
    {
        TouchDragManager.Instance.SetCamera(Camera.main);
        Actual_Scale = Trans_Drag[0].localScale;
        // On first activation OnEnable has already generated a round, so this second call replaces
        // it.
        Generate_Random();
        Score2 = 0;
    }
    void OnEnable()
    {
        Generate_Random();
    }
    void Reset_OnHome()
    {
        Score2 = 0;
        NextButton.SetActive(false);
        // A Next still due from the last round must not come back after the reset.
        CancelInvoke("EnableNext");
         // Stops a running Text_Animation so it cannot write into the labels of the next round.
         StopAllCoroutines();
        for (int a = 0; a < 3; a++)
        {
            Trans_Drag[a].localPosition = OPos_TransDrag[a];
            Trans_Drag[a].localScale = Actual_Scale;
            // Matched pieces have their colliders disabled, so the colliders are re-enabled to
            // make the pieces pickable again.
            Trans_Drag[a].GetComponent<Collider>().enabled = true;
        }
    }
    void Generate_Random()
    {
        do
        {
            // Random.Range with int arguments excludes the maximum: rno[0] is 1..3 and the others
            // are 1..4, redrawn until all three differ.
            rno[0] = Random.Range(1, 4);
            rno[1] = Random.Range(1, 5);
            rno[2] = Random.Range(1, 5);
        } while (rno[0] == rno[1] || rno[1] == rno[2] || rno[2] == rno[0]);
        // Gives a permutation of 1..3 because Random_Unique never returns 0, and the values become
        // indices 0..2 below.
        Random_pos = Random_Unique(0, 4, 3);
        float pos = 0;
        for (int a = 0; a < 3; a++)
        {
            total[a] = 3 * rno[a];
            // For rno 4 the label reads "3 X 4", total is 12, and box a shows 12 props.
            txt_lbl[a].text = "3 X " + rno[a];
            set_NumberofObjects(trans_Boxprops[a], total[a]);
            Random_pos[a]=Random_pos[a]-1;
            // The a-th drawn piece gets y = -a, so the pieces occupy y 0, -1 and -2, with x and z
            // kept.
            Trans_Drag[Random_pos[a]].localPosition = new Vector3(Trans_Drag[Random_pos[a]].localPosition.x, pos, Trans_Drag[Random_pos[a]].localPosition.z);
            pos--;
        }
        // Homes are read only after every piece has moved, so each one holds its shuffled slot.
        for (int a = 0; a < Trans_Drag.Length; a++)
        {
            OPos_TransDrag[a] = Trans_Drag[a].localPosition;
        }
    }
    IEnumerator Text_Animation()
    {
        // The index is read once at the start, so a later pick that changes trans_Dragging does
        // not redirect this animation.
        int index = System.Int32.Parse(trans_Dragging.name);
        txt_lbl[index].text = string.Empty;
        // The steps take 0.3 + 0.5 + 0.5 + 0.5 = 1.8 seconds, so the final equation, such as "3 X
        // 4 = 12", appears before the 2-second Next delay ends.
        yield return new WaitForSeconds(0.3f);
        txt_lbl[index].text = "3 ";
        Sound_Controller.Instance.Play_DiceSound();
        yield return new WaitForSeconds(0.5f);
        txt_lbl[index].text = "3 X ";
        Sound_Controller.Instance.Play_DiceSound();
        yield return new WaitForSeconds(0.5f);
        txt_lbl[index].text = "3 X " + rno[index];
                Sound_Controller.Instance.Play_DiceSound();
        yield return new WaitForSeconds(0.5f);
         Sound_Controller.Instance.Play_DiceSound();
        txt_lbl[index].text = "3 X " + rno[index] + " = " + total[index];
    }
    void set_NumberofObjects(Transform parent, int no)
    {
        // mat_props is a single material, so each of the three calls per round overwrites the
        // previous texture and only the last pick stays.
        mat_props.mainTexture = tex_props[Random.Range(0, 3)];
        for (int a = 0; a < parent.childCount; a++)
        {
            GameObject child = parent.GetChild(a).gameObject;
            // Children with an index below no are shown; for no = 12, children 0..11 stay active
            // and the rest are hidden.
            if (a >= no)
            {
                child.SetActive(false);
            }
            else
            {
                child.SetActive(true);
            }
        }
    }
    #region Button Click
    public void Action_Button_Next2()
    {
        Sound_Controller.Instance.Play_Next_btn();
        // The reset restores the old homes first; Generate_Random then moves the pieces and
        // records new homes.
        Reset_OnHome();
        Generate_Random();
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
                // The piece is pulled 1 unit back in local z while held; Fix_Object2TargetScale
                // adds 1 to world z on a match.
                trans_Dragging.localPosition = new Vector3(trans_Dragging.localPosition.x, trans_Dragging.localPosition.y, trans_Dragging.localPosition.z - 1f);
                // The name must parse as an integer, which indexes targets, labels and homes
                // alike.
                trans_drag_targat = trans_targets[System.Int32.Parse(trans_Dragging.name)];
                trans_Dragging.AddToCurrentlyDraggingObject();
            }
        }
        if (InputX.GetMouseButtonUp(0) && isobjclicked)
        {
            isobjclicked = false;
            trans_Dragging.RemoveDragListener();
            // Only x and y are compared, each strictly within 1 unit; z is ignored.
            if (IsReach(trans_Dragging.position, trans_drag_targat.position, 1f))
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
    /// For example, an offset of (0.5, 0.99, 3) is a hit and (0, 1.0, 0) is a miss.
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
        // Copies the target's local position, not its world position.
        trans_ps.localPosition=trans_drag_targat.localPosition;
        ps.Play();
        // A matched piece grows slightly: Actual_Scale plus 0.09 in x and 0.02 in y and z.
        trans_Dragging.localScale = (Actual_Scale + new Vector3(0.09f, 0.02f, 0.02f));
        trans_Dragging.position = new Vector3(trans_drag_targat.position.x, trans_drag_targat.position.y, trans_Dragging.position.z + 1f);
        // Disabling the collider keeps the raycast from picking this piece again, so each piece
        // scores at most once per round.
        trans_Dragging.GetComponent<Collider>().enabled = false;
        Score2++;
        if(Score2==3)
        {
            // Invoked by name after 2 seconds; Reset_OnHome cancels it by the same name, so
            // renaming EnableNext breaks both calls.
            Invoke("EnableNext", 2f);
            ps_Fullscreen2.Play();
        }
        // Started on every match, including the third, so it runs alongside the pending Next call.
        StartCoroutine(Text_Animation());
    }
    void EnableNext()
    {
        NextButton.SetActive(true);
    }
    #region Unique_Random_Function
    /// <summary>
    /// Draws distinct values from rs.Next(start, end) and retries on repeats; unfilled slots are 0
    /// and every slot is checked, so 0 is never stored, and (0, 4, 3) gives a permutation of 1..3.
    /// Logs an error and returns null if the absolute span is under total_number or total_number is
    /// 0.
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
    public void Action_Button_Home()
    {
        // Reset runs before deactivation here, cancelling the pending Next and stopping any
        // animation; reactivation then generates a new round via OnEnable.
        Reset_OnHome();
        gameObject.SetActive(false);
        Main_Screen.Instance.Goto_HomeScreen();
    }
    #endregion
}
