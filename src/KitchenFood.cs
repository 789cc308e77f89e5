/*
 * Lets the player drag a food item toward a character's teeth and feeds it when it is held close.
 * Dragging is blocked once Kitchen reports breakfast complete. Releasing the item snaps it back to
 * its start position and stops the looping eat sound. While the item is held, LateUpdate opens the
 * mouth and shrinks the item each frame it is near the teeth, then hides it, counts it in
 * Kitchen.FoodEaten and plays the completion effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class KitchenFood : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    [SerializeField] GameObject Teeth;
    public Transform _trans;
    Vector3 startPos;
    private void OnEnable()
    {
        // OnMouseUp returns the item to this position.
        startPos = _trans.position;
        // Looked up by tag on every enable, replacing any value set in the inspector.
        Teeth = GameObject.FindGameObjectWithTag("Teeth");
    }
    void OnMouseDown()
    {
        if (!Kitchen.Instance.BreakfastComplete)
        {
            AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The offset keeps the grabbed point under the cursor, and screenPoint.z keeps the
            // item at the same camera depth.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y, screenPoint.z));
            isActive = true;
        }
    }

    void OnMouseDrag()
    {
        if (!Kitchen.Instance.BreakfastComplete)
        {
            Kitchen.Instance.FoodIndication.gameObject.SetActive(false);
            // The extra 15 pixels lift the item slightly above the cursor.
            Vector3 curScreenPoint = new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y+15, screenPoint.z);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
             _trans.position = curPosition;
             // Stops the item from being dragged below a local y of -1.748.
             if (_trans.localPosition.y<-1.748)
                 _trans.localPosition = new Vector3(_trans.localPosition.x, -1.748f, _trans.localPosition.z);
        }
    }
    void OnMouseUp()
    {
        _trans.position = startPos;
        // The source is reset only when it holds the eat loop.
        if(AudioManagerScript.Instance.ObjSource.clip== AudioManagerScript.Instance.EatSound)
        {
            AudioManagerScript.Instance.ObjSource.clip = null;
            AudioManagerScript.Instance.ObjSource.loop = false;
            AudioManagerScript.Instance.ObjSource.Stop();

        }
        isActive = false;
    }
    /// <summary>
    /// Feeding progress, which grows by 0.1 per frame near the teeth and so reaches 10 after
    /// roughly 100 frames.
    /// </summary>
    float NearTeeth = 0;
    public bool isActive;
     void LateUpdate()
    {
        if (isActive)
        {

            float _DistanceToTarget = Vector2.Distance(_trans.position, Teeth.transform.position);
            // This is a 2D distance, so depth is ignored.
            if (_DistanceToTarget < 0.2f)
            {
                if (NearTeeth<10)
                {
                    NearTeeth += 0.1f;
                    Kitchen.Instance.CharAnimator.SetInteger("OpenMouth", 1);
                    // Shrinks by 0.006 per frame down to 0.5, which takes about 84 frames from a
                    // scale of 1. The eat sound is started only while shrinking.
                    if (_trans.localScale.x > 0.5)
                    {
                        _trans.localScale -= new Vector3(0.006f, 0.006f, 0.006f);
                        if (!AudioManagerScript.Instance.ObjSource.isPlaying)
                        {
                            AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.EatSound;
                            AudioManagerScript.Instance.ObjSource.loop = true;
                            AudioManagerScript.Instance.ObjSource.Play();
                        }
                    }
                }
                else
                {
                    if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.EatSound)
                    {
                        AudioManagerScript.Instance.ObjSource.clip = null;
                        AudioManagerScript.Instance.ObjSource.loop = false;
                        AudioManagerScript.Instance.ObjSource.Stop();

                    }
                    Kitchen.FoodEaten += 1;
                    _trans.gameObject.SetActive(false);
                    Kitchen.Instance.CharAnimator.SetInteger("CloseMouth", 1);
                    Kitchen.Instance.CharAnimator.SetInteger("OpenMouth", 0);
                    // Resets progress so a re-enabled item starts over.
                    NearTeeth = 0;
                    Kitchen.Instance.CompletionParticle.Play();
                    AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ParticleSound);
                }
            }
            else
            {
                // NearTeeth is not reset here, so moving back near the teeth resumes the earlier
                // progress.
                if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.EatSound)
                {
                    AudioManagerScript.Instance.ObjSource.clip = null;
                    AudioManagerScript.Instance.ObjSource.loop = false;
                    AudioManagerScript.Instance.ObjSource.Stop();

                }
                Kitchen.Instance.CharAnimator.SetInteger("CloseMouth", 1);
                Kitchen.Instance.CharAnimator.SetInteger("OpenMouth", 0);

            }
        }
    }
  
}
