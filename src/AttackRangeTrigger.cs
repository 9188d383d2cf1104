using UnityEngine;

public class AttackRangeTrigger : MonoBehaviour {

    public enum TriggerType
    {
        Non,
        Player,
        Enemy,
    }

    public TriggerType thisType;
    public GameObject target;

    /// <summary>
    /// Handled only by type; Non does nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // 플레이어의 트리거에 다른 객체가 들어왔을 경우
        if (thisType.Equals(TriggerType.Player))
        {
            // 들어온 객체의 태그가 적 이라면
            if (other.tag == "Enemy")
            {
            }
        }
        // 적의 트리거에 다른 객체가 들어왔을 경우
        else if (thisType.Equals(TriggerType.Enemy))
        {
            // 들어온 객체의 태그가 플레이어 라면
            if (other.tag == "Player")
            {
            }
            // Only this tag stops handling early; the other tag branches are empty.
            if(other.tag == "MilitaryBuilding")
            {
                return;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        // 플레이어의 트리거에 있던 객체가 나갔을 경우
        if (thisType == TriggerType.Player)
        {
            // 나간 객체의 태그가 적 이라면
            if (other.tag == "Enemy")
            {
            }
        }
        // 적의 트리거에 있던 객체가 나갔을 경우
        else if (thisType == TriggerType.Enemy)
        {
            // 나간 객체의 태그가 플레이어 라면
            if (other.tag == "Player")
            {
            }
            // The exit check uses "MilitaryBase", not the enter tag.
            if (other.tag == "MilitaryBase")
            {
            }
        }
    }
}
