/*
 * A draggable bottle that tints the tub water while held. On press it plays a tap sound, zeroes
 * the shader's "_Effect" and "_Freq", moves 3 units along negative z and shows its first child.
 * While dragged it follows the pointer, loops the shower clip, tilts and blends the water color.
 * On release it restores the shader values, stops the shower clip and snaps back to its start
 * pose.
 */
using System;
using UnityEngine;

public class ColorBottle : MonoBehaviour
{

    private Vector3 screenPoint;

    private Vector3 offset;
    private Transform _trans;
    /// <summary>
    /// Captured in OnEnable, so OnMouseUp returns the bottle to wherever it stood when enabled.
    /// </summary>
    private Vector3 StartPos;
    private Transform ChildObj;

    void OnEnable()
    {
        _trans = transform;
        StartPos = _trans.position;
        // GetChild(0) throws if the bottle has no children.
        ChildObj = _trans.GetChild(0);
        ChildObj.gameObject.SetActive(false);
    }
    void OnMouseDown()
    {
        AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
        _trans.GetComponent<Renderer>().material.SetFloat("_Effect", 0f);
        _trans.GetComponent<Renderer>().material.SetFloat("_Freq", 0f);
        _trans.position = new Vector3(_trans.position.x, _trans.position.y, _trans.position.z - 3f);
        screenPoint = UIController.Instance.MainCam.WorldToScreenPoint(gameObject.transform.position);
        // Measured at the bottle's screen depth, so the grab point stays under the pointer during
        // the drag.
        offset = gameObject.transform.position - UIController.Instance.MainCam.ScreenToWorldPoint(new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y, screenPoint.z));
        ChildObj.gameObject.SetActive(true);

    }

    void OnMouseDrag()
    {
        // Starts the loop only while the source is idle, so it is not restarted every frame.
        if (!AudioManagerScript.Instance.ObjSource.isPlaying)
        {
            AudioManagerScript.Instance.ObjSource.clip= AudioManagerScript.Instance.Shower;
            AudioManagerScript.Instance.ObjSource.loop= true;
            AudioManagerScript.Instance.ObjSource.Play();
        }
        Vector3 curScreenPoint = new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y+20, screenPoint.z);
        Vector3 curPosition = UIController.Instance.MainCam.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // The factor deltaTime*20 is about 0.33 per frame at 60 fps, easing toward the tilt.
        _trans.localEulerAngles = Vector3.Lerp(_trans.localEulerAngles, new Vector3(35, 120, 10), Time.deltaTime * 20f);

        // A name containing "Purple" picks purple and any other name picks green, blending about
        // 0.005 per frame at 60 fps.
        if (gameObject.name.Contains("Purple"))
        {
            Bathroom.Instance.TubWater.GetComponent<Renderer>().material.color = Color.Lerp(Bathroom.Instance.TubWater.GetComponent<Renderer>().material.color, Bathroom.Instance.Purple, Time.deltaTime * 0.3f);
        }
        else
        {
            Bathroom.Instance.TubWater.GetComponent<Renderer>().material.color = Color.Lerp(Bathroom.Instance.TubWater.GetComponent<Renderer>().material.color, Bathroom.Instance.Green, Time.deltaTime * 0.3f);
        }

    }
    void OnMouseUp()
    {
		_trans.GetComponent<Renderer>().material.SetFloat("_Effect", 0.2f);
        _trans.GetComponent<Renderer>().material.SetFloat("_Freq", 3f);
        // Other clips on the shared source are left playing.
        if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.Shower)
        {
            AudioManagerScript.Instance.ObjSource.clip = null;
            AudioManagerScript.Instance.ObjSource.loop = false;

            AudioManagerScript.Instance.ObjSource.Stop();
        }
        _trans.localEulerAngles = new Vector3(0f,108,11 );
        _trans.position = StartPos;
        ChildObj.gameObject.SetActive(false);
    }
}
