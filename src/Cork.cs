/*
 * Runs one bite cycle of a fishing float. OnEnable resets it and picks a random wait. Update
 * counts that wait down and then calls CorkDown, which opens a 3-second strike window and a
 * 1-second rise timer. When the rise timer runs out while the strike is still on, CorkUp awards a
 * random catch through GetItem, tells FishingPlayer to play its end motion and hides the cork.
 * Reaching the end of the strike window instead restarts the player's fishing and hides the cork.
 */
using UnityEngine;

public class Cork : MonoBehaviour
{

    public float minTime = 4.0f;
    public float maxTime = 8.0f;

    public float strikeFishTime = 3;

    enum FishingItem { Coin, Pickaxe, GoldKey, Fish };

    float corkUpTime;
    bool strikeFish;
    public Animator corkAnimator;
    FishingItem getFishingItem;

    public float corkDownTime;

    public GameObject corkDownEffect;

    public GameObject fishDrop;

    private void OnEnable()
    {
        // Float Random.Range includes both ends, so the wait is 4 to 8 seconds with the defaults.
        // Clearing strikeFish here lets a re-enabled cork start a fresh cast.
        corkDownTime = Random.Range(minTime, maxTime);
        strikeFish = false;

        corkAnimator.Play("CorkIdle");

        corkDownEffect.SetActive(false);
        fishDrop.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
        if (corkDownTime > 0)
        {
            corkDownTime -= Time.deltaTime;
        }
        else if(corkDownTime <= 0 && !strikeFish)
        {
            CorkDown();
        }

        if(strikeFish && strikeFishTime > 0)
        {
            strikeFishTime -= Time.deltaTime;
        }
        else if (strikeFish && strikeFishTime <= 0)
        {
            strikeFish = false;

            FishingPlayer.instance.FishingStart();
                gameObject.SetActive(false);
        }

        if (corkUpTime > 0)
        {
            corkUpTime -= Time.deltaTime;

            if (corkUpTime <= 0)
            {
                CorkUp();
            }
        }
    }

    void CorkDown()
    {
        corkAnimator.Play("CorkDown");

        corkDownEffect.SetActive(true);

        strikeFishTime = 3;
        // The 1-second rise is shorter than the 3-second strike window, so CorkUp finds strikeFish
        // still true and pays out.
        corkUpTime = 1;

        strikeFish = true;
    }

    void CorkUp()
    {
        if (strikeFish)
        {
            GetItem();

            FishingPlayer.instance.CorkUp();
            gameObject.SetActive(false);
        }
    }

    void GetItem()
    {
        // Integer Random.Range excludes the upper bound, so a catch is 5 to 19 food.
        int fish = Random.Range(5, 20);

        FishingManager.instance.GetFish(fish);

        // Turning the drop off before on restarts its effect even if it was already showing.
        fishDrop.SetActive(false);
        fishDrop.SetActive(true);
    }
}
