using UnityEngine;
using UnityEngine.UI;

public class EnemyHUD : MonoBehaviour
{
    public GameObject enemyHUD;             // 체력 바 (프리팹)
    public RectTransform hudRoot;           // 체력 바 최상위 계층

    [HideInInspector]
    public Image hpBar;                     // 체력 바 (이미지)
    
    [HideInInspector]
    public HudFollowTarget followTarget;    // 체력 바 타겟 찾기


    private void Awake()
    {
        // SetParent keeps world position, so local position and scale are reset afterwards to
        // place the bar at the root at unit scale.
        GameObject hud = Instantiate<GameObject>(enemyHUD);
        hud.transform.SetParent(hudRoot);
        hud.transform.localPosition = Vector3.zero;
        hud.transform.localScale = Vector3.one;

        // HUD follow
        followTarget = hud.GetComponent<HudFollowTarget>();
        followTarget.target = transform;

        // The prefab root must carry both HudFollowTarget and Image.
        hpBar = hud.GetComponent<Image>();
    }
}
