/*
 * Scrolls the main texture vertically by uvSpeed per second, wrapping the offset back to 0 once it
 * reaches -1.
 */
using UnityEngine;

public class UvScroll : MonoBehaviour {
    Material _material;
    Vector2 _texOffset;
    public float uvSpeed;


    void Start () {
        // Renderer.material gives this renderer its own material instance, so other objects
        // sharing the material do not scroll.
        _material = gameObject.GetComponent<MeshRenderer>().material;
        _texOffset = _material.GetTextureOffset("_MainTex");
    }

    void Update () {
        _texOffset.y += Time.smoothDeltaTime * uvSpeed;
        _material.SetTextureOffset("_MainTex", _texOffset);
        if (_texOffset.y <= -1) _texOffset.y = 0;
    }

}
