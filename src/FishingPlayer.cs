/*
 * Drives the angler's animation and its cork. Awake publishes the singleton, and Start hides the
 * cork and caches the AudioSource. FishingStart sets Motion to 0, CorkCreate shows the cork and
 * sets Motion to 1, and CorkUp plays FishingEnd directly. Cork calls FishingStart and CorkUp.
 */
using UnityEngine;

public class FishingPlayer : MonoBehaviour {

    public enum FishingPlayerState { Start, Idle, End};

    public FishingPlayerState fishingState;
    public Animator playAnimator;
    public PlayerSounds playerSounds;
    public GameObject cork;

    static FishingPlayer returnFishingPlayer;

    protected AudioSource source;
    public static FishingPlayer instance
    {
        get
        {
            return returnFishingPlayer;
        }
    }
    private void Awake()
    {
        returnFishingPlayer = this;
    }

    void Start ()
    {
        cork.SetActive(false);
        source = transform.GetComponent<AudioSource>();
    }

    public void FishingStart()
    {
        playAnimator.SetInteger("Motion", 0);
    }

    void CorkCreate()
    {
        cork.SetActive(true);
        playAnimator.SetInteger("Motion", 1);
    }

    public void CorkUp()
    {
        playAnimator.Play("FishingEnd");
    }
}
