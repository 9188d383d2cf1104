using UnityEngine;
using UnityEngine.UI;


public class BlackFadeOut : MonoBehaviour {

    public Image getImage;

    float anitime = 0;

	// Update is called once per frame
	void Update () {
        // Fully black after 0.5 seconds; Lerp clamps after that.
        anitime += Time.deltaTime * 2;
        getImage.color = Vector4.Lerp(Vector4.zero, new Vector4(0, 0, 0, 1), anitime);
	}
}
