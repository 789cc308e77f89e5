/*
 * Lets the player drag a shower head inside a fixed box, showing its first child and a looping
 * shower sound only while pressed. Each drag frame after Bathroom.LegsDone adds to TimeShowering.
 * On release the object snaps back to its start, and enough showering disables its collider and
 * calls Bathroom.Instance.OutOfTub two seconds later.
 */
using UnityEngine;
public class ShowerDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    Transform _trans;
    Vector3 StartPos;
    Transform ChildObj;
    /// <summary>
    /// Grows by 0.5 per drag frame once LegsDone is set and is read only on release.
    /// </summary>
    float TimeShowering;
    // Use this for initialization
    void OnEnable()
    {
        _trans = transform;
        StartPos = _trans.position;
        ChildObj = _trans.GetChild(0);
		ChildObj.gameObject.SetActive(false);
    }
    void OnMouseDown()
    {
		// The shared object source is taken over only when it is idle, so a sound already playing
		// is not cut off.
		if (!AudioManagerScript.Instance.ObjSource.isPlaying) {
            AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.Shower;
			AudioManagerScript.Instance.ObjSource.loop = true;
			AudioManagerScript.Instance.ObjSource.Play();
		}
        if (Bathroom.LegsDone)
        {
            Bathroom.Instance.TubIndication.SetActive(false);
        }
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Gap between the object and the pointer's world point at the object's depth, so dragging
        // keeps the grab point instead of jumping the pivot under the cursor.
        offset = gameObject.transform.position -
                 Camera.main.ScreenToWorldPoint(new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y, screenPoint.z));
		ChildObj.gameObject.SetActive(true);
    }

    void OnMouseDrag()
    {
        if (Bathroom.LegsDone)
        {
            TimeShowering += 0.5f;
        }
        // Raising the pointer 15 screen pixels keeps the object slightly above the cursor.
        var curScreenPoint = new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y + 15, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
    }
    void OnMouseUp()
    {
        _trans.position = StartPos;
		ChildObj.gameObject.SetActive(false);
        if (Bathroom.LegsDone)
        {
            // More than 10 means over 20 drag frames after LegsDone; for example, 21 frames give
            // 10.5.
            if (TimeShowering > 10)
            {
                Invoke("CallthisLate",2f);
                _trans.GetComponent<Collider>().enabled=false;
            }
        }
        
        // The source is stopped only if it still holds the shower clip, leaving any other sound
        // alone.
        if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.Shower)
        {
			AudioManagerScript.Instance.ObjSource.clip=null;
			AudioManagerScript.Instance.ObjSource.loop=false;
			AudioManagerScript.Instance.ObjSource.Stop();
		}
    }
    void CallthisLate()
    {      
        Bathroom.Instance.OutOfTub();
        AudioManagerScript.Instance.ExtraSoundSource.clip = null;
        AudioManagerScript.Instance.ExtraSoundSource.loop = false;
        AudioManagerScript.Instance.ExtraSoundSource.Stop();
      
    }
    void LateUpdate()
    {
        // Runs after dragging each frame: x is pinned to -2.55, y to 3.3..4.3 and z to
        // 30.44..32.8, so a drag to (0, 5, 29) ends at (-2.55, 4.3, 30.44).
        if (_trans.position.y < 3.3f)
        {
            _trans.position = new Vector3(-2.55f, 3.3f, _trans.position.z);
        }
        else
        {
            if (_trans.position.y > 4.3f)
            {
                _trans.position = new Vector3(-2.55f, 4.3f, _trans.position.z);
            }
            else
            {
                _trans.position = new Vector3(-2.55f, _trans.position.y, _trans.position.z);
            }
           
        }
       
        if (_trans.position.z > 32.8f)
        {
            _trans.position = new Vector3(-2.55f, _trans.position.y, 32.8f);
        }
        else
        {
            if (_trans.position.z < 30.44f)
            {
                _trans.position = new Vector3(-2.55f, _trans.position.y, 30.44f);
            }
            else
            {
                _trans.position = new Vector3(-2.55f,_trans.position.y,_trans.position.z);
            }
           
        }
      
    }
}
