/// <summary>
/// Crystal.
/// 크리스탈 스크립트
/// </summary>
using UnityEngine;

/// <summary>
/// A crystal's respawn is its reactivation, because OnEnable restores its Hp.
/// </summary>
public class Crystal : MonoBehaviour
{
    /// <summary>
    /// Dig type.
    /// 광상타입
    /// </summary>
    public enum DigType
    {
        Ore,
        Gem
    };

    public DigType thisDigTyep;
    public int Hp;

    // drop gem min
    public int dropGemMin;
    // drop gem max
    public int dropGemMax;

    // fragment effect
    public GameObject fragmentEffect;

    // destroy effect
    public GameObject destroyEffect;


    /// <summary>
    /// At the start of each execution
    /// 실행되면 처음
    /// </summary>
    void OnEnable()
    {
        // Hp is reset to camp level times 20 on every enable, for example 60 at camp level 3.
        Hp = PropertyManager.instance.camplevel * 20;
    }

    void OnDisable()
    {
        // The hit effect is hidden so it is not still showing when the crystal is enabled again.
        fragmentEffect.SetActive(false);
    }

    /// <summary>
    /// At each update
    /// 매 업데이트 되는 것들
    /// </summary>
    /// <param name="damage">Damage.</param>
    /// <param name="damageShake">If set to <c>true</c> damage shake.</param>
    public void DamageUpdate(int damage, bool damageShake)
    {

        Hp -= damage;

        // when Hp is greater than 0
        // Hp가 0보다 클때
        if (Hp > 0) {
            // effect create 
            // 이팩트 생성
            fragmentEffect.SetActive(false);
            // Turning the effect off and on again restarts it on every hit instead of leaving it
            // running.
            fragmentEffect.SetActive(true);

        }

        // when Hp is less than or equal to 0
        // Hp가 0보다 작을때
        else if (Hp <= 0) {

            // item drop start
            // 아이템 드랍시작
            DropInfo();

            //start the activated dig
            //활성화된 광상 스폰시작
            DigManager.instance.DigSpawn(2);

            // camera vibration
            // shake camera
            // 카메라 흔들림
            Camera.main.GetComponent<CameraShake>().shake = 0.05f;

            // Create destructible effect
            // 파괴되는 이팩트 생성
            GameObject effect = GameObject.Instantiate(destroyEffect, new Vector3(0, 0.5f, -5), Quaternion.identity);
            // A new copy of the effect is spawned at a fixed world point, not at the crystal's
            // position.
            effect.SetActive(true);

            // destroy itself
            // 광상 삭제
            this.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Drops the info.
    /// </summary>
    void DropInfo()
    {
        // Item drop by drop type
        // 드랍 타입에 따른 아이템 드랍
        if (thisDigTyep == DigType.Gem) {
            // Integer Random.Range excludes the max value. With a min of 2, a max of 5 and mine
            // level 3, the drop is 6 to 12; when min equals max, min is returned.
            DigManager.instance.GetGem(Random.Range(dropGemMin, dropGemMax ) * DataSaveLoad.LoadMineLevel());
        } else if (thisDigTyep == DigType.Ore) {
            DigManager.instance.GetOre(Random.Range(dropGemMin, dropGemMax ) * DataSaveLoad.LoadMineLevel());
        }
    }
}
