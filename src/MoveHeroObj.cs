/*
 * A drag marker that moves a hero. During the drag, a line sprite stretches from the hero to the
 * marker. On release, a controllable hero walks to the marker point with attacks paused, a click
 * effect plays there, and now and then the hero's voice plays. The marker then hides. SetHero must
 * be called before OnDrag or Action.
 */
using UnityEngine;

public class MoveHeroObj : MonoBehaviour, IAddition
{
    [SerializeField]
    private SpriteRenderer line;

    private GameObject hero;

    /// <summary>
    /// Starts at 3, so the first move plays the voice. The counter then runs 0, 1, 2, 3, so the
    /// voice plays on moves 1, 5, 9 and so on.
    /// </summary>
    private int countSoundClick = 3;

    private Vector2 size = new Vector2(1, 0.04f);

    private void Awake()
    {
        size = line.size;
    }

    public void SetHero(GameObject hero)
    {
        this.hero = hero;
    }

    public void Action()
    {
        // The IHero component is looked up anew on each release.
        var iHero = hero.GetComponent<IHero>();
        if (iHero.canControl)
        {
            iHero.SetCanAttack(false);
            iHero.StopAction();
            // posStand receives MoveTo's result. The callback brings back idle and attack on
            // arrival.
            iHero.posStand = iHero.MoveTo(transform.position, delegate
                                                              {
                                                                  iHero.IdleAction();
                                                                  iHero.SetCanAttack(true);
                                                              });
            //playVFX
            GameObject vfxClick = CallEffect.Call(1);
            vfxClick.SetActive(true);
            vfxClick.transform.position = transform.position;
            //playsound
            if (countSoundClick < 3)
            {
                countSoundClick++;
            } else
            {
                countSoundClick = 0;
                AudioManager.PlaySoundStatic(iHero.soundVoice);
            }
        }

        // Hidden even when the hero could not be controlled.
        gameObject.SetActive(false);
    }

    public void OnDrag()
    {
        // Unlike the soldier marker, this has no life check. It only needs the hero object to
        // exist.
        size.x = Vector2.Distance(transform.position, hero.transform.position);
        line.transform.position = hero.transform.position + new Vector3(0, 0, -5);
        line.gameObject
            .LookAt(transform.position);
        line.size = size;
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
