/*
 * Scrolls the water surface. Each frame the offset grows by scrollSpeed per second and wraps to 0
 * at 1. The same offset is written to the height-map parameters and to the bump and height texture
 * offsets.
 */
using UnityEngine;

public class FishingWater : MonoBehaviour {

    public Renderer rend;
    float offset;
    public float scrollSpeed = 0.5f;

    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer>();
        // Reading rend.material gives this renderer its own material instance, so other objects
        // sharing the material are not changed.
        rend.material.shader = Shader.Find("Effects/Water");
    }
	
	// Update is called once per frame
	void Update () {

        offset += Time.deltaTime * scrollSpeed;
        // At 0.5 the offset wraps every 2 seconds.
        if(offset >= 1){
            offset = 0;
        }
        rend.material.SetFloat("_OffsetXHeightMap", offset);
        rend.material.SetFloat("_OffsetYHeightMap", offset);
        rend.material.SetTextureOffset("_BumpMap", new Vector2(offset, 0));
        rend.material.SetTextureOffset("_HeightMap", new Vector2(offset, 0));
    }
}
